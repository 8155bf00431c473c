/*
 * Ends a level: OnEnter stops music and player and camera control, queues the end-game panel
 * behind a wait, and records contract and achievement progress from the result. On a loss it also
 * fades the master UI out. TryChange never returns another state, so once entered this state is
 * never left through TryChange.
 */
using System.Collections.Generic;

using UnityEngine;
using Modules;

using Characters.Mechas;
using Characters.Enemies;

public class LevelEndTurnState : CompoState
{
    LevelManager myLevelManager;

    #region Constructor and basic functions

    public LevelEndTurnState(int id, LevelManager newLevelManager) : base(id)
    {
        myLevelManager = newLevelManager;
    }

    public override void OnEnter()
    {
        SoundManager.Instance.StopBackgroundMusic();

        myLevelManager.currentLevelReferences.currentPlayerControl.StartIdleState();
        myLevelManager.currentLevelReferences.currentUIManager.SetEndTurnButton(false);
        myLevelManager.currentLevelReferences.currentCameraBehaviour.StartCameraStateNoControlled();


        List<Command> commandList = new List<Command>();
        commandList.Add(new CommandWait(2));

        commandList.Add(new ShowEndGamePanelCommand(0, myLevelManager));

        // Queued with AddCommandListToExecuteQueueAtStart rather than the plain append used by the
        // intro states.
        myLevelManager.MyEntity.AddCommandListToExecuteQueueAtStart(commandList);

        // The fade-out only happens on a loss; on a win the screen stays visible under the panel.
        if (!myLevelManager.playerHasWon)
        {
            MasterUI.Instance.FadeOut();
        }
            

        // Setting IsMouseOnUI stops world clicks from being treated as clicks on the board while
        // the end panel is showing.
        InputManager.instance.IsMouseOnUI = true;

        // Brings the time scale back to 1 in case a faster speed was set during the enemy turn.
        TemporalSingleton<MasterController>.Instance.SetTimeScale(1);

        ProgressInContractsAndAchievementsContracts();
    }

    /// <summary>
    /// Each win advances several challenges by one step, some only for the matching objective type
    /// (Defend, Flee, DestroyObjective). A loss touches no contract and only tries to unlock the
    /// lost-run achievement.
    /// </summary>
    private void ProgressInContractsAndAchievementsContracts()
    {
        var levelObjective = myLevelManager.currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective;
        var myRunContracts = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts;

        // Direct progress
        if (myLevelManager.playerHasWon)
        {
            if (levelObjective == RunNodeTypeCombat.ObjectiveType.Defend)
                myRunContracts.ProgressInActiveChallenge("upg_health", 1);

            if (levelObjective == RunNodeTypeCombat.ObjectiveType.Flee)
                myRunContracts.ProgressInActiveChallenge("upg_attackCostLessAP", 1);
          
            myRunContracts.ProgressInActiveChallenge("upg_upgradedModule", 1);

            if (levelObjective == RunNodeTypeCombat.ObjectiveType.DestroyObjective)
                myRunContracts.ProgressInActiveChallenge("upg_currencyReward", 1);
          
            myRunContracts.ProgressInActiveChallenge("upg_upgradedModulesRewards", 1);

            // Deadline
            myRunContracts.ProgressDeadlineInActiveChallenge("upg_ShopSales", 1);
            myRunContracts.ProgressDeadlineInActiveChallenge("upg_combatEndRepair", 1);
            myRunContracts.ProgressDeadlineInActiveChallenge("upg_moreCurrency", 1);
            myRunContracts.ProgressInActiveChallenge("upg_initialRandomStunt", 1);
            myRunContracts.ProgressDeadlineInActiveChallenge("upg_movementCostLessAP", 1);


            // A Flee level won with levelStats.attacksDone at zero tries to unlock the no-attack
            // flee achievement.
            if (levelObjective == RunNodeTypeCombat.ObjectiveType.Flee)
            {
                if (myLevelManager.MyEntity.levelStats.attacksDone == 0 && myLevelManager.playerHasWon)
                    Backend.IgnitedSteelAchievements.TryToUnlock("ach_noAttackFlee_ID");
            }
        }
        else
        {
            Backend.IgnitedSteelAchievements.TryToUnlock("ach_firstRunLost_ID");
        }
        
    }
    #endregion

    public override void Execute()
    {

    }
    #region TryChange Method 
    /// <summary>
    /// Ignores every request, so this state stays current once entered.
    /// </summary>
    public override CompoState TryChange(CompoState newState)
    {

        return this;
    }
    #endregion
}
