/*
 * Plays a scripted two-speaker conversation. Init fills a list of localization keys for the chosen
 * DialogType, then after a one-second pause NextLine shows each line with a typewriter coroutine.
 * The last letter of each key picks the speaker: "A" for the left portrait and "B" for the right.
 * Input polled in Update calls NextLine, which either finishes the line still typing or moves to
 * the next one. When the lines run out, the object shows the logo or fades and destroys itself,
 * depending on the type. currentCorroutine is the shared state that tells NextLine whether typing
 * is in progress.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DialogBehaviour : MonoBehaviour
{
    [SerializeField] private GameObject blackBackground;
    [SerializeField] private Image leftPortrait;
    [SerializeField] private Image rightPortrait;
    [SerializeField] private GameObject IncomingTransmission;
    [SerializeField] private GameObject dialogObject;
    [SerializeField] private GameObject IgnitedSteelLogo;
    [SerializeField] private Sprite assaultPilotSprite;
    [SerializeField] private Sprite pharosSprite;
    [SerializeField] private GameObject nextLineIcon;

    /// <summary>
    /// Init appends to this list without clearing it, so a second Init would add its keys after the
    /// existing ones.
    /// </summary>
    private List<string> dialogsString = new List<string>();

    [SerializeField] private float timeBetweenCharacters;

    /// <summary>
    /// Set in ShowText from the rendered character count of the current line. NextLine uses it to
    /// reveal the whole line at once.
    /// </summary>
    private int totalVisibleCharacters;
    private int characterCount;
    private int visibleCount;

    [SerializeField] private TextMeshProUGUI textDialogObject;
    string currDialogLine;
    /// <summary>
    /// Index of the next key to show in dialogsString.
    /// </summary>
    int counter;
    [HideInInspector] public DialogType currentDialog;

    Animator rightAnim;
    Animator leftAnim;
    /// <summary>
    /// Non-null only while ShowText is still typing; cleared when typing ends or is skipped.
    /// </summary>
    Coroutine currentCorroutine;
    /// <summary>
    /// Becomes true after the initial pause and false in IgnitedSteelLogoEnd, so input cannot
    /// advance lines before the first one appears.
    /// </summary>
    bool canUseInput;

    public enum DialogType
    {
        InitialDialog,
        FirstDeathDialog,
        FinalDialog,
        Draw
    }

    public void Update()
    {
        // Advances on the UI accept input, or on the execute action only while the mouse is the
        // active control.
        if(canUseInput && (InputManager.instance.GetUiAcceptPressed() || (InputManager.instance.ExecuteActions() && InputManager.instance.IsControllingWithMouse)))
        {
            NextLine();
        }
    }

    public void Init(DialogType _dialogType)
    {
        IncomingTransmission.SetActive(false);
        dialogObject.SetActive(true);

        // rightAnim is assigned only here, while leftAnim is assigned only for FinalDialog, so it
        // stays null for the other types.
        rightAnim = rightPortrait.gameObject.GetComponent<Animator>();

        currentDialog = _dialogType;

        // Every type except InitialDialog gets the black background.
        if(currentDialog != DialogType.InitialDialog)
        {
            blackBackground.SetActive(true);
        }

        counter = 0;

        if (currentDialog == DialogType.InitialDialog)
        {
            dialogsString.Add("InDial1B");
            dialogsString.Add("InDial2A");
            dialogsString.Add("InDial3A");
            dialogsString.Add("InDial4B");
            dialogsString.Add("InDial5A");
            dialogsString.Add("InDial6B");
            dialogsString.Add("InDial7B");
            dialogsString.Add("InDial8B");
            dialogsString.Add("InDial9A");
            dialogsString.Add("InDial10B");
            dialogsString.Add("InDial11B");
            dialogsString.Add("InDial12B");
            dialogsString.Add("InDial13B");
            dialogsString.Add("InDial14A");
            dialogsString.Add("InDial15B");
            dialogsString.Add("InDial16B");
        }
        else if (currentDialog == DialogType.FirstDeathDialog)
        {
            dialogsString.Add("FirstDeathDial1B");
            dialogsString.Add("FirstDeathDial2A");
            dialogsString.Add("FirstDeathDial3A");
            dialogsString.Add("FirstDeathDial4A");
            dialogsString.Add("FirstDeathDial5B");
            dialogsString.Add("FirstDeathDial6B");
            dialogsString.Add("FirstDeathDial7A");
            dialogsString.Add("FirstDeathDial8B");
        }
        else if (currentDialog == DialogType.FinalDialog)
        {
            // The final dialog swaps the left portrait to the Pharos sprite and triggers its
            // animation.
            leftPortrait.sprite = pharosSprite;
            leftAnim = leftPortrait.gameObject.GetComponent<Animator>();
            leftAnim.SetTrigger("IsPharos");

            dialogsString.Add("EndDial1A");
            dialogsString.Add("EndDial2A");
            dialogsString.Add("EndDial3A");
            dialogsString.Add("EndDial4B");
            dialogsString.Add("EndDial5A");
            dialogsString.Add("EndDial6A");
            dialogsString.Add("EndDial7B");
            dialogsString.Add("EndDial8A");
        }

        textDialogObject.enableWordWrapping = true;

        // Draw adds no keys, so its first NextLine goes straight to the end branch, which has no
        // case for that type.
        StartCoroutine(InitialPauseCorroutine());
    }

    IEnumerator InitialPauseCorroutine()
    {
        yield return new WaitForSeconds(1f);
        canUseInput = true;
        NextLine();
    }

    public void NextLine()
    {
        // A call made while typing only completes the current line, revealing all characters and
        // stopping the sound; the next call advances.
        if(currentCorroutine != null)
        {
            rightAnim.SetBool("IsTalking", false);
            StopCoroutine(currentCorroutine);
            nextLineIcon.SetActive(true);
            textDialogObject.maxVisibleCharacters = totalVisibleCharacters;
            currentCorroutine = null;

            SoundManager.Instance.StopLoopedSoundFx();
            return;
        }

        if (counter < dialogsString.Count)
        {
            currDialogLine = dialogsString[counter];

            SoundManager.Instance.PlayLoopedSoundFx("InitialDialogTextTyping_sound");

            // A key ending in neither "A" nor "B" still increments counter, but shows no new text.
            if (dialogsString[counter].EndsWith("A"))
            {
                rightAnim.SetBool("IsTalking", false);
                rightPortrait.color = new Color(rightPortrait.color.r, rightPortrait.color.g, rightPortrait.color.b, 0.35f);
                leftPortrait.color = new Color(rightPortrait.color.r, rightPortrait.color.g, rightPortrait.color.b, 1);

                if(currentDialog != DialogType.FinalDialog)
                {
                    // The speaker's name is prefixed in color. Its length is handed to ShowText so
                    // typing starts with the name already visible.
                    textDialogObject.SetText("<#56DFE8>" + LocalizationManager.GetLocalizedValue("PT_GenericName")+": </color>" + LocalizationManager.GetLocalizedValue(currDialogLine, textDialogObject));
                    currentCorroutine = StartCoroutine(ShowText(LocalizationManager.GetLocalizedValue("PT_GenericName")));
                }
                else
                {
                    textDialogObject.SetText("<#56DFE8>" + LocalizationManager.GetLocalizedValue("EN_Boss3_name") + ": </color>" + LocalizationManager.GetLocalizedValue(currDialogLine, textDialogObject));
                    currentCorroutine = StartCoroutine(ShowText(LocalizationManager.GetLocalizedValue("EN_Boss3_name")));
                }
                
            }
            else if (dialogsString[counter].EndsWith("B"))
            {
                rightAnim.SetBool("IsTalking", true);
                leftPortrait.color = new Color(rightPortrait.color.r, rightPortrait.color.g, rightPortrait.color.b, 0.35f);
                rightPortrait.color = new Color(rightPortrait.color.r, rightPortrait.color.g, rightPortrait.color.b, 1);

                textDialogObject.SetText("<#FFA253>" +LocalizationManager.GetLocalizedValue("PT_IgretSoryuName")+": </color>" + LocalizationManager.GetLocalizedValue(currDialogLine, textDialogObject));
                currentCorroutine = StartCoroutine(ShowText(LocalizationManager.GetLocalizedValue("PT_IgretSoryuName")));
            }

            counter++;
        }
        else
        {
            if (currentDialog == DialogType.InitialDialog)
            {
                IgnitedSteelLogo.SetActive(true);
            }
            else if (currentDialog == DialogType.FirstDeathDialog)
            {
                // FadeOut then FadeIn runs the screen transition before the object is destroyed.
                MasterUI.Instance.FadeOut();
                MasterUI.Instance.FadeIn();
                blackBackground.SetActive(false);

                Destroy(gameObject);
            }
            else if (currentDialog == DialogType.FinalDialog)
            {
                MasterUI.Instance.FadeOut();
                MasterUI.Instance.FadeIn();
                blackBackground.SetActive(false);

                // Opens the run-end menu in its win state before this object is destroyed.
                Instantiate(RepresentationPool.instance.prefab_RunEndMenuBehaviourWin, MasterUI.Instance.transform).GetComponent<RunEndMenuBehaviour>().Init(true, null);
                Destroy(gameObject);
            }

        }
    }

    /// <summary>
    /// Hides the transmission notice, plays the portrait sound, then starts the initial dialog.
    /// </summary>
    public void TransmissionIncomingAnimationEvent()
    {
        IncomingTransmission.SetActive(false);
        dialogObject.SetActive(true);
        SoundManager.Instance.PlaySound("InitialDialogPortraitAppear_sound");
        Init(DialogType.InitialDialog);
    }

    public void IgnitedSteelLogoEnd()
    {
        // Ends the initial dialog: fades the screen, opens the tutorial question, blocks input and
        // destroys this object.
        MasterUI.Instance.FadeOut();
        MasterUI.Instance.FadeIn();

        MasterUI.Instance.InstantiateTutorialQuestion();

        canUseInput = false;

        Destroy(gameObject);
    }


    private IEnumerator ShowText(string _nameTalker)
    {
        nextLineIcon.SetActive(false);

        // Forces a mesh rebuild so that textInfo.characterCount reflects the text just set,
        // excluding rich-text tags.
        textDialogObject.ForceMeshUpdate();

        totalVisibleCharacters = textDialogObject.textInfo.characterCount;

        // Counting starts at the name's length, so the name is shown at once. For example, a
        // 5-letter name in a 40-character line reveals 5, then 6, and so on up to 40.
        characterCount = _nameTalker.Length;
        visibleCount = 0;

        while (true)
        {
            // The modulo by total plus one keeps the count within 0 to total. Counts up to the
            // total pass through unchanged.
            visibleCount = characterCount % (totalVisibleCharacters + 1);

            textDialogObject.maxVisibleCharacters = visibleCount;

            // Once every character is visible, the next-line icon appears and the loop exits.
            if (visibleCount >= totalVisibleCharacters)
            {
                nextLineIcon.SetActive(true);
                break;
            }
            characterCount++;

            yield return new WaitForSeconds(timeBetweenCharacters);
        }

        rightAnim.SetBool("IsTalking", false);

        SoundManager.Instance.StopLoopedSoundFx();

        // Clearing this lets the next NextLine call advance instead of trying to skip.
        currentCorroutine = null;
    }
}
