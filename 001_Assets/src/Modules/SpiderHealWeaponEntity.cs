using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    /// <summary>
    /// Módulo de ataque de la Spider Heal: cura de + 2 a otro enemigo en un area de 3x3
    /// </summary>
    public class SpiderHealWeaponEntity : AttackModuleEntity
    {
        private const float BASE_PROJECTILE_VELOCITY = 5f;
        /// <summary>
        /// A radius of 0 limits the effect to the selected tile, matching ImpactType.ONE_TILE.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 0; //Área afectada por el tipo de arma
        private const int RADIUS = 3; // Area de rango
        
        /// <summary>
        /// `new` hides the base class _ID. Reads through AttackModuleEntity return the base value.
        /// </summary>
        public new static string _ID => "rbt_SpiderHeal";

        /// <summary>
        /// Private, so instances come only from New().
        /// </summary>
        private SpiderHealWeaponEntity() : base(DATA , BASE_PROJECTILE_VELOCITY)
        {
        }
        //Datos del módulo
        public static readonly AttackModuleData DATA =
            new AttackModuleData(_ID, "", "", AttackModuleType.Weapon, RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.ONE_TILE);
        public static AttackModuleEntity New() => new SpiderHealWeaponEntity();

        //Retorna las tiles que pueden recibir daño
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
        }
        //Retorna la lista de comandos para ejecutar el ataque del sapider heal
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Tiles are captured once, at build time. The same list is painted, healed and
            // unpainted.
            List<TileBehaviour> _impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            List<Command> attackCommands = new List<Command>();

            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, true));
            attackCommands.Add(new PlaySoundCommand(0, "modWP_AtomicCannon_sound", false));
            attackCommands.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            attackCommands.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            attackCommands.Add(new CommandScreenShake(0 , 0.2f , 0.1f , 50 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera move and the projectile both use projectileVelocity (5).
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition (), selectedTilePosition, projectileVelocity , 2.25f));
            
            attackCommands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_SpiderHealProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
            // AddHealthInAreaCommand is the effect on the impact tiles. This list queues no
            // ModuleAttackInPositionCommand and no CommandDeleteInvencibility.
            attackCommands.Add(new AddHealthInAreaCommand(0 , _impactTiles , attacker , selectedTilePosition)); //Ataque que recibe las tiles afectadas
            // Grid y becomes world z at a height of 0.5: tile (1,3) spawns the effect at (1, 0.5,
            // 3).
            attackCommands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_SpiderHealHit, new Vector3(selectedTilePosition.x, .5f, selectedTilePosition.y), Quaternion.identity));
            attackCommands.Add(new PlayRandomSoundFromList(0, SoundString.HEAL_LIST_SOUNDS, false));
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, false));
            
            return attackCommands;
        }

        //Retorna las tiles seleccionables para el ataque del spider heal
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The rhombus range uses RADIUS 3 around the attacker's current tile.
            return new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, false, true, false);
        }
    }
}
