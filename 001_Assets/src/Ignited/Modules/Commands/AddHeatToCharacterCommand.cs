/*
 * Adds a fixed amount of heat to one character, for real through Execute or as a reversible
 * preview through Preview and Revert. The amount is settled in the constructor, including any
 * boost from the active run's contracts. When the preview overheats an enemy, Preview also gets
 * that enemy's overheat effect commands and hands them to the level's
 * AddCommandListToPreviewQueueAtStart. Revert then undoes the heat preview, the overheat icon and
 * those commands.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Modules.Commands
{
    public class AddHeatToCharacterCommand : Command
    {
        /// <summary>
        /// Preview and Revert overwrite this with the amount AddHeatPreview reports, so Revert
        /// subtracts what the preview actually added.
        /// </summary>
        protected int heatToAdd;
        protected Characters.CharacterBehaviour characterToApplyEffect;

        private bool hasInstantiatedOverheatPreview = false;
        /// <summary>
        /// Set only when the invincibility and health guard passes, so Revert leaves heat alone on
        /// a character this command never touched.
        /// </summary>
        private bool hasDealedDamage = false;
        List<Command> overheatedPreviewedCommands = new List<Command>();

        public AddHeatToCharacterCommand(float _executeTime, Characters.CharacterBehaviour _characterToApplyEffect, int _heatToAdd) : base(_executeTime)
        {
            characterToApplyEffect = _characterToApplyEffect;
            if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_double_heat"))
            {
                // The percentage is integer-divided by 100, so only whole hundreds count: with 3
                // heat and an effect of 100 the result is 3 + 3 * 1 = 6, while an effect of 50
                // adds 3 * 0, nothing.
                _heatToAdd = _heatToAdd + (_heatToAdd * (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.GetPermanentUpgradeQuantitativeEffect("ngp_modifier_double_heat") / 100));
            }
            heatToAdd = _heatToAdd;
        }

        public override void Execute()
        {
            if (!characterToApplyEffect.MyCharacterEntity.currentCharacterInfo.isInvincible && characterToApplyEffect.GetHealthPreview() > 0)
            {
                hasDealedDamage = true;
                characterToApplyEffect.AddHeatAndRefreshHeatState(heatToAdd);
            }
        }
        public override void Preview()
        {
            if (!characterToApplyEffect.MyCharacterEntity.currentCharacterInfo.isInvincible && characterToApplyEffect.GetHealthPreview() > 0)
            {
                hasDealedDamage = true;
                characterToApplyEffect.AddHeatPreview(heatToAdd, out heatToAdd);
                characterToApplyEffect.AddOverheatedIconPreview(ref hasInstantiatedOverheatPreview);
                if (hasInstantiatedOverheatPreview && characterToApplyEffect is Characters.Enemies.EnemyBehaviour)
                {
                    Characters.Enemies.EnemyBehaviour _enemy = characterToApplyEffect as Characters.Enemies.EnemyBehaviour;
                    overheatedPreviewedCommands.AddRange(_enemy.myEnemyEntity.GetOverheatedEffectCommands(_enemy));
                    _enemy.currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToPreviewQueueAtStart(overheatedPreviewedCommands);
                }
            }
        }

        public override void Revert()
        {
            if (heatToAdd != 0 && hasDealedDamage)
                characterToApplyEffect.AddHeatPreview(-heatToAdd, out heatToAdd);

            if (hasInstantiatedOverheatPreview)
                characterToApplyEffect.RemoveOverheatedIconPreview();

            for (int i = 0; i < overheatedPreviewedCommands.Count; i++)
            {
                overheatedPreviewedCommands[i].Revert();
            }
            overheatedPreviewedCommands.Clear();
        }
    }
}
