/*
 * Shows one tooltip icon per contract reward returned by the run's contract list and adds icons
 * incrementally as the run progresses. RefreshUI remembers each contract it has already drawn, so
 * repeated calls only spawn icons for new entries. Rewards flagged as NGP modifiers go under a
 * separate root and switch on their panel. The title and background are shown only while the
 * regular root holds children.
 */
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.RunMapUI
{
    public class RunUI_CompletedContractIconsPanel : MonoBehaviour
    {
        [SerializeField] private TMP_Text _textTitle;
        [SerializeField] private Image _imgBackground;
        [SerializeField] private Transform _spawnRoot;
        [SerializeField] private Transform _spawnRootNGP;
        /// <summary>
        /// Holds the contracts that already have an icon on screen. The list only grows, and that
        /// is what stops a second RefreshUI from duplicating icons.
        /// </summary>
        private readonly List<StoreContractEntity> rewardsInitializedOnScreen = new List<StoreContractEntity>();

        [SerializeField] private GameObject NGPPanelObject;
        public void Awake()
        {
            // Hides the title and background when the regular root starts empty, before any
            // refresh has run.
            int childCount = _spawnRoot.childCount;
            _textTitle.gameObject.SetActive(childCount > 0);
            _imgBackground.gameObject.SetActive(childCount > 0);
        }

        public void RefreshUI(RunManagerEntity runManager)
        {
            StringBuilder auxStringBuilder = new StringBuilder();
            runManager.Contracts.FetchActiveContracts(out var completedContracts);
            for (int i = 0; i < completedContracts.Count; i++)
            {
                StoreContractEntity completedContract = completedContracts[i];
                // The builder is cleared at the top of each pass, before the skip check, so text
                // from the previous contract never carries into the next one.
                auxStringBuilder.Clear();
                if (rewardsInitializedOnScreen.Contains(completedContract)) continue;

                RewardContractTooltip rewardGO;
                // NGP modifier rewards go under their own root and reveal the NGP panel. Once
                // shown, that panel is never hidden again by this method.
                if (completedContract.isRewardNGPModifier)
                {
                    NGPPanelObject.SetActive(true);
                    rewardGO = Instantiate(
                        RepresentationPool.instance.Prefab_rewardContractIconTooltip, _spawnRootNGP).GetComponent<RewardContractTooltip>();
                }
                else
                {
                    rewardGO = Instantiate(
                        RepresentationPool.instance.Prefab_rewardContractIconTooltip, _spawnRoot).GetComponent<RewardContractTooltip>();
                }

                // Example: a percentage reward of 5 with description D builds "5% D", and a flat
                // reward of 5 builds "5 D".
                string percentSymbol = completedContract.isPercentaje ? "% " : " ";
                Sprite rewardIcon = RepresentationPool.instance.GetUISpritesRepresentation(completedContract.ID);

                // This flag decides whether the amount comes from the contract's permanent-upgrade
                // effect or from its newReward field.
                if (completedContract.usesGetPermanentUpgradeCuantitativeEffect)
                {
                    auxStringBuilder
                        .Append(completedContract.GetPermanentUpgradeCuantitativeEffect())
                        .Append(percentSymbol).Append(completedContract.rewardDescription);
                }
                else
                {
                    auxStringBuilder
                        .Append(completedContract.newReward)
                        .Append(percentSymbol).Append(completedContract.rewardDescription);
                }

                rewardGO.Init(completedContract.name,
                    auxStringBuilder.ToString(),
                    rewardIcon);
                rewardsInitializedOnScreen.Add(completedContract);
            }

            // Only the regular root is counted. A refresh that adds only NGP icons therefore
            // leaves the title and background hidden when that root is empty.
            int newChildCount = _spawnRoot.childCount;
            _textTitle.gameObject.SetActive(newChildCount > 0);
            _imgBackground.gameObject.SetActive(newChildCount > 0);
        }
    }
}
