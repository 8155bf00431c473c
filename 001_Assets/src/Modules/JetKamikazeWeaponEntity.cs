/*
 * Builds a self-destruct attack. The attacker picks a tile within radius 1 and is deactivated. A
 * projectile effect then travels on a straight trail to that tile, where the module attack hits a
 * radius-0 impact area. The list ends with a CommandDie aimed at the attacker itself, so the
 * attack and the attacker's death come from the same command sequence.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    /// <summary>
    /// Módulo de ataque del Jetkamikaze: su cuerpo explota sobre la tile objetivo
    /// </summary>
    public class JetKamikazeWeaponEntity : AttackModuleEntity
    
    {
        /// <summary>
        /// Read back as projectileVelocity by both the camera pan and the projectile effect.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 6f;
        /// <summary>
        /// Selectable tiles lie within radius 1 of the attacker.
        /// </summary>
        private const int RADIUS = 1; //Radio de detección para apuntar al objetivo
        /// <summary>
        /// Radius 0 around the selected tile, in line with ImpactType.ONE_TILE in DATA.
        /// </summary>
        private const int RADIUS_EXPLOSION = 0; //Radio de ataque
        
        public new static string _ID => "rbt_JetKamikaze";

        /// <summary>
        /// Private; New() is the only factory.
        /// </summary>
        private JetKamikazeWeaponEntity() : base(DATA , BASE_PROJECTILE_VELOCITY)
        {
        }

        //Datos del módulo
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "" , AttackModuleType.Weapon,
                                                                            RepresentationPool.RangeType.LINE , RepresentationPool.ImpactType.ONE_TILE);
        public static AttackModuleEntity New() => new JetKamikazeWeaponEntity();
        
        //Retorna el efecto de la animación del proyectile del ataque, línea recta
        public override MovementTrail GetAttackEffectAnimation() => new LineTrail();

        //Retorna las tiles que pueden recibir daño
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Centered on the selected tile, so the hit lands where the attacker was sent.
            return new RadiusCommand(0, attacker, selectedTilePosition, RADIUS_EXPLOSION, false, true, true);
        }

        //Retorna la lista de comandos para ejecutar el ataque del jetkamikaze
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // One tile list is shared by painting, damage, invincibility removal and unpainting.
            List<TileBehaviour> _impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            List<Command> attackCommands = new List<Command>();

            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, true));
            attackCommands.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            // Deactivates the attacker early, before the camera pan and the projectile are queued.
            attackCommands.Add(new SetActiveCommand(0,attacker, false));
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition (), selectedTilePosition, projectileVelocity , 2.25f));
            // The last argument is false here, where the other modules in this set pass true.
            attackCommands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_JetKamikazeProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, false));
            // The explosion sound list is queued twice: once here before damage, and again after
            // invincibility removal.
            attackCommands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_EXPLOSION_LIST_SOUNDS, false));
            attackCommands.Add(new CommandScreenShake(0 , 0.5f , 0.3f , 60 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            attackCommands.Add(new ModuleAttackInPositionCommand(0 , _impactTiles , attacker , selectedTilePosition)); //Ataque que recibe las tiles afectadas
            attackCommands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_JetKamikazeHit, new Vector3(selectedTilePosition.x, .5f, selectedTilePosition.y), Quaternion.identity));
            attackCommands.Add(new CommandDeleteInvencibility(0, _impactTiles));
            attackCommands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_EXPLOSION_LIST_SOUNDS, false));
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, false));
            // Placed last, so every hit, effect and cleanup command comes before it; the attacker
            // is passed as both the first and the second character.
            attackCommands.Add(new CommandDie(0, attacker ,attacker , false));

            return attackCommands;
        }

        //Retorna las tiles seleccionables para el ataque del jetkamikaze
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Radius 1 around the attacker's current grid position.
            return new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true, false);
        }
    }
}
