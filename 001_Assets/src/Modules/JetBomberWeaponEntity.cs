/*
 * Builds a bomber attack that drops one projectile on each impact tile. The target is picked
 * within radius 3 of the attacker, and the impact command around that target supplies the tiles.
 * For each tile, GetCommandAttacks queues a projectile with its own random speed, a shake, a
 * launch sound, a hit effect and an explosion sound. After the loop come one damage command
 * covering all tiles, then invincibility removal and unpainting.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    /// <summary>
    /// Módulo de ataque del Jetbomber: ataque en área con un proyectil por cada tile afectada
    /// </summary>
    public class JetBomberWeaponEntity : AttackModuleEntity
    {
        /// <summary>
        /// Only the camera pan uses this value through projectileVelocity; the per-tile projectiles
        /// pass a random speed instead.
        /// </summary>
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// Radius of the selectable area around the attacker.
        /// </summary>
        private const int RADIUS_AREA_ATTACK = 3; //Radio de detección para apuntar al objetivo
        /// <summary>
        /// Impact radius around the selected tile; the loop below runs once for each tile this area
        /// yields.
        /// </summary>
        private const int RADIUS_TILES_ATTACKED = 0; //Radio de ataque
        
        /// <summary>
        /// Hides the base _ID and feeds DATA.
        /// </summary>
        public new static string _ID => "rbt_JetBomber";

        /// <summary>
        /// Private; instances are created only through New().
        /// </summary>
        private JetBomberWeaponEntity() : base(DATA , BASE_PROJECTILE_VELOCITY)
        {
        }

        //Datos del módulo
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                                            RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.ONE_TILE);
        public static AttackModuleEntity New() => new JetBomberWeaponEntity();

        //Retorna el efecto de la animación del proyectile del ataque, parábola
        public override MovementTrail GetAttackEffectAnimation() => new ParableTrail();

        //Retorna las tiles que pueden recibir daño
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, selectedTilePosition, RADIUS_TILES_ATTACKED, false, true, true);
        }

        //Retorna la lista de comandos para ejecutar el ataque del jetbomber
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker , Vector2Int selectedTilePosition)
        {
            List<Command> attackCommands = new List<Command>();
            // The tile list is read once and shared by the loop and by the damage, invincibility
            // and unpaint commands.
            List<TileBehaviour> _impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();

            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, true));
            attackCommands.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            attackCommands.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            
            attackCommands.Add(new CommandScreenShake(0 , 0.4f , 0.15f , 60 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            // The pan speed comes from projectileVelocity (2), while the tile projectiles below
            // use values from 8 to 10.
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition (), selectedTilePosition, projectileVelocity , 3.4f));
            
            //Lista de posiciones seleccionadas como objetivo
            for (int i = 0; i < _impactTiles.Count; i++)
            {
                // Drawn from UnityEngine.Random while the list is built, once per tile, so each
                // projectile's speed is fixed before any command runs; for two tiles it could be,
                // say, 8.7 and 9.4.
                float _randomTime = Random.Range(8f, 10f);
                // Each projectile goes to its own tile's coordinates, not to selectedTilePosition.
                attackCommands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_JetbomberProjectile, GetAttackEffectAnimation(), _impactTiles[i].myEntity.GetTileCoordinates(), _randomTime, true));
                attackCommands.Add(new CommandScreenShake(0 , 0.2f , 0.15f , 60 , true , attacker.currentLevelReferences.currentCameraBehaviour));
                attackCommands.Add(new PlaySoundCommand(0, "modWP_GrenadeLauncher_sound", false));
                // The hit effect is placed using the tile's own 3D coordinates rather than a
                // position built from the selected tile.
                attackCommands.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_JetbomberHit, _impactTiles[i].myEntity.GetTileCoordinatesInVector3(), Quaternion.identity));
                attackCommands.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_EXPLOSION_LIST_SOUNDS, false));
            }
            
            // Added once after the loop. If the tile list is empty, the loop queues nothing, but
            // damage, invincibility removal and unpainting are still added.
            attackCommands.Add(new ModuleAttackInPositionCommand(0, _impactTiles, attacker, selectedTilePosition));
            attackCommands.Add(new CommandDeleteInvencibility(0, _impactTiles));
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, false));

            return attackCommands;
        }

        //Retorna las tiles seleccionables para el ataque del jetbomber
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Radius 3 around the attacker. The last flag is false here, while the impact command
            // passes true.
            return new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS_AREA_ATTACK, false, true, false);
        }
    }
}
