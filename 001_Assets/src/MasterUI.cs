/*
 * Drives the persistent UI canvas. Init sets the static Instance and creates the post-process
 * volume, menu camera, main menu and fade panel. The other methods spawn menus, dialogs, credits
 * and loading screens as children of this canvas. A per-frame check holds the black fade-out when
 * asked until it is resumed, and two helpers wrap the event system's selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

public class MasterUI : MonoBehaviour
{
    public static MasterUI Instance;
    [HideInInspector]
    public GameObject menuCameraObject;
    [HideInInspector]
    public Volume currentPostProcessVolume;
    
    [SerializeField] public EventSystem myEventSystem;
    private Animator fadeInAnimator;
    private bool hasToPauseFade;
    

    public void Init()
    {
        // Instance is overwritten on each call without a check; the fade animator is created last,
        // so FadePause must not be used before Init, because Update would then read an unset
        // animator.
        Instance = this;

        currentPostProcessVolume = Instantiate(RepresentationPool.instance.prefab_PostProcessVolume).GetComponent<Volume>();
        
        TryToInstantiateMenuCamera();
        
        InstantiateMainMenu();
        
        fadeInAnimator = Instantiate(RepresentationPool.instance.prefab_BlackPanelFade, transform).GetComponent<Animator>();
    }
   
    private void Update()
    {
        if (hasToPauseFade)
        {
            // Checked each frame while a pause is requested, so the fade stops on the first frame
            // the fade-out state is current and stays stopped until FadeResume sets speed back to
            // 1.
            if (fadeInAnimator.GetCurrentAnimatorStateInfo(0).IsName("BlackPanelFadeOut"))
            {
                fadeInAnimator.speed = 0f;
            }
        }
    }

    public void InstantiateMainMenu()
    {
        Instantiate(RepresentationPool.instance.prefab_MainMenuBehaviour, transform.position, transform.rotation, transform).GetComponent<MainMenuBehaviour>().Init();
    }

    public void InstantiateEquipmentMenu()
    {
        SoundManager.Instance.PlayLoopedBackgroundMusic("msc_MainMenu");
        // Main menu music starts looping before the equipment menu is created.
        Instantiate(RepresentationPool.instance.prefab_EquipmentSelectionMenuBehaviour, Instance.transform).GetComponent<InitialEquipmentSelectionMenuBehaviour>().Init();
    }

    public void InstantiateMessageSavingGame()
    {
        Instantiate(RepresentationPool.instance.prefab_MessageSaveGame, Instance.transform);
    }
    
    public void InstantiateDialog(DialogBehaviour.DialogType _dialogType)
    {
        var dialogObject = Instantiate(RepresentationPool.instance.prefab_InitialDialog, Instance.transform);

        // A Draw dialog is created but its Init is never called with a type.
        if (_dialogType != DialogBehaviour.DialogType.Draw)
        {
            dialogObject.GetComponent<DialogBehaviour>().Init(_dialogType); 
        }
    }
    
    public void InstantiateCredits(bool _isMainMenuCredits)
    {
        Instantiate(RepresentationPool.instance.prefab_Credits, Instance.transform).GetComponent<CreditsUi>().Init(_isMainMenuCredits);
    }
    

    public void InstantiateTutorialQuestion()
    {
        Instantiate(RepresentationPool.instance.prefab_TutorialQuestion, Instance.transform).GetComponent<TutorialQuestion>().Init();
    }
    
    
    public void BackToMainMenuFromGame()
    {
        // The tutorial is quit only if one exists, and post-processing returns to the default
        // biome profile before the menu is rebuilt.
        TemporalSingleton<MasterController>.Instance.tutorialManager?.QuitTutorial();
        currentPostProcessVolume.profile = RepresentationPool.instance.GetPostPro(RepresentationPool.BiomeType.Default);
        TryToInstantiateMenuCamera();
        InstantiateMainMenu();
        FadeIn();
    }

    public void TryToInstantiateMenuCamera()
    {
        // Unity's null check is also true for a destroyed camera, so a new one is made in that
        // case too; the canvas then renders through it.
        if (menuCameraObject == null)
        {
            menuCameraObject = Instantiate(RepresentationPool.instance.prefab_MenuCamera);
            GetComponent<Canvas>().worldCamera = menuCameraObject.GetComponent<Camera>();
        }
    }

    public void SetNewUISelectedGO(GameObject goToSelect)
    {
        myEventSystem.SetSelectedGameObject(goToSelect);
    }

    public bool CheckIfGoIsSelected(GameObject goTOCompare)
    {
        // Compares by reference with the event system's current selection.
        if (myEventSystem.currentSelectedGameObject == goTOCompare) return true;
        
        return false;
    }

    
    #region Fades

    public void FadeOut()
    {
        fadeInAnimator.Play("BlackPanelFadeOut");
    }
    
    public void FadeIn()
    {
        fadeInAnimator.Play("BlackPanelFadeIn");
    }

    public void FadePause()
    {
        // Only raises the flag; Update stops the animator once the fade-out state is reached.
        hasToPauseFade = true;
    }
    
    public void FadeResume()
    {
        hasToPauseFade = false;
        fadeInAnimator.speed = 1f;
    }
    
    #endregion


    public void InstantiateLoadingScreen(ILoadble loadbleElement, bool hasToFadeIn)
    {
        // The loading screen is parented to this canvas and given the element whose loading it
        // follows.
        Instantiate(RepresentationPool.instance.prefab_LoadingScreen, transform).GetComponent<LoadingScreen>().Init(loadbleElement, hasToFadeIn);
    }
}
