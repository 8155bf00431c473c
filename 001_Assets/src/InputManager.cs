/*
 * Wraps Rewired input for player 0 behind named query methods and tracks whether the player uses
 * mouse and keyboard or a gamepad. Init registers the singleton, gives existing joysticks to
 * players and subscribes to Rewired's connect, disconnect and last-active-controller events. Those
 * handlers flip IsControllingWithMouse and cursor visibility through the two ChangeTo methods,
 * which raise OnControllerChanged. Most gameplay queries read MasterController's pause flag on
 * every call and return false or 0 while paused, while Pause, the cheats query and the UI queries
 * keep reading Rewired. MasterController's pause setter also writes IsMouseOnUI here.
 */
using Backend;
using Rewired;
using Rewired.Data.Mapping;
using UnityEngine;

public class InputManager : MonoBehaviour
{
    /// <summary>
    /// Signature for OnControllerChanged listeners; it passes no arguments, so listeners read
    /// IsControllingWithMouse to learn the new mode.
    /// </summary>
    public delegate void ControllerDelegate();

    /// <summary>
    /// Set by the first Init call only; a later instance logs a duplicate message but still
    /// subscribes to all Rewired events.
    /// </summary>
    public static InputManager instance;
    
    #region Actions

    /// <summary>
    /// Each string must match an action name in the Rewired input configuration exactly, because
    /// GetButton and GetAxis look actions up by this name.
    /// </summary>
    private static readonly string ACTION_DEBUG_ACTIVATECHEATSMENU = "ActivateCheatsMenu";
    
    private static readonly string ACTION_UI_UIMOVEVERTICALAXIS = "UIMoveVerticalAxis";
    private static readonly string ACTION_UI_UIMOVEHORIZONTALAXIS = "UIMoveHorizontalAxis";
    private static readonly string ACTION_UI_ACCEPT = "UIAccept";
    private static readonly string ACTION_UI_BACK = "UIBack";
    private static readonly string ACTION_UI_OPENGARAGE = "UIOpenGarage";
    private static readonly string ACTION_UI_NEXTNODEAXIS = "NextNodeAxis";

    private static readonly string ACTION_SELECTCHARACTER = "SelectCharacter";
    private static readonly string ACTION_UNSELECTCHARACTER = "UnselectCharacter";
    private static readonly string ACTION_SELECTFIRSTACTION = "SelectFirstAction";
    private static readonly string ACTION_SELECTSECONDACTION = "SelectSecondAction";
    private static readonly string ACTION_SELECTTHIRDACTION = "SelectThirdAction";
    private static readonly string ACTION_ATTACKMODE = "AttackMode";
    private static readonly string ACTION_DELETEACTION = "DeleteAction";
    private static readonly string ACTION_DELETEALLACTIONS = "DeleteAllActions";
    private static readonly string ACTION_EXECUTEACTIONS = "ExecuteActions";
    private static readonly string ACTION_ENDTURN = "EndTurn";
    
    private static readonly string ACTION_NEXTACTIONBUTTON = "NextActionButton";
    private static readonly string ACTION_PREVIOUSACTIONBUTTON = "PreviousActionButton";
    private static readonly string ACTION_NEXTWEAPON = "NextWeapon";
    private static readonly string ACTION_PREVIOUSWEAPON = "PreviousWeapon";
    private static readonly string ACTION_NEXTMECHA = "NextMecha";
    private static readonly string ACTION_PREVIOUSMECHA = "PreviousMecha";

    private static readonly string ACTION_PAUSE = "Pause";

    private static readonly string ACTION_UI_MOVECURSORVERTICALAXIS = "MoveCursorVerticalAxis";
    private static readonly string ACTION_UI_MOVECURSORHORIZONTALAXIS = "MoveCursorHorizontalAxis";
    private static readonly string ACTION_UI_MOVECURSORUPBUTTON = "MoveCursorUpButton";
    private static readonly string ACTION_UI_MOVECURSORLEFTBUTTON = "MoveCursorLeftButton";
    private static readonly string ACTION_UI_MOVECURSORDOWNBUTTON = "MoveCursorDownButton";
    private static readonly string ACTION_UI_MOVECURSORRIGHTBUTTON = "MoveCursorRightButton";
    private static readonly string ACTION_UI_MOVECAMERAVERTICALAXIS = "MoveCameraVerticalAxis";
    private static readonly string ACTION_UI_MOVECAMERAHORIZONTALAXIS = "MoveCameraHorizontalAxis";
    private static readonly string ACTION_ROTATECAMERALEFT = "RotateCameraLeft";
    private static readonly string ACTION_ROTATECAMERARIGHT = "RotateCameraRight";
    private static readonly string ACTION_ZOOMIN = "ZoomIn";
    private static readonly string ACTION_ZOOMOUT = "ZoomOut";
    private static readonly string ACTION_SPEEDUP = "SpeedUp";
    private static readonly string ACTION_SPEEDDOWN = "SpeedDown";

