/*
 * Holds the tutorial state that is saved: the objectives of each act, a queue of pending
 * objectives, the active objective, the IDs already inserted once, and UI arrow anchors keyed by
 * objective ID. The constructor either loads this from save data or builds the default seven acts.
 * Serialize writes it back with IsValid set. Queue and active objective are saved as GUIDs and
 * resolved on load to the same instances held in the act lists. TutorialManager is what reads and
 * changes this state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tutorial
{
    public class TutorialManagerEntity
    {
        #region Variables

        public TutorialObjective activeTutorialObjective;
        /// <summary>
        /// One list of objectives per act, indexed by currentAct. The list itself is readonly, but
        /// its contents are filled in the constructor.
        /// </summary>
        public readonly List<List<TutorialObjective>> tutorialActsList;
        
        /// <summary>
        /// Used as a double-ended queue. Acts are pushed at the back, inserted and retry objectives
        /// at the front, and the front is the one shown.
        /// </summary>
        private readonly LinkedList<TutorialObjective> currentObjectivesInQueue;
        /// <summary>
        /// Objective IDs that were inserted once. It survives EndTutorialAct and saves, so those
        /// insertions never repeat.
        /// </summary>
        private readonly HashSet<string> alreadyInsertedObjectives;
        /// <summary>
        /// Maps an objective ID to the UI element its arrow should point at. It is cleared at every
        /// act end, so anchors must be registered again for each act.
        /// </summary>
        public readonly Dictionary<string, TutorialArrowButtonSelector> arrowRectTransforms;

        public int currentAct;
        public bool isTutorialRun;

        #endregion


        /// <summary>
        /// isTutorialRun is taken from the save even when the data is not valid. The act counter,
        /// acts, queue and inserted IDs come from the save only when IsValid is set.
        /// </summary>
        public TutorialManagerEntity(Backend.SaveGameStruct_Tutorial saveData)
        {
            currentAct = 0;
            isTutorialRun = saveData.IsTutorialRun;

            currentObjectivesInQueue = new LinkedList<TutorialObjective>();
            alreadyInsertedObjectives = new HashSet<string>();
            arrowRectTransforms = new Dictionary<string, TutorialArrowButtonSelector>();

            if (saveData.IsValid)
            {
                currentAct = saveData.CurrentAct;
                
                // The parse result is not checked. activeTutorialObjective is assigned only when
                // some act objective's GUID equals the parsed value.
                System.Guid.TryParse(saveData.GuidActiveObjective, out var guidActiveObjective);
                
                tutorialActsList = new List<List<TutorialObjective>>();
                for (int i = 0; i < saveData.Acts.Length; ++i)
                {
                    var act = saveData.Acts[i];

                    tutorialActsList.Add(new List<TutorialObjective>());

                    for (int j = 0; j < act.Objectives.Length; ++j)
                    {
                        var objective = TutorialObjective.Deserialize(act.Objectives[j]);
                        
                        tutorialActsList[i].Add(objective);
                        
                        if (objective.ObjectiveGuid == guidActiveObjective)
                            activeTutorialObjective = objective;
                    }
                }

                // Order is kept front to back. Entries that don't parse, or whose GUID matches no
                // act objective, are skipped. So are objectives created by NewInstance and pushed
                // at runtime, which are not in any act.
                if (saveData.GuidsObjectivesInQueue != null)
                {
                    for (int i = 0; i < saveData.GuidsObjectivesInQueue.Length; ++i)
                    {
                        if (System.Guid.TryParse(saveData.GuidsObjectivesInQueue[i], out var guid))
                        {
                            var objective = FindByGuid(guid);
                            
                            if (objective != null)
                                currentObjectivesInQueue.AddLast(objective);
                        }
                    }
                }

                if (saveData.AlreadyInsertedObjectives != null)
                {
                    for (int i = 0; i < saveData.AlreadyInsertedObjectives.Length; ++i)
                        alreadyInsertedObjectives.Add(saveData.AlreadyInsertedObjectives[i]);
                }
            }
            else
            {
                // Seven acts, with index 5 left empty. TutorialManager adds mechas when act 5
                // starts, and an empty act ends immediately.
                tutorialActsList = new List<List<TutorialObjective>>
                {
                    new List<TutorialObjective>(),
                    new List<TutorialObjective>(),
                    new List<TutorialObjective>(),
                    new List<TutorialObjective>(),
                    new List<TutorialObjective>(),
                    new List<TutorialObjective>(),
                    new List<TutorialObjective>(),
                };

                tutorialActsList[0].Add(TutorialObjectivePlaceMechas.New());
                tutorialActsList[0].Add(TutorialObjectiveCameraMovement.New());
                tutorialActsList[0].Add(TutorialObjectiveStartToPlay.New());
                tutorialActsList[0].Add(TutorialObjectiveMechaSelection.New());
                tutorialActsList[0].Add(TutorialObjectiveMechaMovement.New());
                tutorialActsList[0].Add(TutorialObjectiveActionPoints.New());
                tutorialActsList[0].Add(TutorialObjectiveSelectAttack.New());
                tutorialActsList[0].Add(TutorialObjectiveKillEnemyInPreview.New());
                tutorialActsList[0].Add(TutorialObjectiveExecuteTurn.New());
                tutorialActsList[0].Add(TutorialObjectiveKillEnemy.New());
                tutorialActsList[0].Add(TutorialObjectiveMechaReselection.New());
                tutorialActsList[0].Add(TutorialObjectiveSelectAttack.New());
                tutorialActsList[0].Add(TutorialObjectiveAbilitySelect.New());
                tutorialActsList[0].Add(TutorialObjectiveJumpAndKillEnemiesInLevel.New());

                tutorialActsList[1].Add(TutorialObjectiveStarMapInfo.New());
                tutorialActsList[1].Add(TutorialObjectiveSelectGarage.New());
                tutorialActsList[1].Add(TutorialObjectiveSelectPlanet.New());
                tutorialActsList[1].Add(TutorialObjectiveEnterPlanet.New());
                
                tutorialActsList[2].Add(TutorialObjectiveLevelObjectives.New());
                tutorialActsList[2].Add(TutorialObjectiveKillAllEnemiesInLevel.New());
                
                tutorialActsList[3].Add(TutorialObjectiveNodesExplanation.New());
               
                tutorialActsList[4].Add(TutorialObjectiveAddMechas.New());

                tutorialActsList[6].Add(TutorialObjectiveAllMechsActions.New());
            }
        }

        /// <summary>
        /// Acts are written in order, with every objective's progress and shown flag.
        /// </summary>
        public Backend.SaveGameStruct_Tutorial Serialize()
        {
            var acts = new Backend.SaveGameStruct_TutorialAct[tutorialActsList.Count];

            for (int i = 0; i < tutorialActsList.Count; ++i)
            {
                var objectives = tutorialActsList[i];

                var savedObjectives = new Backend.SaveGameStruct_TutorialObjective[objectives.Count];

                for (int j = 0; j < objectives.Count; ++j)
                {
                    savedObjectives[j] = objectives[j].Serialize();
                }
                
                acts[i] = new Backend.SaveGameStruct_TutorialAct
                {
                    Objectives = savedObjectives,
                };
            }

            // Queue GUIDs are written front to back, matching the order the constructor rebuilds.
            var guidsObjectivesInQueue = new string[currentObjectivesInQueue.Count];

            int cont = 0;
            foreach (var objective in currentObjectivesInQueue)
            {
                guidsObjectivesInQueue[cont++] = objective.ObjectiveGuid.ToString();
            }
            
            // A HashSet has no defined order, but only membership matters for these IDs.
            var alreadyInserted = new string[alreadyInsertedObjectives.Count];

            cont = 0;
            foreach (var inserted in alreadyInsertedObjectives)
            {
                alreadyInserted[cont++] = inserted;
            }
            
            // IsValid is set so that the next load takes the saved branch of the constructor.
            // GuidActiveObjective is null when no objective is active.
            return new Backend.SaveGameStruct_Tutorial
            {
                IsValid = true,

                IsTutorialRun = isTutorialRun,
                CurrentAct = currentAct,
                Acts = acts,
                GuidActiveObjective = activeTutorialObjective?.ObjectiveGuid.ToString(),
                GuidsObjectivesInQueue = guidsObjectivesInQueue,
                AlreadyInsertedObjectives = alreadyInserted,
            };
        }

        /// <summary>
        /// Leaves currentAct and the inserted IDs unchanged. TutorialManager advances the act
        /// itself.
        /// </summary>
        public void EndTutorialAct()
        {
            activeTutorialObjective = null;
            currentObjectivesInQueue.Clear();
            arrowRectTransforms.Clear();
        }

        public bool HasInsertedObjective(string id)
        {
            return alreadyInsertedObjectives.Contains(id);
        }

        public void RegisterInsertedObjective(string id)
        {
            alreadyInsertedObjectives.Add(id);
        }

        public bool HasObjectiveQueueFirst()
        {
            return currentObjectivesInQueue.First != null;
        }

        public int ObjectiveQueueCount()
        {
            return currentObjectivesInQueue.Count;
        }

        /// <summary>
        /// On an empty queue First is null and this throws, so callers check HasObjectiveQueueFirst
        /// or ObjectiveQueueCount first.
        /// </summary>
        public TutorialObjective ObjectiveQueuePeek()
        {
            return currentObjectivesInQueue.First.Value;
        }

        /// <summary>
        /// Same precondition as ObjectiveQueuePeek: the queue must not be empty.
        /// </summary>
        public TutorialObjective ObjectiveQueuePop()
        {
            var first = currentObjectivesInQueue.First.Value;
            currentObjectivesInQueue.RemoveFirst();
            return first;
        }

        public void ObjectiveQueuePushFront(TutorialObjective objective)
        {
            currentObjectivesInQueue.AddFirst(objective);
        }

        public void ObjectiveQueuePushBack(TutorialObjective objective)
        {
            currentObjectivesInQueue.AddLast(objective);
        }

        /// <summary>
        /// Linear scan over every act in order. It returns the first objective with a matching
        /// GUID, or null if there is none.
        /// </summary>
        private TutorialObjective FindByGuid(System.Guid guid)
        {
            for (int i = 0; i < tutorialActsList.Count; ++i)
            {
                var act = tutorialActsList[i];

                for (int j = 0; j < act.Count; ++j)
                {
                    if (act[j].ObjectiveGuid == guid)
                        return act[j];
                }
            }

            return null;
        }
    }
}
