/*
 * Builds a close-range boss thrust. Targets lie within radius 1 of the attacker, and the hit
 * covers a cone of size 2 pointed at the chosen tile. The impact area is taken once and shared by
 * the paint, damage, invincibility and unpaint steps. A one-unit wait separates the wind-up from
 * the strike. The wind-up is a sound, a turn, the "stab" animation and a camera move. The strike
 * is the effect, a second sound, a shake and the damage. A short 0.2 wait closes the sequence.
 */
using System.Collections.Generic;
using Characters;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss2ColdStabUpgradedWeaponEntity: AttackModuleEntity
    {
        public static string _ID { get => "rbt_Boss2ColdStabUpgraded";}
        private const float BASE_PROJECTILE_VELOCITY = 2f;
        /// <summary>
        /// Unlike RADIUS, this value is not read by any code shown here.
        /// </summary>
        private const int WEAPON_IMPACT_AREA = 2;
        private const int RADIUS = 1;

        public static readonly AttackModuleData DATA = new(_ID, "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.LINE,
            RepresentationPool.ImpactType.ONE_TILE);

        private Boss2ColdStabUpgradedWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }

        public static AttackModuleEntity New()
        {
            return new Boss2ColdStabUpgradedWeaponEntity();
        }
        
        /// <summary>
        /// No travelling projectile; the strike effect is spawned directly at the target tile.
        /// </summary>
        public override MovementTrail GetAttackEffectAnimation()
        {
            return new NoTrail();
        }
        
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // Cone of size 2, built from the attacker toward the selected tile.
            return new ConeCommand(0f, attacker, selectedTilePosition, 2, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            List<TileBehaviour> attackImpactArea = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            
            List<Command> commandList = new List<Command>();

            commandList.Add(new PaintTilesToAttackEnemiesCommand(0.4f, attackImpactArea, true));
            commandList.Add(new PlaySoundCommand(0f, "modSP_CineticPunch_sound",
                false));
            // The whole body turns toward the target before the animation starts.
            commandList.Add(new RotateCharacterCommand(0f, attacker, selectedTilePosition));
            commandList.Add(new PlayAnimationCommand(0f, attacker, "stab"));
            commandList.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,
                attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity, 2.25f));
            // Holds the sequence so the strike effect and damage follow the wind-up.
            commandList.Add(new CommandWait(1f));

            // Placed half a unit above the chosen tile, with grid y mapped to world z. The
            // rotation is read from the attacker when the list is built, so it is the facing from
            // before the queued turn runs.
            commandList.Add(new CommandInstantiateFX(0f, attacker.transform, 
                RepresentationPool.instance.fx_boss2ColdStabUpgraded, new Vector3(selectedTilePosition.x, 0.5f, selectedTilePosition.y), attacker.transform.rotation));

            commandList.Add(new PlaySoundCommand(0f, "modSP_CineticPunch_sound",
                false));
            
            commandList.Add(new CommandScreenShake(0f, 0.4f, 0.2f, 40f, true,attacker.currentLevelReferences.currentCameraBehaviour));
            // Damage is applied after the effect, sound and shake have been queued.
            commandList.Add(new Commands.ModuleAttackInPositionCommand(0f, attackImpactArea, attacker,
                selectedTilePosition));
            commandList.Add(new CommandDeleteInvencibility(0f, attackImpactArea));


            commandList.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            commandList.Add(new PaintTilesToAttackEnemiesCommand(0.4f, attackImpactArea, false));
            // Final short pause, queued after the warning paint is cleared.
            commandList.Add(new CommandWait(0.2f));
            return commandList;
        }
        
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // The range preview covers radius 1 around the attacker, which limits where the cone
            // can be aimed.
            return new RadiusCommand(0f, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, false, true);
        }

    }
}