    #endregion

    #region Rotations _Movements

    public float cameraVelocity;
    public float pointerVelocity; 
    public float centerPointerWhenInputBelow;
    public float timeToCenterPointer;
    public float centerPointerVelocity;
    
    #endregion

    /// <summary>
    /// Reads the MasterController singleton on every access, so that singleton must exist whenever
    /// a pause-gated query runs.
    /// </summary>
    private bool IsGamePaused => TemporalSingleton<MasterController>.Instance.IsGamePaused;
    
    /// <summary>
    /// While true, the character and action selection queries return false; MasterController's
    /// pause setter copies the pause flag into it, so unpausing also clears it.
    /// </summary>
    public bool IsMouseOnUI;
    /// <summary>
    /// True for mouse and keyboard, false for gamepad; it starts true, Init resets it to true, and
    /// AnyKey picks its input source from it.
    /// </summary>
    public bool IsControllingWithMouse = true;
    
    public event ControllerDelegate OnControllerChanged;
    /// <summary>
    /// Wired to OnInputChange in Init and registered with Rewired as the last-active-controller
    /// callback.
    /// </summary>
    public Rewired.ActiveControllerChangedDelegate InputChangeCheck;
    /// <summary>
    /// Last controller that caused a mode switch; it stays null until a keyboard or mouse becomes
    /// active and is not replaced by a controller of the same kind.
    /// </summary>
    Controller Mycontroller;
    
    public void Init()
    {
        IsControllingWithMouse = true;
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Debug.Log("InputManager duplicado");
        }
        
