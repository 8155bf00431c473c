/*
 * Holds the level while nothing is happening: it has no per-frame work and no enter or exit logic
 * of its own. TryChange lets it move to a target whose myID is 1, 2, 3, 5 or 6 and keeps it in
 * place for any other.
 */
using UnityEngine;

public class LevelIdleState : CompoState
{

    LevelManager myLevelManager;

    #region Constructor and basic functions

    public LevelIdleState(int id, LevelManager newLevelManager) : base(id)
    {
        myLevelManager = newLevelManager;
    }

    #endregion

    public override void Execute()
    {

    }

    #region TryChange Method
    public override CompoState TryChange(CompoState newState)
    {
        if (newState.myID == 2 || newState.myID == 3 || newState.myID == 1 || newState.myID == 5 || newState.myID == 6)
        {
            OnExit();
            newState.OnEnter();
            return newState;
        }
        return this;
    }
    #endregion
}
