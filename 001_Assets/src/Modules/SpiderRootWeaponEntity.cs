using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    /// <summary>
    /// Módulo de ataque de la Spider Root: 
    /// Teletransporta a toda la escuadra a una posición marcada en un radio de 3x3, da 1 segundo de invunerabilidad en el turno enemigo
    /// </summary>
    public class SpiderRootWeaponEntity : AttackModuleEntity
    {
        private const float BASE_PROJECTILE_VELOCITY = 4f;
        /// <summary>
        /// A radius of 0 limits the impact to the selected tile, matching ImpactType.ONE_TILE.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 0; //Área afectada por el tipo de arma
        /// <summary>
        /// With RADIUS 1, the target tile must be within one step of the attacker.
        /// </summary>
        private const int RADIUS = 1; // Area de rango

        /// <summary>
        /// `new` hides the base class _ID. Reads through AttackModuleEntity return the base value.
        /// </summary>
        public new static string _ID => "rbt_SpiderRoot";

        /// <summary>
        /// Private, so instances come only from New().
        /// </summary>
        private SpiderRootWeaponEntity() : base(DATA , BASE_PROJECTILE_VELOCITY)
        {
        }
        
        //Datos del módulo
        public static readonly AttackModuleData DATA =
            new AttackModuleData(_ID, "", "", AttackModuleType.Weapon, RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.ONE_TILE);
        
        public static AttackModuleEntity New() => new SpiderRootWeaponEntity();
        
        //Retorna el efecto de la animación del proyectile del ataque, línea
        public override MovementTrail GetAttackEffectAnimation() => new NoTrail();

        //Retorna las tiles que pueden recibir daño
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
        }
        
        //Retorna la lista de comandos para ejecutar el ataque del sapider root
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Tiles are captured once, at build time. The rooting, damage, invincibility and
            // unpaint steps all share this list.
            List<TileBehaviour> _impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            List<Command> attackCommands = new List<Command>();

            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, true));
            attackCommands.Add(new PlaySoundCommand(0, "modWP_AtomicHeavy_sound", false));
            attackCommands.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            attackCommands.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            attackCommands.Add(new CommandScreenShake(0 , 0.4f , 0.2f , 40 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera moves at projectileVelocity (4), but no movable projectile is spawned;
            // NoTrail is returned for the trail.
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition (), selectedTilePosition, projectileVelocity , 2.25f));
            // The effect starts at the weapon's spawn position but takes the attacker body's
            // rotation, not the spawn transform's.
            attackCommands.Add(new CommandInstantiateFX(0.5f, attacker.transform, RepresentationPool.instance.fx_SpiderTeleportProjectile,attacker.ActiveModuleProyectileSpawnTransform.position, attacker.transform.rotation));
            attackCommands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS, false));
            attackCommands.Add(new CommandScreenShake(0 , 0.4f , 0.3f , 40 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            // Grid y maps to world z at a height of 0.5: tile (2,2) spawns the hit at (2, 0.5, 2),
            // with the attacker's rotation.
            attackCommands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_SpiderTeleportHit, new Vector3(selectedTilePosition.x, .5f, selectedTilePosition.y), attacker.transform.rotation));
            // Rooting is queued before the damage step, so damage runs on characters that are
            // already rooted.
            attackCommands.Add(new SetRootedCharacterInAreaCommand(0 , _impactTiles));  // Comando que ubica el OfferStatus en 1 (enraizado) de los personajes en el área seleccionada
            attackCommands.Add(new ModuleAttackInPositionCommand(0 , _impactTiles , attacker , selectedTilePosition)); //Ataque que recibe las tiles afectadas
            // This stays after both rooting and damage.
            attackCommands.Add(new CommandDeleteInvencibility(0, _impactTiles));
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, false));
            // This adds a 0.2 pause after the tiles are unpainted, as the last step of the list.
            // No other module shown ends with a wait.
            attackCommands.Add(new CommandWait(0.2f));
            return attackCommands;
        }

        //Retorna las tiles seleccionables para el ataque del spider root
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is a radius of 1 around the attacker, while DATA labels it RangeType.LINE.
            return new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true, false);
        }
        

    }
}