        // Joysticks already connected at start are assigned here, before the connect event is
        // subscribed, so they never pass through OnControllerConnected.
        foreach (Joystick j in ReInput.controllers.Joysticks) {
            AssignJoystickToNextOpenPlayer(j);
        }
        ReInput.ControllerConnectedEvent += OnControllerConnected;
        ReInput.ControllerDisconnectedEvent += OnControllerDisconnected;
        ReInput.ControllerPreDisconnectEvent += OnControllerPreDisconnect;
        InputChangeCheck += OnInputChange;
        ReInput.controllers.AddLastActiveControllerChangedDelegate(InputChangeCheck);


    }

    public void OnInputChange(Rewired.Controller _newController)
    {
        if (_newController != null)
        {
            // Example: with Mycontroller null, a gamepad becoming active gives wasPc false and
            // isPc false, so neither branch runs and the mode stays as Init or the joystick
            // assignment left it; a keyboard then gives false and true and switches to mouse mode.
            bool _wasPcController = Mycontroller != null ? Mycontroller.type == ControllerType.Keyboard || Mycontroller.type == ControllerType.Mouse : false;
            bool _isPcController = _newController.type == ControllerType.Keyboard || _newController.type == ControllerType.Mouse;
            
            // Only a move between the keyboard-and-mouse group and other controllers switches
            // mode; keyboard to mouse, or one gamepad to another, leaves the mode and Mycontroller
            // unchanged.
            if (!_wasPcController && _isPcController)
            {
                ChangeToControllingWithMouse();
                Mycontroller = _newController;
            }
            else if (_wasPcController && !_isPcController)
            {
                ChangeToControllingWithConsole();
                Mycontroller = _newController;
            }
        }
        
    }

    /// <summary>
    /// Removes the three status handlers added in Init so Rewired stops calling into this component
    /// once it is destroyed.
    /// </summary>
    private void OnDestroy() {
        ReInput.ControllerConnectedEvent -= OnControllerConnected;
        ReInput.ControllerDisconnectedEvent -= OnControllerDisconnected;
        ReInput.ControllerPreDisconnectEvent -= OnControllerPreDisconnect;
    }
    
    private void AssignJoystickToNextOpenPlayer(Joystick j) {
        // Assign a Joystick to the first Player that doesn't have one

        foreach (var player in ReInput.players.Players) {
            // The switch to gamepad mode runs for each visited player before the joystick count
            // check, so any call with at least one player enters gamepad mode and raises
            // OnControllerChanged, even when no player takes the joystick.
            ChangeToControllingWithConsole();
            if (player.controllers.joystickCount > 0) continue;
            // The true argument removes the joystick from any other player that holds it, so one
            // joystick belongs to one player.
            player.controllers.AddController(j, true);
            break; 
        }
    }
    
    void OnControllerConnected(ControllerStatusChangedEventArgs args) {
        // Keyboards and mice are ignored; a new joystick is assigned the same way as those present
        // at Init, which also switches to gamepad mode.
        if (args.controllerType != ControllerType.Joystick) return;
        Joystick j = ReInput.controllers.GetJoystick(args.controllerId);
        if (j == null) return;
        AssignJoystickToNextOpenPlayer(j);
        Debug.Log(j.name);
    }
   
    
    void OnControllerDisconnected(ControllerStatusChangedEventArgs args) {
        Debug.Log("A controller was disconnected! Name = " + args.name + " Id = " + args.controllerId + " Type = " + args.controllerType);
        // Any disconnect returns to mouse mode, whichever controller it was.
        ChangeToControllingWithMouse();
    }
    
    void OnControllerPreDisconnect(ControllerStatusChangedEventArgs args) {
        Debug.Log("A controller is being disconnected! Name = " + args.name + " Id = " + args.controllerId + " Type = " + args.controllerType);
    }

    /// <summary>
    /// Every query below reads player 0, so joysticks assigned to other players affect none of
    /// them.
    /// </summary>
    private Player GetPlayer(int index) => ReInput.players.GetPlayer(index);

    private void ChangeToControllingWithMouse()
    {
        IsControllingWithMouse = true;
        Cursor.visible = true;
        OnControllerChanged?.Invoke();
    }

    private void ChangeToControllingWithConsole()
    {
        IsControllingWithMouse = false;
        Cursor.visible = false;
        OnControllerChanged?.Invoke();
    }
    
    #region Methods to return

    public bool ActivateCheatsMenu()
    {
       // Not pause gated, so the cheats menu action still reports presses while paused.
       return GetPlayer(0).GetButtonDown(ACTION_DEBUG_ACTIVATECHEATSMENU);
    }
    
    
    #region UI

    public float GetUIVerticalAxis()
    {
        return GetPlayer(0).GetAxis(ACTION_UI_UIMOVEVERTICALAXIS);
    }
    
    public float GetUIHorizontalAxis()
    {
        return GetPlayer(0).GetAxis(ACTION_UI_UIMOVEHORIZONTALAXIS);
    }

    public bool GetUiAcceptPressed()
    {
        return GetPlayer(0).GetButtonDown(ACTION_UI_ACCEPT);
    }
    
    public bool GetUiDeploy()
    {
        // Rewired reports a timed press down once, on the frame the button has been held for the
        // given seconds: 1 second here against 0.5 in ExecuteActionsHold, and unlike that method
        // this one is not pause gated.
        return GetPlayer(0).GetButtonTimedPressDown(ACTION_EXECUTEACTIONS, 1f);
    }
    
    public bool GetUiDeployDown()
    {
        // Reads the same action as ExecuteActions, but without the pause check.
        return GetPlayer(0).GetButtonDown(ACTION_EXECUTEACTIONS);
    } 
    
    public bool GetUiDeployUp()
    {
        return GetPlayer(0).GetButtonUp(ACTION_EXECUTEACTIONS);
    }
    
    public bool GetUiLorePanel()
    {
        // Reads the same action as GetUiOpenGaragePressed, so both report the same press.
        return GetPlayer(0).GetButtonDown(ACTION_UI_OPENGARAGE);
    }

    public bool GetUiBackPressed()
    {
        return GetPlayer(0).GetButtonDown(ACTION_UI_BACK);
    } 
    
    public bool GetUiOpenGaragePressed()
    {
        return GetPlayer(0).GetButtonDown(ACTION_UI_OPENGARAGE);
    } 
    
    public float NextNodeAxis()
    {
        return GetPlayer(0).GetAxis(ACTION_UI_NEXTNODEAXIS);
    }

    #endregion

    #region Controlls

    public bool SelectCharacter()
    {
        // Unlike the other gameplay queries, the selection group also returns false while
        // IsMouseOnUI is set.
        if (IsMouseOnUI || IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_SELECTCHARACTER);
    }
    
    public bool SelectFirstAction()
    {
        if (IsMouseOnUI || IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_SELECTFIRSTACTION);
    }
    
    public bool SelectSecondAction()
    {
        if (IsMouseOnUI || IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_SELECTSECONDACTION);
    }
    
    public bool SelectThirdAction()
    {
        if (IsMouseOnUI || IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_SELECTTHIRDACTION);
    }
    
    public bool UnselectCharacter()
    {
        if (IsMouseOnUI || IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_UNSELECTCHARACTER);
    }

    public bool AttackMode()
    {
        // From here on only pause blocks a query; IsMouseOnUI is not checked.
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_ATTACKMODE);
    }

    public bool DeleteAction()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_DELETEACTION);
    }
    
    public bool DeleteAllActions()
    {
        if (IsGamePaused) return false;
        // Fires once after the button has been held 1 second, not on the first press.
        return GetPlayer(0).GetButtonTimedPressDown(ACTION_DELETEALLACTIONS, 1f);
    }

    public bool ExecuteActions()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_EXECUTEACTIONS);
    }
    
    public bool ExecuteActionsUp()
    {
        if (IsGamePaused) return false;
        // Release of the execute action; with ExecuteActions and ExecuteActionsHold, a press, a
        // hold past 0.5 seconds and a release can each be detected separately.
        return GetPlayer(0).GetButtonUp(ACTION_EXECUTEACTIONS);
    }
    
    public bool ExecuteActionsHold()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonTimedPressDown(ACTION_EXECUTEACTIONS, 0.5f);
    }
    
    public bool EndTurn()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_ENDTURN);
    } 
    
    public bool NextActionButton()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_NEXTACTIONBUTTON);
    }
    
    public bool PreviousActionButton()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_PREVIOUSACTIONBUTTON);
    }
    
    public bool NextWeapon()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_NEXTWEAPON);
    }

    public bool PreviousWeapon()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_PREVIOUSWEAPON);
    }
    
    public bool NextMecha()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_NEXTMECHA);
    }

    public bool PreviousMecha()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_PREVIOUSMECHA);
    }
    
    /// <summary>
    /// Not pause gated, so it still reports presses while the game is paused.
    /// </summary>
    public bool Pause() => GetPlayer(0).GetButtonDown(ACTION_PAUSE);

    public float MoveCursorVerticalAxis()
    {
        // Axes return 0, their neutral value, while paused.
        if (IsGamePaused) return 0;
        return GetPlayer(0).GetAxis(ACTION_UI_MOVECURSORVERTICALAXIS);
    }
    
    public float MoveCursorHorizontalAxis()
    {
        if (IsGamePaused) return 0;
        return GetPlayer(0).GetAxis(ACTION_UI_MOVECURSORHORIZONTALAXIS);
    }
    
    public bool MoveCursorUpButton()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_UI_MOVECURSORUPBUTTON);
    }
    
    public bool MoveCursorLeftButton()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_UI_MOVECURSORLEFTBUTTON);
    }
    
    public bool MoveCursorDownButton()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_UI_MOVECURSORDOWNBUTTON);
    }
    
    public bool MoveCursorRightButton()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_UI_MOVECURSORRIGHTBUTTON);
    }
    
    public float MoveCameraVerticalAxis()
    {
        if (IsGamePaused) return 0;
        return GetPlayer(0).GetAxis(ACTION_UI_MOVECAMERAVERTICALAXIS);
    }
    
    public float MoveCameraHorizontalAxis()
    {
        if (IsGamePaused) return 0;
        return GetPlayer(0).GetAxis(ACTION_UI_MOVECAMERAHORIZONTALAXIS);
    }
    
    public bool RotateCameraLeft()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_ROTATECAMERALEFT);
    }
    
    public bool RotateCameraRight()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_ROTATECAMERARIGHT);
    }
    
    public bool ZoomIn()
    {
        if (IsGamePaused) return false;
        // GetButton is true on every frame the button is held, so zoom runs continuously, while
        // the other buttons use GetButtonDown and report one frame per press.
        return GetPlayer(0).GetButton(ACTION_ZOOMIN);
    }
    
    public bool ZoomOut()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButton(ACTION_ZOOMOUT);
    }
    
    public bool SpeedUp()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_SPEEDUP);
    }


    public bool SpeedDown()
    {
        if (IsGamePaused) return false;
        return GetPlayer(0).GetButtonDown(ACTION_SPEEDDOWN);
    }
    
    public bool AnyKey()
    {
        if (IsGamePaused) return false;
        // In mouse mode Unity's Input.anyKey is true while any key or mouse button is held; in
        // gamepad mode Rewired's GetAnyButtonDown is true only on the frame a button goes down.
        if (IsControllingWithMouse) return Input.anyKey;
        return GetPlayer(0).GetAnyButtonDown();
    }
    
    #endregion
    
    #region Vibration
    
    public void ControllerVibration(float duration)
    {
        // Returns without vibrating when the player's options turn controller vibration off.
        if (!IgnitedSteelOptions.HasControllerVibration()) return;
        Player player = GetPlayer(0);
        // Drives motor index 0 at full strength 1 for the given number of seconds.
        player.SetVibration(0, 1f, duration);
    }
    
    #endregion
    
    #endregion
}
