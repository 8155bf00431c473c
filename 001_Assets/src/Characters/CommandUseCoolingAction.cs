/*
 * Lowers a character's heat as a cooling action, with a preview that can be undone. Preview
 * charges the cooling action points, lowers previewed heat and makes a phantom. Execute plays a
 * particle effect, removes real heat and records statistics, and Revert refunds points, restores
 * previewed heat and undoes the phantom. For mechas whose pilot has one specific ID, Preview also
 * builds one heat-removal command per adjacent mecha, which Execute and Revert then reuse, so
 * Execute depends on Preview having run first.
 */
using System.Collections.Generic;
using Characters;
using Characters.Mechas;
using Modules.Commands;
using UnityEngine;
namespace Characters
{
    public class CommandUseCoolingAction : Command
    {
        CharacterBehaviour characterBehaviour;
        int heatRemoved;
        Command phantomCommand;
        int actionPointsToUse;
        /// <summary>
        /// Overwritten by AddHeatPreview's out value in both Preview and Revert; when it is zero,
        /// Revert has nothing to restore.
        /// </summary>
        int previewedHeatRemoved = 0;
        /// <summary>
        /// Built during Preview and empty until then.
        /// </summary>
        List<Command> removeHeatAdjacentTilesCommands;
        Mechas.MechaBehaviour characterAsMechaBehaviour;
        List<Command> currentTurnPreviewedCommands;
        int coolingActionsCounter;

        public CommandUseCoolingAction(float _executeTime, CharacterBehaviour _characterBehaviour) : base(_executeTime)
        {
            characterBehaviour = _characterBehaviour;
            // Refund amount, fixed at construction.
            actionPointsToUse = characterBehaviour.MyCharacterEntity.CoolingActionPointsCost;

            removeHeatAdjacentTilesCommands = new List<Command>();
            characterAsMechaBehaviour = characterBehaviour as Mechas.MechaBehaviour;
        }
        public override void Execute()
        {
            if (characterBehaviour.GetHealthPreview() > 0)
            {
                ParticleSystem fx_cooling = GameObject.Instantiate(RepresentationPool.instance.fx_coolingCharacter, characterBehaviour.transform).GetComponent<ParticleSystem>();
              
                // The execute time grows by the cooling effect's duration, so the command lasts as
                // long as the effect.
                executeTime += fx_cooling.main.duration; 
                SoundManager.Instance.PlaySound("mch_Cooling_sound");
                // The amount is read at execution and also reported to the statistics below.
                heatRemoved = characterBehaviour.MyCharacterEntity.HeatLostWithCoolingAction;
                characterBehaviour.RemoveHeat(heatRemoved);
                NoahBakerExecute();
                characterBehaviour.currentLevelReferences.currentCameraBehaviour.StartCameraStateFollowingGameObject(characterBehaviour.gameObject);

                // Only mechas advance this contract challenge.
                if (characterAsMechaBehaviour != null)
                {
                    TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.ProgressDeadlineInActiveChallenge("upg_upgradedModulesRewards", 1);
                }
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddCoolingDone(heatRemoved);
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneCoolAction();

            }
        }

        public override void Preview()
        {
            characterBehaviour.MyCharacterEntity.CoolingActionRemoveActionPoints();

            previewedHeatRemoved = characterBehaviour.MyCharacterEntity.HeatLostWithCoolingAction;
            // The requested amount is passed negated, and the out value then replaces it with what
            // AddHeatPreview reports.
            characterBehaviour.AddHeatPreview(-previewedHeatRemoved, out previewedHeatRemoved);
            NoahBakerPreview();
            phantomCommand = new CommandInstantiatePhantom(0f, characterBehaviour);
            phantomCommand.Execute();
        }

        public override void Revert()
        {
            characterBehaviour.MyCharacterEntity.AddActionPoints(actionPointsToUse);

            if (phantomCommand != null)
            {
                phantomCommand.Revert();
            }

            if (previewedHeatRemoved != 0)
            {
                // Feeds the stored value back unchanged and is skipped when that value is zero.
                characterBehaviour.AddHeatPreview(previewedHeatRemoved, out previewedHeatRemoved);
            }
            NoahBakerRevert();

        }

