/*
 * Defines the basic boss cannon weapon, which fires one projectile at the chosen tile and hits
 * that tile alone. Its range is a diamond of radius 4 around the attacker. GetCommandAttacks reads
 * the single impact tile from GetWeaponImpactAreaCommand through PeekGizmo and queues an ordered
 * list of steps: painting the tile, aiming, sound, animation, a camera move, the projectile,
 * impact shake, the attack itself, hit effect and sound, and clean-up. Instances come only from
 * New, because the constructor is private by default.
 */
using Characters;
using Modules.Commands;
using System.Collections.Generic;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss1CannonWeaponEntity : AttackModuleEntity
    {
        public static string _ID => "rbt_Boss1Cannon";
        private const float BASE_PROJECTILE_VELOCITY = 5f; // VELOCITAT TRAJECTORIA PROJECTIL 
        /// <summary>
        /// Radius 0 keeps the impact on the selected tile itself, which matches the ONE_TILE impact
        /// type declared in DATA.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 0;
        private const int RADIUS = 4; 

        public static readonly AttackModuleData DATA = new AttackModuleData(
            _ID, "", "", AttackModuleType.Weapon, 
            RepresentationPool.RangeType.DIAMOND, RepresentationPool.ImpactType.ONE_TILE);

        Boss1CannonWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss1CannonWeaponEntity();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0f, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The PeekGizmo list is used as it is, without a copy, by the painting, attack,
            // invincibility and unpainting commands below.
            List<TileBehaviour> weaponImpactArea = this.GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            List<Command> result = new List<Command>();

            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, true));
            result.Add(new RotateCharacterTorsoCommand(0.4f, attacker, selectedTilePosition));
            result.Add(new PlaySoundCommand(0f, SoundString.ATOMIC_HEAVY_SOUND, false));
            result.Add(new PlayAnimationCommand(0f, attacker, "cannon"));
            result.Add(new CommandScreenShake(0f, 0.3f, 0.1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour));
            result.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                        selectedTilePosition, projectileVelocity, 2.25f));
            // A single projectile flies straight to selectedTilePosition. GetAttackEffectAnimation
            // is not overridden in this class, so the trail comes from the base class.
            result.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_boss1CannonProjectile, this.GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
            result.Add(new CommandScreenShake(0f, 0.4f, 0.3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // The attack is queued before the hit effect and impact sound, so those follow the
            // attack step rather than leading into it.
            result.Add(new ModuleAttackInPositionCommand(0f, weaponImpactArea, attacker, selectedTilePosition));
            // Grid x and y map to world x and z, and 0.5 lifts the hit effect above the tile.
            result.Add(new CommandInstantiateFX(0f, attacker.transform, RepresentationPool.instance.fx_boss1CannonHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), Quaternion.identity));
            result.Add(new PlayRandomSoundFromList(0f, SoundString.IMPACT_ATOMIC_LIST_SOUNDS));
            result.Add(new CommandDeleteInvencibility(0f, weaponImpactArea));
            result.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            result.Add(new PaintTilesToAttackEnemiesCommand(0.25f, weaponImpactArea, false));

            return result;
        }

        /// <summary>
        /// The range is taken from the attacker's own position, so the diamond follows the boss
        /// wherever it stands.
        /// </summary>
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            return new RhombusCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, false, true, false);
        }
    }
}
