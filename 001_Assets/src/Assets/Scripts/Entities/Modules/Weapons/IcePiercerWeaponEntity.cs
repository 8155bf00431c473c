/*
 * Defines the Ice Piercer weapon module. A static data record describes it, and a private
 * constructor pairs that record with a base projectile velocity. The overrides give the range
 * shape, the impact shape and the timed list of commands that one attack runs. GetCommandAttacks
 * first peeks the impact shape, so the tiles it paints, hits, changes in heat and ices are the
 * same tiles the line shape yields. The heat amount depends on the current biome: snow and desert
 * shift the multiplier before rounding. The commands are only built here, and running them in
 * order with their delays is left to the caller.
 */
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Modules.Commands;
using Modules.FormulaSystem;

namespace Modules
{
    public class IcePiercerWeaponEntity : AttackModuleEntity
    {
        public const float BASE_PROJECTILE_VELOCITY = 1f;       // Too follow the database, now we need in + this float that is the base one
        public static string _ID => "mod_IcePiercer";
        
        /// <summary>
        /// Built once for the type and shared by every instance; the base constructor receives it
        /// together with the velocity constant.
        /// </summary>
        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID,
            moduleName: $"SA_IcePiercer_name",
            description: $"SA_IcePiercer_description",
            type: AttackModuleType.Weapon,
            rangeType: RepresentationPool.RangeType.LINE,
            impactType: RepresentationPool.ImpactType.LINE);

        /// <summary>
        /// The constructor has no access modifier, so it is private, and New is how outside code
        /// gets an instance.
        /// </summary>
        IcePiercerWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New()
        {
            return new IcePiercerWeaponEntity();
        }

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)    // Command for an attack on it's own
        {
            // GetCommandAttacks uses this command only for its peeked tiles, so any change to the
            // shape changes both the preview and the tiles that are hit and iced.
            return new LineCommand(0, attacker, selectedTilePosition, 4, false, false, false, true, false, false);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)      // Command that an attack will execute
        {
            // The whole attack shares this one tile list, taken from the impact shape's gizmo
            // instead of recomputed per command.
            var tileToPaint = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            // This is the default for every biome other than snow and desert. Mathf.RoundToInt
            // rounds halves to the even integer, so 5 × 0.5 = 2.5 gives 2.
            int heatToAddCalculated = Mathf.RoundToInt(HeatToAddToTarget * CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap));
            // Ice depend of biomes
            switch (attacker.currentLevelReferences.currentTileManager.currentBiomeMap)
            {
                case RepresentationPool.BiomeType.Snow:
                    // Snow adds one to the multiplier, so HeatToAddToTarget 10 with a multiplier
                    // of 1.5 gives 25 instead of 15.
                    heatToAddCalculated = Mathf.RoundToInt(HeatToAddToTarget * (CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap) + 1));
                    break;
                case RepresentationPool.BiomeType.Desert:
                    // Desert subtracts one, so the same 10 and 1.5 give 5. A multiplier below 1
                    // makes the amount negative, for example 10 × (0.5 − 1) = −5.
                    heatToAddCalculated = Mathf.RoundToInt(HeatToAddToTarget * (CharacterEntity.GetBiomeHeatMultiplier(attacker.currentLevelReferences.currentTileManager.currentBiomeMap) - 1));
                    break;
            }

            // - Commands -
            List<Command> commands = new List<Command>
            {
                // - AI paint way to attack - 
                new PaintTilesToAttackEnemiesCommand(0.25f, tileToPaint, true),

                // - Rotation - 
                new RotateCharacterTorsoCommand(0, attacker, selectedTilePosition),
                attacker.MyCharacterEntity.IsOverheatedInPreview ?
                new CommandInstantiateFX(0.1f, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_overheatedChargeAttack, attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation)
                  : new CommandWait(0.2f),

                // - SFX and Animation-
                new PlaySoundCommand(0, "modSP_Ice Piercer_sound"),
                new PlayAnimationCommand(0, attacker, "shoot"),

                // - VFX instance -
                new CommandScreenShake(0, 0.3f, 0.1f, 50f, true, attacker.currentLevelReferences.currentCameraBehaviour),
                new CommandInstantiateFX(0, attacker.ActiveModuleProyectileSpawnTransform, RepresentationPool.instance.fx_icePiercerProjectile),
                new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), tileToPaint[tileToPaint.Count - 1].myEntity.GetTileCoordinates(), projectileVelocity, 3.5f),
                new CommandWait(0.75f),
                new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_icePiercerHit, new Vector3(selectedTilePosition.x, 0, selectedTilePosition.y), Quaternion.identity),
                new PlaySoundCommand(0, "impact_ice_sound1"),
                new CommandScreenShake(0, 0.3f, 0.1f, 50f, true, attacker.currentLevelReferences.currentCameraBehaviour),

                // - Number of tiles to damage. AI paint way to attack -
                new RemoveHeatToCharacterInAreaCommand(0, tileToPaint, -heatToAddCalculated),
                new ModuleAttackInPositionCommand(0, tileToPaint, attacker, selectedTilePosition),
                new CommandDeleteInvencibility(0, tileToPaint),
                new CommandWait(0.2f),
                new SetIceTilesCommands(0, tileToPaint),
                new PaintTilesToAttackEnemiesCommand(0.2f, tileToPaint, false),     // To heat changement
            };

            // In order, the list paints the tiles, turns the torso, then shows the overheat charge
            // effect or waits 0.2. Next come sound, animation, shake, the projectile and a camera
            // move. Before 0.75 of waiting, the camera heads toward the coordinates of the last
            // painted tile, so the line must hold at least one tile. After the impact effects, the
            // heat command receives the computed amount negated, and then damage and invincibility
            // removal follow. After a 0.2 wait the tiles are iced and repainted with false.
            return commands;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range is a cross around the attacker's current grid position, sized by the
            // module's current range stat.
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), currentModuleStats.range, false, false, false, true, false, false);
        }

    }
}
