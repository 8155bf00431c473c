/*
 * Defines an ability module that lobs a projectile on a parabolic trail to one tile within range
 * and places a turret tile effect there. This module queues no module attack, heat change or
 * invincibility removal. Instead, SetTurretTileEffect is the step that acts on the board. The
 * impact area is requested from GetWeaponImpactAreaCommand again each time it is needed, so the
 * highlight, the turret effect and the highlight removal each get their own PeekGizmo result for
 * the selected tile. The range area is a radius around the attacker's current grid position.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules
{
    public class RemoteTurretAbilityEntity : AttackModuleEntity
    {
        /// <summary>
        /// Passed to the base constructor with DATA. It sets the speed of the camera move and of
        /// the projectile.
        /// </summary>
        public const float BASE_PROJECTILE_VELOCITY = 5f;

        public static readonly AttackModuleData DATA = new AttackModuleData(
            id: _ID, 
            moduleName: "SA_RemoteTurret_name",
            description: "SA_RemoteTurret_description", 
            type: AttackModuleType.Ability, 
            rangeType: RepresentationPool.RangeType.DIAMOND, 
            impactType : RepresentationPool.ImpactType.ONE_TILE
        );

        public static string _ID => "mod_RemoteTurret";

        /// <summary>
        /// Private, so construction goes through New.
        /// </summary>
        private RemoteTurretAbilityEntity() : base(DATA, BASE_PROJECTILE_VELOCITY) { }

        public static AttackModuleEntity New() => new RemoteTurretAbilityEntity();

        public override MovementTrail GetAttackEffectAnimation() => new ParableTrail();

        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // A radius of 0 around the selected tile gives the single tile described by ONE_TILE
            // in DATA.
            return new RadiusCommand(0, attacker, selectedTilePosition, 0, false, false, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            var attackCommands = new List<Command>();

            // Starts the highlight that the last command in the list clears again.
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f,GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(),true));
            // Unlike the other modules here, the torso turn carries 0.4 rather than 0.
            attackCommands.Add(new RotateCharacterTorsoCommand(0.4f, attacker, selectedTilePosition));
            attackCommands.Add(new PlaySoundCommand(0f, "modWP_MissileLauncher_sound"));

            attackCommands.Add(new PlayAnimationCommand(0f, attacker, "shoot"));
            // The first shake comes before the shot and the second after it, so the projectile
            // flies between the two.
            attackCommands.Add(new CommandScreenShake(0f, 0.3f, 0.1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour));
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));
            attackCommands.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_remoteTurretProjectile, GetAttackEffectAnimation(), selectedTilePosition, projectileVelocity, true));
            attackCommands.Add(new CommandScreenShake(0f, 0.4f, 0.2f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));

            // The turret effect is built from a fresh impact command for the same tile and belongs
            // to the attacker.
            attackCommands.Add(new SetTurretTileEffect(0f, GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(), attacker));

            // The hit FX is placed at height 0.5 over the tile, with grid y used as world z.
            attackCommands.Add(new CommandInstantiateFX(0f, attacker.transform, RepresentationPool.instance.fx_remoteTurretHit, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), Quaternion.identity));

            attackCommands.Add(new PlaySoundCommand(0f, "modSP_RemoteTurret_sound"));
            // Clears the highlight on a freshly peeked impact area for the same selected tile.
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f,GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo(),false));

            return attackCommands;
        }

        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Uses the module's current range stat around the attacker's grid position.
            return new RadiusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), currentModuleStats.range, false, false, false);
        }
    }
}
