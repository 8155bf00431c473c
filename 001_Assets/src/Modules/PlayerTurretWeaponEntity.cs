/*
 * Builds a turret attack on a single tile, picked inside a rhombus of radius 4 around the
 * attacker. GetCommandAttacks queues painting, sound, torso rotation, the shoot animation, a shake
 * and a camera pan. The projectile comes next, followed by a second shake, damage, the hit effect,
 * an impact sound from a list and cleanup. The same impact tile list, obtained once from
 * GetWeaponImpactAreaCommand, feeds every command that takes tiles.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    /// <summary>
    /// Módulo de ataque del Player Turret: ataque en área 1x1
    /// </summary>
    public class PlayerTurretWeaponEntity : AttackModuleEntity
    {
        /// <summary>
        /// Passed to the base constructor and read back as projectileVelocity for both the pan and
        /// the projectile.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 7f;
        /// <summary>
        /// Radius 0 impact, in line with ImpactType.ONE_TILE in DATA.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 0;
        /// <summary>
        /// Range radius for GetWeaponRangeAreaCommand.
        /// </summary>
        private const int RADIUS = 4; //Radio de detección para apuntar al objetivo
        
        /// <summary>
        /// Hides the base _ID and provides the identifier stored in DATA.
        /// </summary>
        public new static string _ID => "rbt_PlayerTurret";

        /// <summary>
        /// Private; instances are made only through New().
        /// </summary>
        private PlayerTurretWeaponEntity() : base(DATA , BASE_PROJECTILE_VELOCITY)
        {
        }

        //Datos del módulo
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                                            RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.ONE_TILE);
        public static AttackModuleEntity New() => new PlayerTurretWeaponEntity();

        //Retorna las tiles que pueden recibir daño
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Centered on the selected tile, not the attacker.
            return new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
        }

        //Retorna la lista de comandos para ejecutar el ataque del remote turret
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker , Vector2Int selectedTilePosition)
        {
            // Fetched once; the paint, attack, invincibility and unpaint commands all receive this
            // same list.
            List<TileBehaviour> _impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            List<Command> attackCommands = new List<Command>();

            // The same tiles are painted with true here and with false at the end of the list.
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, true));
            attackCommands.Add(new PlaySoundCommand(0, "modWP_AtomicHeavy_sound", false));
            // Rotates only the torso toward the target; the first argument is 0.3 here.
            attackCommands.Add(new RotateCharacterTorsoCommand(0.3f, attacker, selectedTilePosition));
            attackCommands.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            // A lighter shake at launch; a stronger one is queued after the projectile.
            attackCommands.Add(new CommandScreenShake(0 , 0.3f , 0.1f , 50 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition (), selectedTilePosition, projectileVelocity , 2.25f));
            // This class does not override GetAttackEffectAnimation, so the trail comes from the
            // base class.
            attackCommands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_remoteTurretProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
            attackCommands.Add(new CommandScreenShake(0 , 0.4f , 0.3f , 40 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            attackCommands.Add(new ModuleAttackInPositionCommand(0 , _impactTiles , attacker , selectedTilePosition)); //Ataque que recibe las tiles afectadas
            // Grid x maps to world x and grid y to world z, at height 0.5.
            attackCommands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_remoteTurretHit, new Vector3(selectedTilePosition.x, .5f, selectedTilePosition.y), Quaternion.identity));
            // A sound is picked at random from the atomic impact list while the list runs, unlike
            // the fixed launch sound above.
            attackCommands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS, false));
            attackCommands.Add(new CommandDeleteInvencibility(0, _impactTiles));
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, false));
            
            return attackCommands;
        }

        //Retorna las tiles seleccionables para el ataque del remote turret
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // A rhombus of radius 4 centered on the attacker's current grid position.
            return new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, false, true, false);
        }
    }
}
