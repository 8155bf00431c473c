/*
 * Last command that LevelManager.StartGame queues after the mechas' spawn commands. It shows each
 * mecha's in-game canvas, switches to the player turn, turns on the objective, contract, controls
 * and boss panels, and fills the UI from the level's active mechas.
 */
using System.Collections.Generic;
using Characters.Mechas;
public class CommandStartGame : Command
{
    LevelManager currentLevelManager;

    /// <summary>
    /// Keeps the list instance it is given; StartGame passes the entity's activeMechasInLevel
    /// itself, not a copy.
    /// </summary>
    List<MechaBehaviour> charactersToShowGameCanvas;

    public CommandStartGame(int _executeTime, LevelManager _currentLevelManager, List<MechaBehaviour> _charactersToShowGameCanvas) : base(_executeTime)
    {
        currentLevelManager = _currentLevelManager;
        charactersToShowGameCanvas = _charactersToShowGameCanvas;
    }

    public override void Execute()
    {
        for (int i = 0; i < charactersToShowGameCanvas.Count; i++)
        {
            charactersToShowGameCanvas[i].ShowInGameCanvas(true);
        }
        this.currentLevelManager.StartPlayerTurnState();

        currentLevelManager.currentLevelReferences.currentUIManager.objectivePanel.SetActive(true);
        currentLevelManager.currentLevelReferences.currentUIManager.contractPerksPanel.SetActive(true);
        currentLevelManager.currentLevelReferences.currentUIManager.controlsAndBiomeEffectsPanel.SetActive(true);
        currentLevelManager.currentLevelReferences.currentUIManager.bossBarsPanel.SetActive(true);


        // Runs after the panels are activated, so the UI is initialized with those panels already
        // on.
        currentLevelManager.currentLevelReferences.currentUIManager.InitializeUI(currentLevelManager.MyEntity.activeMechasInLevel);

    }

    public override void Revert()
    {
    }
}
