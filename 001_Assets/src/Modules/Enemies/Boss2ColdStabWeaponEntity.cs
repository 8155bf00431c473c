/*
 * Defines a boss stab weapon that strikes one adjacent tile. Its range is a radius-1 area around
 * the boss, and its impact is radius 0 at the chosen tile. GetCommandAttacks reads that tile
 * through PeekGizmo and queues an ordered list of steps: painting, a punch sound, turning, the
 * stab animation, a camera move and a 1 s wait. A rotated hit effect, a second punch, a shake, the
 * attack, invincibility removal, idle, unpainting and a short 0.2 s wait follow. Instances come
 * only from New, because the constructor is private by default.
 */
using Characters;
using Modules.Commands;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using static TileManagerEntity;

namespace Modules.Enemies
{
    public class Boss2ColdStabWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_Boss2ColdStab";
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// Radius 0 limits the impact to the selected tile, which matches ONE_TILE in DATA.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 0;
        /// <summary>
        /// Range radius around the attacker; 1 only reaches tiles next to the boss.
        /// </summary>
        private const int RADIUS = 1;

        public static readonly AttackModuleData DATA = new AttackModuleData(
                _ID, "", "", AttackModuleType.Weapon, 
                RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.ONE_TILE);

        Boss2ColdStabWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss2ColdStabWeaponEntity();
        }

        /// <summary>
        /// NoTrail is returned, though GetCommandAttacks below spawns no moving effect that would
        /// use it.
        /// </summary>
        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0f, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The one-tile list is shared by every command below that takes the impact area.
            List<TileBehaviour> weaponImpactArea = this.GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            List<Command> result = new List<Command>();

            result.Add(new PaintTilesToAttackEnemiesCommand(0.4f, weaponImpactArea, true));
            result.Add(new PlaySoundCommand(0f, SoundString.PUNCH_SOUND, false));
            result.Add(new RotateCharacterCommand(0f, attacker, selectedTilePosition));
            result.Add(new PlayAnimationCommand(0f, attacker, "stab"));
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                        selectedTilePosition, projectileVelocity, 2.25f));
            // The 1 s wait holds the stab animation before the hit effect and the second punch
            // sound.
            result.Add(new CommandWait(1f));
            // The hit effect copies the attacker's rotation, so it faces the way the boss was
            // turned above, and it sits 0.5 above the tile.
            result.Add(new CommandInstantiateFX(0f, attacker.transform, RepresentationPool.instance.fx_boss2ColdStab, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), attacker.transform.rotation));
            result.Add(new PlaySoundCommand(0f, SoundString.PUNCH_SOUND, false));
            result.Add(new CommandScreenShake(0f, 0.4f, 0.2f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add(new ModuleAttackInPositionCommand(0f, weaponImpactArea, attacker, selectedTilePosition));          
            result.Add(new CommandDeleteInvencibility(0f, weaponImpactArea));
            result.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.4f, weaponImpactArea, false));
            // A 0.2 s wait closes the list after the tiles are unpainted.
            result.Add(new CommandWait(0.2f));

            return result;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Unlike the impact call, this RadiusCommand is centred on the attacker and uses
            // different flags.
            return new RadiusCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true, false);
        }
    }
}
