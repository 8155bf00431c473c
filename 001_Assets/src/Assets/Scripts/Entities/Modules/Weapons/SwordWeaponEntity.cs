/*
 * Defines the sword weapon module, a melee strike on one tile. Its impact shape also turns the
 * attacker: asking for the shape resets the torso and rotates the character toward the tile.
 * Because GetCommandAttacks starts by peeking that shape, the character is already facing the
 * target when the slash and hit effects read its rotation. The gameplay commands then hit the
 * single tile, and a random impact sound plays after them.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Modules.Commands;
using Modules.FormulaSystem;

namespace Modules
{
    public class SwordWeaponEntity : AttackModuleEntity
    {
        const float BASE_PROJECTILE_VELOCITY = 2f;       // Too follow the database, now we need in + this float that is the base one
        public static string _ID => "mod_Sword";
        /// <summary>
        /// Shared by all sword instances and handed to the base through the private constructor.
        /// </summary>
        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID,
            moduleName: $"WP_Sword_name",
            description: $"WP_Sword_description",
            type: AttackModuleType.Weapon,
            rangeType: RepresentationPool.RangeType.LINE,
            impactType: RepresentationPool.ImpactType.ONE_TILE);

        /// <summary>
        /// The constructor is private, so New is the way to obtain a sword.
        /// </summary>
        SwordWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new SwordWeaponEntity();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)       // Command for an attack on it's own
        {
            // The grid position maps to world space with y as z and height 0.
            Vector3 selectedTilePositionVector = new Vector3(selectedTilePosition.x, 0, selectedTilePosition.y);
            // Every call turns the attacker, not only real attacks, so showing this impact shape
            // as a preview also rotates the character.
            attacker.ResetCharacterTorsoRotation();
            attacker.RotateCharacterFacingPosition(selectedTilePositionVector);

            // A radius of 0 at the selected tile yields only that tile.
            return new RadiusCommand(0, attacker, selectedTilePosition, 0, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)     // Command that an attack will execute
        {
            // This call also rotates the attacker before the list is built. Quaternion is a
            // struct, so the attacker.transform.rotation passed below is copied with that new
            // facing.
            var tileToPaint = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // Rounded half to even, so an exact 6.5 becomes 6.
            int heatToAddCalculated = Mathf.RoundToInt(HeatToAddToTarget * CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));

            // - Commands -
            List<Command> commands = new List<Command>
            {
                // - AI paint way to attack - 
                new PaintTilesToAttackEnemiesCommand(0.25f, tileToPaint, true),

                // - Rotation - 
                new RotateCharacterCommand(0, attacker, selectedTilePosition),
                attacker.MyCharacterEntity.IsOverheatedInPreview ?
                new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation)
                  : new CommandWait(0.2f),

                // - SFX and Animation-
                new PlaySoundCommand(0, "modWP_Sword_sound"),
                new PlayAnimationCommand(0, attacker, "weaponMelee"),
                new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_swordSlash, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.transform.rotation),
                
                // - VFX instance -
                new CommandWait(0.5f),
                new CommandScreenShake(0, 0.4f, 0.2f, 40f, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_swordHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), attacker.transform.rotation),

                // - Number of tiles to damage. AI paint way to attack -
                new PaintTilesToAttackEnemiesCommand(0, tileToPaint),

                // - Attack tiles - 
                new ModuleAttackInPositionCommand(0, tileToPaint, attacker, selectedTilePosition),
                new AddHeatToCharacterInAreaCommand(0, tileToPaint, heatToAddCalculated),
                
                new CommandDeleteInvencibility(0, tileToPaint),
                new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS),
                new CommandWait(0.3f),
            };

            // A whole-character rotation command is used here instead of the torso command the
            // ranged weapons use. The slash effect plays at the spawn point, and after a 0.5 wait
            // the shake and the hit effect 0.5 above the tile follow. A random impact sound and a
            // 0.3 wait close the attack.
            return commands;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is a cross around the attacker, sized by the current range stat.
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), currentModuleStats.range, true, false, false, true, false, true);
        }
    }
}
