/*
 * Runs an event node's dialog. Init picks a random mecha from the run as the affected character,
 * shows the event text with that pilot's name, types it out, and fills the option buttons.
 * Clicking an option calls ChooseOptionFunctionality, which rolls one of the option's weighted
 * outcomes and runs its effects. It then shows the option's chained options or swaps the panel for
 * the end button. OnFinishEventButton hands control back to the run map and destroys this object.
 * firstMenuButton is the selection target that UpdateUIWithInputInEventUIManager applies.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EventUIManager : MonoBehaviour
{
    public TextMeshProUGUI eventText;
    public GameObject eventOptionButtonPref;
    public GameObject panelWithEventOptions;
    public GameObject endEventButton;
    public TextMeshProUGUI eventEffectsTitleText;

    EventInfo currEvent;

    [SerializeField]
    List<GameObject> optionsButtons;

    [HideInInspector]
    public RunManagerBehaviour currentRunManager;

    GameObject firstMenuButton;

    /// <summary>
    /// State for the ShowText coroutine's character-by-character reveal.
    /// </summary>
    int totalVisibleCharacters;
    int characterCount;
    int visibleCount;

    public void Init(RunManagerBehaviour _currentRunManager, RunNode _nodeSelected)
    {
        currentRunManager = _currentRunManager;

        currEvent = _nodeSelected.MyEntity.myRunNodeType.myEvent;

        // Expects at least one mecha in the run. The chosen mecha is copied to every option, so
        // effects and texts name the same pilot.
        currEvent.characterAffected = currentRunManager.MyEntity.currentMechasInRun[UnityEngine.Random.Range(0, currentRunManager.MyEntity.currentMechasInRun.Count)];

        for (int j = 0; j < currEvent.options.Count; j++)
        {
            currEvent.options[j].characterAffected = currEvent.characterAffected;
        }

        string eventEffect = LocalizationManager.GetLocalizedValue(currEvent.initialDescriptionText, eventText);
        string piltoName = LocalizationManager.GetLocalizedValue(currEvent.characterAffected.EquippedPilot.currentPilotName, eventText);

        // $Pilot in the localized description is replaced with the pilot's localized name.
        eventText.SetText(LocalizationManager.ParseContent(eventEffect, "$Pilot", piltoName));

        StartCoroutine(ShowText());

        int eventOptionsAmount = currEvent.options.Count;
        for (int i = 0; i < optionsButtons.Count; i++)
        {
            GameObject option = null;

            // With exactly two options, they fill slots 1 and 2 instead of 0 and 1; otherwise they
            // start at slot 0. Example: with two options, the second lands in optionsButtons[2]
            // and becomes the selection target.
            int numberOption = i;
            if (eventOptionsAmount == 2)
                numberOption = i + 1;
            if (i < currEvent.options.Count)
            {
                option = optionsButtons[numberOption];

                option.SetActive(true);
                option.GetComponent<EventNodeOption>().Init(currEvent.options[i], this);

                if (i == 1 || eventOptionsAmount == 1)
                {
                    firstMenuButton = option.gameObject;
                    UpdateUIWithInputInEventUIManager();
                }
            }

            // A slot whose EventNodeOption has never been given an option is hidden.
            if (optionsButtons[i].GetComponent<EventNodeOption>().myOption == null)
            {
                optionsButtons[i].SetActive(false);
            }
        }


        InputManager.instance.OnControllerChanged += UpdateUIWithInputInEventUIManager;
    }


    /// <summary>
    /// Pairs with the subscription at the end of Init.
    /// </summary>
    private void OnDestroy()
    {
        InputManager.instance.OnControllerChanged -= UpdateUIWithInputInEventUIManager;
    }

    /// <summary>
    /// Repeats Init's slot layout for the chosen option's chained options, showing that option's
    /// after-choice description as the text.
    /// </summary>
    void ShowEventFunctionalityFromChainedOption(EventOption _optionSelected)
    {
        int numberOption;
        int eventOptionsAmount = _optionSelected.chainedOptions.Count;
        string originalEventText = LocalizationManager.GetLocalizedValue(_optionSelected.descriptionAfterChossingSelected, eventText) + "\n";
        string pilotsNames = LocalizationManager.GetLocalizedValue(currEvent.characterAffected.EquippedPilot.currentPilotName, eventText);

        eventText.SetText(LocalizationManager.ParseContent(originalEventText, "$Pilot", pilotsNames));

        for (int i = 0; i < optionsButtons.Count; i++)
        {
            GameObject option = null;
            numberOption = i;
            if (eventOptionsAmount == 2)
                numberOption = i + 1;
            if (i < _optionSelected.chainedOptions.Count)
            {
                option = optionsButtons[numberOption];
                option.SetActive(true);
                option.GetComponent<EventNodeOption>().Init(_optionSelected.chainedOptions[i], this);

                if (i == 1 || eventOptionsAmount == 1)
                {
                    firstMenuButton = option.gameObject;
                    UpdateUIWithInputInEventUIManager();
                }

            }

            if (optionsButtons[i].GetComponent<EventNodeOption>().myOption == null)
            {
                optionsButtons[i].SetActive(false);
            }
        }
    }

    public void ChooseOptionFunctionality(EventOption _optionSelected)
    {
        List<EventOption.effectsAndProbability> finalEffect = new List<EventOption.effectsAndProbability>();

        finalEffect = new List<EventOption.effectsAndProbability>(_optionSelected.GetRewardCommands(this));

        // Rolls 1 to 100 inclusive, then walks the outcomes from the highest percentage down,
        // adding percentages until the sum reaches the roll. Example: outcomes of 70 and 30 with a
        // roll of 85 skip the 70 (85 > 70) and pick the 30 (85 <= 100). If the percentages total
        // less than the roll, no outcome runs and an error is logged.
        int randomNumber = UnityEngine.Random.Range(1, 100 + 1);
        int probability = 0;
        finalEffect.Sort((x, y) => y.percentajeEffect.CompareTo(x.percentajeEffect));


        for (int i = 0; i < finalEffect.Count; i++)
        {
            probability += finalEffect[i].percentajeEffect;


            if (randomNumber <= probability)
            {
                // The outcome's after-choosing text is stored on the option itself, where the
                // chained-option display reads it again.
                _optionSelected.descriptionAfterChossingSelected = finalEffect[i].descriptionTextAfterChoosing;
                if (_optionSelected.characterAffected == null)
                {
                    _optionSelected.characterAffected = currEvent.characterAffected;
                }

                string originalEventText = LocalizationManager.GetLocalizedValue(_optionSelected.descriptionAfterChossingSelected, eventText) + " <br><br>";
                string pilotsNames = LocalizationManager.GetLocalizedValue(_optionSelected.characterAffected.EquippedPilot.currentPilotName, eventText);

                eventText.SetText(LocalizationManager.ParseContent(originalEventText, "$Pilot", pilotsNames));

                eventText.alignment = TextAlignmentOptions.Center;

                // Effects run before ShowText starts, so text they append to eventText is counted
                // in the reveal.
                for (int j = 0; j < finalEffect[i].effectList.Count; j++)
                {
                    finalEffect[i].effectList[j].Execute();
                }
                break; ;
            }
            else
            {
                if (i == finalEffect.Count - 1)
                {
                    Debug.LogError("Las probabilidades de la opción" + _optionSelected + "  están mal");
                }
            }
        }

        SoundManager.Instance.StopLoopedSoundFx(false);

        StartCoroutine(ShowText());

        // Hides every option button before any chained options re-enable their slots.
        for (int i = 0; i < optionsButtons.Count; i++)
        {
            optionsButtons[i].SetActive(false);
        }

        if (_optionSelected.chainedOptions != null && _optionSelected.chainedOptions.Count > 0)
        {
            ShowEventFunctionalityFromChainedOption(_optionSelected);
            return;
        }

        panelWithEventOptions.SetActive(false);
        endEventButton.SetActive(true);

        firstMenuButton = endEventButton;

        UpdateUIWithInputInEventUIManager();

        SoundManager.Instance.StopLoopedSoundFx(false);
    }

    /// <summary>
    /// Appends with no separator, so any spacing must be in _effectString.
    /// </summary>
    public void PrintEventOptionEffect(string _effectString)
    {
        eventText.text += _effectString;
    }

    /// <summary>
    /// Returns to the map. It recreates the run camera before aiming it at the current node and
    /// progresses the upg_pilotEjection and upg_randomAttackRoot challenges by one. It also clears
    /// the queued next event, unlocks the following nodes, counts one completed event, and destroys
    /// this manager.
    /// </summary>
    public void OnFinishEventButton()
    {
        Destroy(currentRunManager.currentRunCamera.gameObject);
        currentRunManager.currentRunCamera = null;
        currentRunManager.InstantiateRunCamera();


        RunManagerEntity myRunManagerEntity = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        myRunManagerEntity.Contracts.ProgressInActiveChallenge("upg_pilotEjection", 1);
        myRunManagerEntity.Contracts.ProgressInActiveChallenge("upg_randomAttackRoot", 1);


        currentRunManager.MyEntity.nextEventInfoForNextEventNode = null;

        currentRunManager.StartStateSelectingNode();

        if(currentRunManager.CurrentNodeBehaviour != null)
            currentRunManager.currentRunCamera.SetAimedPositionWithNode(currentRunManager.CurrentNodeBehaviour);

        currentRunManager.UnlockNextNodes();

        myRunManagerEntity.playerRunStatistics.AddOneCompletedEvent();

        SoundManager.Instance.StopLoopedSoundFx(false);

        Destroy(gameObject);

    }


    public void UpdateUIWithInputInEventUIManager()
    {
        if (!InputManager.instance.IsControllingWithMouse)
        {
            MasterUI.Instance.SetNewUISelectedGO(firstMenuButton);
        }
        else
        {
            MasterUI.Instance.SetNewUISelectedGO(null);
        }
    }

    /// <summary>
    /// Reveals eventText one character every 0.02 seconds while the typing loop sound plays, and
    /// stops the sound once all characters show; 50 characters take about one second.
    /// ForceMeshUpdate makes textInfo count the text just set. characterCount never exceeds the
    /// total, so the modulo leaves it unchanged.
    /// </summary>
    IEnumerator ShowText()
    {
        eventText.ForceMeshUpdate();
        totalVisibleCharacters = eventText.textInfo.characterCount;
        characterCount = 0;
        visibleCount = 0;
        SoundManager.Instance.PlayLoopedSoundFx("InitialDialogTextTyping_sound");
        while (true)
        {

            visibleCount = characterCount % (totalVisibleCharacters + 1);
            eventText.maxVisibleCharacters = visibleCount;

            if (visibleCount >= totalVisibleCharacters)
            {
                SoundManager.Instance.StopLoopedSoundFx(false);
                break;
            }

            characterCount += 1;

            yield return new WaitForSeconds(0.02f);
        }
    }


}
