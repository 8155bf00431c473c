/*
 * Runs the start of each player turn and the cleanup when it ends. OnEnter first shows the
 * turns-remaining panel from the count before this turn, then increments the turn count and
 * advances turn-based contracts. Unless the game has ended, it runs PostEnter as a coroutine on
 * the LevelManager. PostEnter waits for the panel, shows the objective panel only on the first
 * turn, then calls StartPlayerTurn, which enables the end turn button, focuses the camera on the
 * first active mecha, applies tile effects, hands control to the player and starts each mecha's
 * turn one by one. OnExit clears the no-action material from every active mecha.
 */
using System.Collections.Generic;
using System.Collections;
using Modules;


using Characters.Mechas;
using Characters.Enemies;
using UnityEngine;

public class LevelPlayerTurnState : CompoState
{
    LevelManager myLevelManager;

    /// <summary>
    /// Read once in the constructor; some methods reread currentLevelReferences directly instead,
    /// so if the level references are replaced later, the two can differ.
    /// </summary>
    LevelReferences levelRef;

    #region Constructor and basic functions

    public LevelPlayerTurnState(int id, LevelManager newLevelManager) : base(id)
    {
        myLevelManager = newLevelManager;
        levelRef = myLevelManager.currentLevelReferences;
    }

    public override void OnEnter()
    {
        //We turn on the panel of the turns while the player has turns remaining
        PlayPlayerPanelTurnAnim();



        //We certify to update the turn values in the managers and in the UI
        UpdateTurns();


        if (!myLevelManager.DetectIfGameHasEnded())
        {
            myLevelManager.StartCoroutine(PostEnter());
        }
    }

    private void PlayPlayerPanelTurnAnim()
    {
        // Runs before UpdateTurns increments playerExecutedTurns, so the value excludes the turn
        // now starting. With numberOfTurns 5 and 4 turns done, remainingTurn is 1 and the
        // last-turn text appears; with 2 done it reads "3" followed by the localized
        // turns-remaining text. At 0 or less, the panel is not activated.
        int remainingTurn = levelRef.currentTileManager.myEntity.numberOfTurns - levelRef.currentLevelManager.MyEntity.playerExecutedTurns;
        if(remainingTurn > 0)
        {
            if(remainingTurn == 1)
            {
                levelRef.currentUIManager.playerTurnPanel.SetActive(true);
                levelRef.currentUIManager.playerTurnsRemainingText.text = LocalizationManager.GetLocalizedValue("last_turn", levelRef.currentUIManager.playerTurnsRemainingText);
            }
            else
            {
                levelRef.currentUIManager.playerTurnPanel.SetActive(true);
                levelRef.currentUIManager.playerTurnsRemainingText.text = remainingTurn + " " +  LocalizationManager.GetLocalizedValue("turns_remaining", levelRef.currentUIManager.playerTurnsRemainingText);
            }
        }
    }


    private void UpdateTurns()
    {
        LevelReferences levelRefDirect = myLevelManager.currentLevelReferences;
        RunManagerEntity runManager = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

        myLevelManager.MyEntity.playerExecutedTurns += 1;
        levelRefDirect.currentUIManager.RefreshCurrentTurns(myLevelManager.MyEntity.playerExecutedTurns);
        myLevelManager.MyEntity.levelStats.AddOneTurn();
        runManager.Contracts.ProgressDeadlineInActiveChallenge("upg_damage", 1);

        // Deadline
        if (levelRefDirect.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.DestroyObjective && myLevelManager.MyEntity.playerExecutedTurns >= (levelRefDirect.currentTileManager.myEntity.numberOfTurns / 2) + 1)
            runManager.Contracts.ProgressDeadlineInActiveChallenge("upg_currencyReward", 1);

    }

