/*
 * Fills the victory screen's contract section from one store contract. With no contract it only
 * shows the no-contract panel. Otherwise it writes the title, description and progress, patches
 * that text for a few contract IDs, then picks the reward panel, the failure panel or the
 * in-progress state from whether the contract has ended and was completed.
 */
using UnityEngine;

using TMPro;
using UnityEngine.UI;

public class VictoryPanelContractsUIBehaviour : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI contractStateText;
    [SerializeField] private TextMeshProUGUI contractTitleText;
    [SerializeField] private TextMeshProUGUI contractChallengeDescriptionText;
    [SerializeField] private TextMeshProUGUI contractCurrentChallengeNameText;
    [SerializeField] private TextMeshProUGUI contractCurrentChallengeProgressText;
    [SerializeField] private TextMeshProUGUI contractRewardDescriptionText;
    [SerializeField] private Image contractRewardImage;

    [SerializeField] private GameObject activeContractPanel;
    [SerializeField] private GameObject noContractPanel;
    [SerializeField] private GameObject rewardPanel;
    [SerializeField] private GameObject contractFailPanel;

    /// <summary>
    /// Both flags are filled by Init through HasEnded and only read inside that same call.
    /// </summary>
    bool hasEnded;
    bool hasbeenCompleted;

    public void Init(StoreContractEntity _storeContract)
    {
        if (_storeContract != null)
        {
            // HasEnded returns whether the contract is over and sets hasbeenCompleted through its
            // out parameter.
            hasEnded = _storeContract.HasEnded(out hasbeenCompleted);

            // Starts as the completed label; the failed and in-progress branches below overwrite
            // it, so it survives only for an ended, completed contract.
            contractStateText.SetText(LocalizationManager.GetLocalizedValue("contract_completed", contractStateText));

            contractTitleText.SetText(LocalizationManager.GetLocalizedValue(_storeContract.name, contractTitleText));

            // The default description fills $Value with maxDeadlineCount; the five IDs below redo
            // it with maxChallengeCount.
            contractChallengeDescriptionText.SetText(LocalizationManager.ParseContent(LocalizationManager.GetLocalizedValue(_storeContract.challengeDecription, contractChallengeDescriptionText), "$Value", _storeContract.maxDeadlineCount));

            contractCurrentChallengeNameText.SetText(LocalizationManager.GetLocalizedValue(_storeContract.challengeNumberText, contractCurrentChallengeNameText));

            // Progress reads, for example, "2 / 5" for 2 of 5 challenges.
            contractCurrentChallengeProgressText.SetText($"{_storeContract.currentChallengeProgress} / {_storeContract.maxChallengeCount}");

            if (_storeContract.ID == "upg_movementCostLessAP" || _storeContract.ID == "upg_moreCurrency" || _storeContract.ID == "upg_initialRandomStunt" || _storeContract.ID == "upg_pilotEjection" || _storeContract.ID == "upg_damage")
            {
                contractChallengeDescriptionText.SetText(LocalizationManager.ParseContent(LocalizationManager.GetLocalizedValue(_storeContract.challengeDecription, contractChallengeDescriptionText), "$Value", _storeContract.maxChallengeCount));

                if(_storeContract.ID == "upg_damage")
                {
                    contractCurrentChallengeNameText.SetText(LocalizationManager.ParseContent(LocalizationManager.GetLocalizedValue(_storeContract.challengeDecription, contractCurrentChallengeNameText), "$Value", _storeContract.maxChallengeCount));
                    // For upg_damage the progress tracks deadlines against maxDeadlineCount minus
                    // one, so a maxDeadlineCount of 4 shows "x / 3".
                    contractCurrentChallengeProgressText.SetText($"{_storeContract.currentDeadlineProgress} / {(_storeContract.maxDeadlineCount - 1).ToString()}");
                }
            }

            if (hasEnded)
            {
                // This ID overrides the progress text with a fixed 3/3 on completion or 0/3
                // otherwise, whatever the stored counts are.
                if (_storeContract.ID == "upg_combatEndRepair")
                {
                    if(hasbeenCompleted)
                        contractCurrentChallengeProgressText.SetText($" {3}/{3}");
                    else
                        contractCurrentChallengeProgressText.SetText($" {0}/{3}");

                }

                if (hasbeenCompleted)
                {
                    string separator;
                    // The separator puts a percent sign after percentage effects, giving text such
                    // as "10% " before the reward description.
                    if (_storeContract.isPercentaje == true)
                    {
                        separator = "% ";
                    }
                    else
                    {
                        separator = " ";
                    }

                    // Either branch builds the same string: effect value, separator, then the
                    // localized reward description.
                    if (_storeContract.usesGetPermanentUpgradeCuantitativeEffect == true)
                    {
                        contractRewardDescriptionText.SetText(_storeContract.GetPermanentUpgradeCuantitativeEffect().ToString() + separator +
                                                           LocalizationManager.GetLocalizedValue(_storeContract.rewardDescription, contractRewardDescriptionText));
                    }
                    else
                    {
                        contractRewardDescriptionText.SetText(_storeContract.GetPermanentUpgradeCuantitativeEffect().ToString() + separator +
                                                           LocalizationManager.GetLocalizedValue(_storeContract.rewardDescription, contractRewardDescriptionText));
                    }

                    contractRewardImage.sprite = RepresentationPool.instance.GetUISpritesRepresentation(_storeContract.ID);
                    rewardPanel.SetActive(true);
                    contractFailPanel.SetActive(false);
                }
                else
                {
                    // An ended but uncompleted contract shows the failed label and swaps the
                    // reward panel for the failure panel.
                    contractStateText.SetText(LocalizationManager.GetLocalizedValue("contract_failed", contractStateText));
                    rewardPanel.SetActive(false);
                    contractFailPanel.SetActive(true);
                }

            }
            else
            {
                // A running contract hides the reward panel and leaves the failure panel as it
                // was.
                contractStateText.SetText(LocalizationManager.GetLocalizedValue("contract_current", contractStateText));
                rewardPanel.SetActive(false);
            }
        }
        else
            noContractPanel.SetActive(true);
    }
}
