/*
 * Removes heat from one character. Execute cools it for real with a particle effect and a sound,
 * while Preview and Revert apply and undo a reversible heat preview and the overheat icon.
 */
using Characters;
using Characters.Mechas;
using UnityEngine;

namespace Modules.Commands
{
    public class RemoveHeatToCharacterCommand : Command
    {
        protected int heatToRemove;
        protected CharacterBehaviour characterToApplyEffect;

        private bool hasRemovedOverheatPreview = false;

        public RemoveHeatToCharacterCommand(float _executeTime, CharacterBehaviour _characterToApplyEffect, int _heatToRemove) : base(_executeTime)
        {
            characterToApplyEffect = _characterToApplyEffect;
            heatToRemove = _heatToRemove;
        }

        public override void Execute()
        {
            var fx_cooling= GameObject.Instantiate(RepresentationPool.instance.fx_coolingCharacter, 
                characterToApplyEffect.transform).GetComponent<ParticleSystem>();
            SoundManager.Instance.PlaySound("mch_Cooling_sound", false);
            // Extends this command's executeTime by the cooling effect's duration.
            executeTime += fx_cooling.main.duration;
            characterToApplyEffect.RemoveHeat(heatToRemove);
        }

        public override void Preview()
        {
            // Mechas always get the preview; other characters get it only when they aren't already
            // overheated in the preview. AddHeatPreview then replaces heatToRemove with the amount
            // it reports, which Revert adds back.
            if(characterToApplyEffect is MechaBehaviour || !characterToApplyEffect.MyCharacterEntity.IsOverheatedInPreview)
            {
                characterToApplyEffect.AddHeatPreview(-heatToRemove, out heatToRemove);
                characterToApplyEffect.TryDeleteOverheatedIconPreview(ref hasRemovedOverheatPreview);
            }
        }

        public override void Revert()
        {
            if (heatToRemove != 0)
                characterToApplyEffect.AddHeatPreview(heatToRemove, out heatToRemove);

            if (hasRemovedOverheatPreview)
            {
                bool _hasValue = false;
                // The icon is re-added with a local flag, leaving hasRemovedOverheatPreview
                // unchanged.
                characterToApplyEffect.AddOverheatedIconPreview(ref _hasValue);
            }
        }
    }
}
