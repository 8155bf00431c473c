/*
 * Starts the enemy side of a turn: OnEnter applies enemy-turn tile effects at once, then queues
 * the enemy controller's StartEnemyTurn on the level entity's execute queue. OnExit puts the time
 * scale back to 1 and hides the speed buttons, and TryChange allows only targets with myID 1 or 3.
 */
using UnityEngine;
using Modules;

using Characters.Mechas;
using Characters.Enemies;

public class LevelEnemyTurnState : CompoState
{
    LevelManager myLevelManager;

    #region Constructor and basic functions

    public LevelEnemyTurnState(int id, LevelManager newLevelManager) : base(id)
    {
        myLevelManager = newLevelManager;
    }

    public override void OnEnter()
    {
        myLevelManager.InvokeOnEnemyTurnApplyTileEffects();


        // Wrapping StartEnemyTurn in a CommandDelegate makes it run when the queue reaches it,
        // after any commands already waiting, not during OnEnter.
        myLevelManager.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandDelegate(0, myLevelManager.currentLevelReferences.currentEnemyControl.StartEnemyTurn));
    }
    #endregion

    public override void Execute()
    {

    }
    #region OnExit
    public override void OnExit()
    {

        // The speed buttons can change the time scale during the enemy turn, so it is reset to 1
        // before they are hidden.
        TemporalSingleton<MasterController>.Instance.SetTimeScale(1);

        myLevelManager.currentLevelReferences.currentUIManager.speedButtonsSettings.SetActive(false);
    }
    #endregion

    #region TryChange Method
    public override CompoState TryChange(CompoState newState)
    {
        if (newState.myID == 1 || newState.myID == 3)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }
        return this;
    }
    #endregion
}
