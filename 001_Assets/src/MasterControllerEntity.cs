/*
 * Holds session state in memory: player statistics created once per instance, the customized mechs
 * of the run, the current run and tutorial entities, and a reward-menu flag.
 */
using System.Collections.Generic;
using Characters;
using Tutorial;

public class MasterControllerEntity
{
    public readonly PlayerStatistics playerStatistics;

    public List<MechaEntity> currentMechasInRunCustomized = new List<MechaEntity>();
    
    public RunManagerEntity currentRunManagerEntity;
    
    public TutorialManagerEntity tutorialManagerEntity;

    public bool isOnUIRewardMenu;
    
    public MasterControllerEntity()
    {
        playerStatistics = new PlayerStatistics();
    }
}
