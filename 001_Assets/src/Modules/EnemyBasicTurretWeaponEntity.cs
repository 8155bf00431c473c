/*
 * Builds the command list for a turret attack on a single tile. GetWeaponRangeAreaCommand gives
 * the selectable tiles around the attacker. GetWeaponImpactAreaCommand turns the chosen tile into
 * the tiles that get hit. GetCommandAttacks reuses that impact command to queue painting, aiming,
 * shooting, damage and cleanup in a fixed order. The commands are only created here; nothing in
 * this class runs them.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    /// <summary>
    /// Módulo de ataque del EnemyBasicTurretWeapon: ataque en área 1x1
    /// </summary>
    public class EnemyBasicTurretWeaponEntity : AttackModuleEntity
    {
        /// <summary>
        /// Passed to the base constructor; the inherited projectileVelocity then sets the speed of
        /// the projectile effect.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 7f;
        /// <summary>
        /// Radius 0 for the impact area, in line with ImpactType.ONE_TILE declared in DATA.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 0;
        private const int RADIUS = 4; //Radio de detección para apuntar al objetivo
        
        /// <summary>
        /// Hides the base _ID; DATA is built from this value, so the module data carries this
        /// identifier.
        /// </summary>
        public new static string _ID => "rbt_EnemyBasicTurret";

        /// <summary>
        /// Private, so instances come only from New(), each sharing the static DATA.
        /// </summary>
        private EnemyBasicTurretWeaponEntity() : base(DATA , BASE_PROJECTILE_VELOCITY)
        {
        }

        //Datos del módulo
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                                            RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.ONE_TILE);
        public static AttackModuleEntity New() => new EnemyBasicTurretWeaponEntity();

        //Retorna las tiles que pueden recibir daño
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
        }

        //Retorna la lista de comandos para ejecutar el ataque del EnemyBasicTurretWeapon
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker , Vector2Int selectedTilePosition)
        {
            // PeekGizmo is called once, and this same list goes to the paint, attack,
            // invincibility and unpaint commands, so they all act on identical tiles.
            List<TileBehaviour> _impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            List<Command> attackCommands = new List<Command>();

            // Painted with true here and with false as the last command of the list.
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, true));
            attackCommands.Add(new PlaySoundCommand(0, "modSP_RemoteTurret_sound", false));
            
            attackCommands.Add(new RotateCharacterTorsoCommand(0.3f, attacker, selectedTilePosition));
            attackCommands.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            // There is no GetAttackEffectAnimation override in this class, so the trail comes from
            // the base class.
            attackCommands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_boss3NormalTurretProjectile , GetAttackEffectAnimation() , selectedTilePosition, projectileVelocity , true));
            attackCommands.Add(new ModuleAttackInPositionCommand(0 , _impactTiles , attacker , selectedTilePosition)); //Ataque que recibe las tiles afectadas
            // Grid x maps to world x and grid y to world z, with the effect placed at height 0.5.
            attackCommands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_boss3NormalTurretHit, new Vector3(selectedTilePosition.x, .5f, selectedTilePosition.y), Quaternion.identity));
            attackCommands.Add(new CommandDeleteInvencibility(0, _impactTiles));
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, false));
            
            return attackCommands;
        }

        //Retorna las tiles seleccionables para el ataque del EnemyBasicTurretWeapon
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // A rhombus of radius 4 centered on the attacker's current grid position.
            return new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, false, true, false);
        }
    }
}
