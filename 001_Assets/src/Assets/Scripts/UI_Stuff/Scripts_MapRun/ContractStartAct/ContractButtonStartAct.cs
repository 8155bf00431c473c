/*
 * Sets up one contract choice button at the start of an act: the contract's icon, a tooltip shown
 * while the button has focus, and a press handler. Pressing refreshes the run UI and asks the
 * choosing panel to confirm this contract. Init must run before the button gains focus or is
 * pressed, since both use the stored contract and references.
 */
using DeckRX.ZaltaVio;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ContractButtonStartAct : MonoBehaviour
{
    [SerializeField]
    public MbsButton contractButton;

    [SerializeField]
    public GameObject moduleImage;

    RunManagerBehaviour myRunManager;
    ChooseContractAtTheStartOfTheAct chooseContractPanel;

    StoreContractEntity myContract;

    public void Init(StoreContractEntity _myContract, RunManagerBehaviour _runManagerBehaviour, ChooseContractAtTheStartOfTheAct _chooseContractPanel)
    {
        myRunManager = _runManagerBehaviour;
        chooseContractPanel = _chooseContractPanel;
        myContract = _myContract;

        moduleImage.GetComponent<Image>().sprite = RepresentationPool.instance.GetUISpritesRepresentation(myContract.ID);


        List<int> parseValues = new List<int>();


        contractButton.onFocusLost = () => { TemporalSingleton<MasterController>.Instance.tooltipManager.HideTooltip(); };

        // The tooltip's parse values are 0 followed by either the contract's challenge maximum or
        // its deadline maximum. usesChallengeForParseDescription chooses which.
        parseValues.Add(0);
        if (myContract.usesChallengeForParseDescription)
        {
            parseValues.Add(myContract.maxChallengeCount);
        }
        else
        {
            parseValues.Add(myContract.maxDeadlineCount);
        }


        contractButton.onFocusGained = () => { TemporalSingleton<MasterController>.Instance.tooltipManager.ShowTooltipWithParse(transform, 0.25f, myContract.name, myContract.challengeDecription, parseValues, 50f, -150f, 50f); };

    }

    public void OnButtonPressed()
    {
        SoundManager.Instance.PlaySound("UI_PanelAppear_sound", false);
        myRunManager.currentRunUIManager.RefreshUI();
        // The button's GameObject is passed along with the contract.
        chooseContractPanel.OpenConfirmateContract(myContract, contractButton.gameObject);
    }




}
