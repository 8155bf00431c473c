/*
 * Binds one event option button: it shows the option's localized label plus any extra text, which
 * is appended untranslated, and forwards clicks to the event manager.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EventNodeOption : MonoBehaviour
{
    public EventOption myOption;

    [SerializeField]
    TextMeshProUGUI optionText;

    EventUIManager eventUIManager;
    

    public void Init(EventOption _myOption, EventUIManager _eventUIManager)
    {
        myOption = _myOption;

        if (myOption.extraTextInButtonOption != null)
        {
            optionText.SetText(LocalizationManager.GetLocalizedValue(myOption.textInButtonOption, optionText) + myOption.extraTextInButtonOption);
        }
        else
        {
            optionText.SetText(LocalizationManager.GetLocalizedValue(myOption.textInButtonOption, optionText));
        }


        eventUIManager = _eventUIManager;

        // Buttons are initialised again for chained options. Removing the listener before adding
        // it keeps a single OnClick call per click.
        GetComponent<Button>().onClick.RemoveListener(OnClick);
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void OnClick()
    {
        eventUIManager.ChooseOptionFunctionality(myOption);
    }

}