    private IEnumerator PostEnter()
    {
        SoundManager.Instance.PlaySound("TurnChange_sound", false);
        // WaitForSeconds uses scaled time, so the panel delay follows the current time scale.
        yield return new WaitForSeconds(levelRef.currentUIManager.timeToFadeOutTurnPanel);
        levelRef.currentUIManager.playerTurnPanel.SetActive(false);

        // playerExecutedTurns has already been incremented, so 1 means the first turn, which gets
        // the objective panel before control starts.
        if (myLevelManager.MyEntity.playerExecutedTurns == 1)
        {
            myLevelManager.StartCoroutine(InitialObjetivePanelOut());
            
        }
        else
        {
            StartPlayerTurn();
        }
    }

    private IEnumerator InitialObjetivePanelOut()
    {
        levelRef.currentUIManager.initialObjectivePanel.SetActive(true);
        levelRef.currentUIManager.SetObjectiveText(levelRef.currentUIManager.initialObjectivePanelText);
        yield return new WaitForSeconds(myLevelManager.currentLevelReferences.currentUIManager.timeToFadeOutInitialObjectivePanel);
        StartPlayerTurn();
    }

    private void StartPlayerTurn()
    {
        LevelReferences levelRefDirect = myLevelManager.currentLevelReferences;
        List<MechaBehaviour> mechasInLevelDirect = myLevelManager.MyEntity.activeMechasInLevel;

        levelRefDirect.currentUIManager.SetEndTurnButton(true);
        levelRefDirect.currentUIManager.initialObjectivePanel.SetActive(false);
        levelRefDirect.currentCameraBehaviour.StartCameraStatePlayer();
        // Assumes at least one active mecha, since index 0 is read to focus the camera.
        levelRefDirect.currentCameraBehaviour.SetCameraTargetPosition(mechasInLevelDirect[0].MyCharacterEntity.currentCharacterInfo.GetCharacterPositionInVector3());

        ApplyTileEffects();

        StartCharacterControl();

        for (int i = 0; i < mechasInLevelDirect.Count; i++)
        {
            mechasInLevelDirect[i].MyMechaEntity.myPortrait.RefreshAlreadyUseMechaFeedback(false);
        }
        
    }

    private void ApplyTileEffects()
    {
        myLevelManager.InvokeOnPlayerTurnApplyTileEffects();

        //This is so it doesn't remove the effects when its the first turn
        if(myLevelManager.MyEntity.playerExecutedTurns > 1)
        {
            myLevelManager.InvokeOnPlayerTurnReduceTileEffectsTurns();
        }
        
    }

    private void StartCharacterControl()
    {
        myLevelManager.currentLevelReferences.currentPlayerControl.StartSelectingState();

        myLevelManager.StartCoroutine(RemoveHeatDelay());
    }

    private IEnumerator RemoveHeatDelay()
    {
        // Each mecha waits 0.5 s before its turn control starts, so with 3 mechas the last starts
        // 1.5 s after the first wait begins. Count is read on every pass, so changes to the list
        // during a wait change how many are handled.
        for (int i = 0; i < myLevelManager.MyEntity.activeMechasInLevel.Count; i++)
        {
            yield return new WaitForSeconds(0.5f);
            
            myLevelManager.MyEntity.activeMechasInLevel[i].StartCharacterTurnControl();
        }
    }
    #endregion

    public override void Execute()
    {
    }

    #region OnExit
    public override void OnExit()
    {        
        for (int i = 0; i < myLevelManager.MyEntity.activeMechasInLevel.Count; i++)
        {           
            myLevelManager.MyEntity.activeMechasInLevel[i].SetCharacterUseNoActionMaterial(false);
        }
    }
    #endregion

    #region TryChange Method
    public override CompoState TryChange(CompoState newState)
    {

        // Accepts targets with myID 2, 3, 4 or 5, running this OnExit before the new state's
        // OnEnter; any other ID keeps the player turn active.
        if (newState.myID == 2 || newState.myID == 3 || newState.myID == 4 || newState.myID == 5)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }
        return this;
    }
    #endregion
}