        List<Command> GetNoahBakerHeatCommands()
        {
            CharacterBehaviour checkingAdjacentCharacterBehaviour;
            List<Command> outValue = new List<Command>();
            // Only that pilot's mechas cool neighbours. Each adjacent tile holding a mecha gets a
            // command removing that neighbour's own cooling amount, while empty tiles and
            // non-mecha characters are skipped.
            if (characterAsMechaBehaviour != null && characterAsMechaBehaviour.MyMechaEntity.EquippedPilot.ID == "pilot_NoahBaker")
            {
                for (int i = 0; i < characterBehaviour.MyCharacterEntity.currentCharacterInfo.currentTile.myEntity.neighbours.Count; i++)
                {
                    checkingAdjacentCharacterBehaviour = characterBehaviour.MyCharacterEntity.currentCharacterInfo.currentTile.myEntity.neighbours[i].myEntity.CharacterInTile;
                    if (checkingAdjacentCharacterBehaviour != null)
                    {
                        if (checkingAdjacentCharacterBehaviour is Mechas.MechaBehaviour)
                        {
                            int heatPiecesToRemove = checkingAdjacentCharacterBehaviour.MyCharacterEntity.HeatLostWithCoolingAction;
                            outValue.Add(new RemoveHeatToCharacterCommand(0f, checkingAdjacentCharacterBehaviour, heatPiecesToRemove));
                        }
                    }
                }
            }
            return outValue;
        }

        void NoahBakerExecute()
        {
            if (characterAsMechaBehaviour != null && characterAsMechaBehaviour.MyMechaEntity.EquippedPilot.ID == "pilot_NoahBaker")
            {
                // Runs the commands built in Preview without scanning the neighbours again.
                for (int i = 0; i < removeHeatAdjacentTilesCommands.Count; i++)
                {
                    removeHeatAdjacentTilesCommands[i].Execute();
                }
            }
        }
        void NoahBakerPreview()
        {
            if (characterAsMechaBehaviour != null && characterAsMechaBehaviour.MyMechaEntity.EquippedPilot.ID == "pilot_NoahBaker")
            {
                // The pilot info panel is shown only when no cooling action is counted yet for
                // this turn.
                if (GetNumberOfCoolingActionsPreviewed() == 0)
                {
                    characterAsMechaBehaviour.currentLevelReferences.currentUIManager.ActivateBorderPilotInfoPanel();
                }
                // Rebuilt on each preview from the tiles adjacent to the current tile.
                removeHeatAdjacentTilesCommands = GetNoahBakerHeatCommands();
                for (int i = 0; i < removeHeatAdjacentTilesCommands.Count; i++)
                {
                    removeHeatAdjacentTilesCommands[i].Preview();
                }
            }
        }
        void NoahBakerRevert()
        {
            if (characterAsMechaBehaviour != null && characterAsMechaBehaviour.MyMechaEntity.EquippedPilot.ID == "pilot_NoahBaker")
            {

                // Hides the panel again when no cooling action is counted for this turn.
                if (GetNumberOfCoolingActionsPreviewed() == 0)
                {
                    characterAsMechaBehaviour.currentLevelReferences.currentUIManager.DeactivateBorderPilotInfoPanel();
                }
                for (int i = 0; i < removeHeatAdjacentTilesCommands.Count; i++)
                {
                    removeHeatAdjacentTilesCommands[i].Revert();
                }
            }
        }
        public int GetNumberOfCoolingActionsPreviewed()
        {
            // Counts CommandUseCoolingAction entries in a copy of the current turn's commands.
            currentTurnPreviewedCommands = new List<Command>(characterBehaviour.currentLevelReferences.currentPlayerControl.MyPlayerControlManagerEntity.GetActualTurnCommands());
            coolingActionsCounter = 0;
            foreach (Command command in currentTurnPreviewedCommands)
            {
                if (command is CommandUseCoolingAction)
                {
                    coolingActionsCounter++;
                }
            }
            return coolingActionsCounter;
        }
    }
}
