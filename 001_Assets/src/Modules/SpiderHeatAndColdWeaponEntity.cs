using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    /// <summary>
    /// Módulo de ataque de la Spider: agrega +500 de frio a todos los enemigos en un area 5x5 - hasta -1000
    /// Si el quipo del juagador estutiva por encima de 300 de calor, lo reduce a 0 antes de sumar el frío
    /// </summary>
    public class SpiderHeatAndColdWeaponEntity : AttackModuleEntity
    {
        private const float BASE_PROJECTILE_VELOCITY = 4f;
        /// <summary>
        /// This value goes to AddHeatOrColdCommand as its only number.
        /// </summary>
        private const int HEAT_TO_ATTACK = 300; // Calor requerido para ser reducido o eliminado por el ataque
        /// <summary>
        /// A radius of 0 limits the impact to the selected tile, matching ImpactType.ONE_TILE.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 0; //Área afectada por el tipo de arma
        private const int RADIUS = 4; // Area de rango
        
        /// <summary>
        /// `new` hides the base class _ID. Reads through AttackModuleEntity see the base value.
        /// </summary>
        public new static string _ID => "rbt_SpiderHeatCold";

        /// <summary>
        /// Private, so instances come only from New().
        /// </summary>
        private SpiderHeatAndColdWeaponEntity() : base(DATA , BASE_PROJECTILE_VELOCITY)
        {
        }
        
        //Datos del módulo
        public static readonly AttackModuleData DATA =
            new AttackModuleData(_ID, "", "", AttackModuleType.Weapon, RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.ONE_TILE);
        public static AttackModuleEntity New() => new SpiderHeatAndColdWeaponEntity();

        //Retorna las tiles que pueden recibir daño
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
        }
        
        //Retorna la lista de comandos para ejecutar el ataque del sapider heat/cold
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Tiles are captured once, at build time. The damage, heat or cold, invincibility and
            // unpaint steps all use this list.
            List<TileBehaviour> _impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            List<Command> attackCommands = new List<Command>();

            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, true));
            attackCommands.Add(new PlaySoundCommand(0, "modWP_AtomicRepeater_sound", false));
            attackCommands.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            attackCommands.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            attackCommands.Add(new CommandScreenShake(0 , 0.4f , 0.15f , 60 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera move and the projectile both use projectileVelocity (4). Changing
            // BASE_PROJECTILE_VELOCITY changes both.
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition (), selectedTilePosition, projectileVelocity , 2.25f));
            attackCommands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_SpiderHeatColdProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
            attackCommands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS, false));
            attackCommands.Add(new CommandScreenShake(0 , 0.5f , 0.3f , 60 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            // Damage is queued before the heat or cold change, so it runs on the state from before
            // that change.
            attackCommands.Add(new ModuleAttackInPositionCommand(0 , _impactTiles , attacker , selectedTilePosition)); //Ataque que recibe las tiles afectadas
            attackCommands.Add(new AddHeatOrColdCommand(0,_impactTiles , HEAT_TO_ATTACK)); //Reduce el calor en 300 o +500 de frió a las tiles afectadas
            attackCommands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_SpiderHeatColdHit, new Vector3(selectedTilePosition.x, .5f, selectedTilePosition.y), Quaternion.identity));
            // This stays after both the damage and the heat or cold steps.
            attackCommands.Add(new CommandDeleteInvencibility(0, _impactTiles));
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, false));
            
            return attackCommands;
        }

        //Retorna las tiles seleccionables para el ataque del spider heat/cold
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The rhombus range uses RADIUS 4 around the attacker's current tile.
            return new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, false, true, false);
        }
    }
}
