/*
 * Drives the tutorial on screen from the state held in TutorialManagerEntity. Starting an act
 * pushes that act's objectives onto the entity's queue. The front objective becomes active and is
 * shown in a panel, with an optional arrow. Game code reports progress by objective ID, and a
 * finished objective is popped so the next one activates. When the queue is empty the act ends and
 * the act counter advances. Init must run before any other method, since all of them read
 * MyEntity.
 */
using System.Collections.Generic;
using Characters;
using Characters.Mechas;
using UnityEngine;

namespace Tutorial
{
    public class TutorialManager : MonoBehaviour
    {
        #region Public Variables

        public TutorialManagerEntity MyEntity;

        #endregion

        #region Variables

        private TutorialPanelUI tutorialPanelUI;
        [HideInInspector]
        public GameObject tutorialArrow;

        /// <summary>
        /// True only between TryStartNewTutorialAct and the next EndTutorialAct on this instance.
        /// It is not saved, so a replacement manager starts with it false and will not advance the
        /// act counter on its first EndTutorialAct.
        /// </summary>
        private bool isTutorialActActive;
        
        #endregion

        /// <summary>
        /// The argument overrides the saved isTutorialRun flag. When the tutorial is off, any
        /// restored active objective is dropped.
        /// </summary>
        public void Init(TutorialManagerEntity newEntity, bool _isTutorialAct)
        {
            MyEntity = newEntity;
            MyEntity.isTutorialRun = _isTutorialAct;
            
            if (!MyEntity.isTutorialRun)
                MyEntity.activeTutorialObjective = null;
        }
        
        /// <summary>
        /// Calls whose ID differs from the active objective's are ignored. Events for objectives
        /// that aren't showing therefore never count toward them.
        /// </summary>
        public void ProgressInActiveTutorialObjective(string tutorialChallengeIdToProgressOn, int quantity = 1)
        {
            if (MyEntity.activeTutorialObjective != null && 
                MyEntity.activeTutorialObjective.ID == tutorialChallengeIdToProgressOn)
            {
                MyEntity.activeTutorialObjective.ProgressInObjective(quantity);
                CheckActiveTutorialObjectiveState();
            }
        }
        
        public void SetProgressInActiveTutorialObjective(string tutorialChallengeIdToProgressOn, int newProgress = 1)
        {
            if (MyEntity.activeTutorialObjective != null && 
                MyEntity.activeTutorialObjective.ID == tutorialChallengeIdToProgressOn)
            {
                MyEntity.activeTutorialObjective.SetObjectiveProgress(newProgress);
                CheckActiveTutorialObjectiveState();
            }
        }
        
        
        /// <summary>
        /// The panel is refreshed first so it shows the new progress. The pop assumes the active
        /// objective is the queue front, which is how ActivateNextTutorialObjective and
        /// InsertAndStartTutorialObjective arrange it. If the queue is already empty, an ended
        /// objective simply stays active.
        /// </summary>
        private void CheckActiveTutorialObjectiveState()
        {
            if (MyEntity.activeTutorialObjective != null)
            {
                tutorialPanelUI.Refresh();
                if (MyEntity.activeTutorialObjective.HasEnded() && MyEntity.ObjectiveQueueCount() > 0)
                {
                    MyEntity.ObjectiveQueuePop();
                    ActivateNextTutorialObjective();
                }
            }
        }

        /// <summary>
        /// An empty queue ends the act. Otherwise the front is only peeked, not removed; it is
        /// popped later when it ends.
        /// </summary>
        private void ActivateNextTutorialObjective()
        {
            if (!MyEntity.HasObjectiveQueueFirst())
            {
                EndTutorialAct();
            }
            else
            {
                ActivateTutorialObjective(MyEntity.ObjectiveQueuePeek());
            }
        }

        /// <summary>
        /// Any previous arrow is destroyed first. The panel is created only if missing and is
        /// re-initialised with the new objective. A registered UI anchor for the ID wins over a
        /// world position. If neither exists, no arrow is shown.
        /// </summary>
        public void ActivateTutorialObjective(TutorialObjective tutorialObjectiveToActivate)
        {
            MyEntity.activeTutorialObjective = tutorialObjectiveToActivate;
            MyEntity.activeTutorialObjective.hasBeenShown = true;
            if (tutorialArrow != null)
                Destroy(tutorialArrow);

            if (tutorialPanelUI == null)
                tutorialPanelUI = Instantiate(RepresentationPool.instance.
                    Prefab_TutorialPanelUI, MasterUI.Instance.transform).GetComponent<TutorialPanelUI>();

            tutorialPanelUI.Init(this, MyEntity.activeTutorialObjective);

            // The arrow is reparented under the registered button so it follows that UI element.
            if (MyEntity.arrowRectTransforms.ContainsKey(MyEntity.activeTutorialObjective.ID))
            {
                tutorialArrow = Instantiate(RepresentationPool.instance.
                    Prefab_TutorialArrow, MasterUI.Instance.transform);
                tutorialArrow.transform.SetParent(MyEntity.arrowRectTransforms[MyEntity.activeTutorialObjective.ID].rectTransform);
                tutorialArrow.GetComponentInChildren<TutorialArrowBehaviour>().InitUI(MyEntity.arrowRectTransforms[MyEntity.activeTutorialObjective.ID].rectTransform,
                    MyEntity.arrowRectTransforms[MyEntity.activeTutorialObjective.ID].arrowDirection, tutorialPanelUI);
            }else
            {
                if(MyEntity.activeTutorialObjective.ArrowInWorldPosition.HasValue)
                {
                    tutorialArrow = Instantiate(RepresentationPool.instance.
                        Prefab_TutorialArrow, MasterUI.Instance.transform);
                    // As the first sibling under the UI root it is drawn before, so beneath, the
                    // other UI children.
                    tutorialArrow.transform.SetAsFirstSibling();
                    tutorialArrow.GetComponentInChildren<TutorialArrowBehaviour>().InitInWorld(MyEntity.activeTutorialObjective.ArrowInWorldPosition.Value);
                }
            }
        }

        /// <summary>
        /// Runs at most once per objective ID, because the inserted set is saved and never cleared.
        /// Pushing to the front keeps the previously active objective right behind it. When the
        /// inserted one ends it is popped, and the old objective becomes active again.
        /// </summary>
        public void InsertAndStartTutorialObjective(TutorialObjective _tutorialObjectiveToInsert)
        {
            if (!MyEntity.HasInsertedObjective(_tutorialObjectiveToInsert.ID))
            {
                MyEntity.ObjectiveQueuePushFront(_tutorialObjectiveToInsert);
                ActivateTutorialObjective(MyEntity.ObjectiveQueuePeek());
                MyEntity.RegisterInsertedObjective(_tutorialObjectiveToInsert.ID);
            }
        }

        /// <summary>
        /// The objective becomes the queue front without changing which objective is active or what
        /// the panel shows.
        /// </summary>
        public void InsertObjectiveAtFirstPosition(TutorialObjective _tutorialObjectiveToInsert)
        {
            if (!MyEntity.HasInsertedObjective(_tutorialObjectiveToInsert.ID))
            {
                MyEntity.ObjectiveQueuePushFront(_tutorialObjectiveToInsert);
                MyEntity.RegisterInsertedObjective(_tutorialObjectiveToInsert.ID);
            }
        }

        /// <summary>
        /// Nothing happens unless the named objective is the active one. The IDs are built as new
        /// instances with zero progress. They are not recorded as inserted, so the same failure can
        /// add them again.
        /// </summary>
        public void TryChangeObjectiveWhenPlayerFails( string _currentObjectiveIdToCheck, List<string> onFailObjectiveResetObjectiveIDs)
        {
            if (MyEntity.activeTutorialObjective != null && MyEntity.activeTutorialObjective.ID == _currentObjectiveIdToCheck)
            {
                // Reverses the caller's list in place so that pushing each ID to the front keeps
                // the original order. [A,B,C] becomes [C,B,A], and pushing C, then B, then A
                // leaves A,B,C at the head.
                onFailObjectiveResetObjectiveIDs.Reverse();
                for (int i = 0; i < onFailObjectiveResetObjectiveIDs.Count; ++i)
                {
                    var newObjective = TutorialObjective.NewInstance(onFailObjectiveResetObjectiveIDs[i]);
                    MyEntity.ObjectiveQueuePushFront(newObjective);
                }
                ActivateTutorialObjective(MyEntity.ObjectiveQueuePeek());
            }
        }

        /// <summary>
        /// Does nothing unless the tutorial is on and currentAct indexes an existing act.
        /// </summary>
        public void TryStartNewTutorialAct()
        {
            if (MyEntity.isTutorialRun && MyEntity.currentAct <= MyEntity.tutorialActsList.Count - 1)
            {
                // Leftover queue entries end the current act first. That can advance currentAct,
                // which is why the range is checked again below.
                if (MyEntity.HasObjectiveQueueFirst())
                    EndTutorialAct();

                if (MyEntity.currentAct > MyEntity.tutorialActsList.Count - 1)
                    return;

                // In the default act list built by TutorialManagerEntity, act 5 has no objectives.
                // Starting it adds the mechas, then finds an empty queue, ends the act at once,
                // and moves on to act 6.
                if (MyEntity.currentAct == 5)
                    AddOtherMechasToRun();

                tutorialPanelUI = Instantiate(RepresentationPool.instance.Prefab_TutorialPanelUI, MasterUI.Instance.transform).GetComponent<TutorialPanelUI>();

                for (int i = 0; i < MyEntity.tutorialActsList[MyEntity.currentAct].Count; ++i)
                {
                    MyEntity.ObjectiveQueuePushBack(MyEntity.tutorialActsList[MyEntity.currentAct][i]);
                }

                // Set before activation so that an act with no objectives, which ends straight
                // away, still advances currentAct.
                isTutorialActActive = true;
                ActivateNextTutorialObjective();
            }
        }

        /// <summary>
        /// Clears the entity's active objective, queue and arrow anchors, and destroys this
        /// manager's arrow and panel.
        /// </summary>
        public void EndTutorialAct()
        {
            MyEntity.EndTutorialAct();
            
            if (tutorialArrow != null)
                Destroy(tutorialArrow);

            if (tutorialPanelUI != null)
                Destroy(tutorialPanelUI.gameObject);
            
            if (isTutorialActActive)
            {
                ++MyEntity.currentAct;
                isTutorialActActive = false;
            }
        }

        /// <summary>
        /// Appends two mechas to the current run's mecha list: an advanced mecha and a light mecha
        /// fitted with the shock pack module.
        /// </summary>
        private void AddOtherMechasToRun()
        {
            var shockPack = new LightMechaEntity();
            shockPack.SetPack(Modules.ShockPack.New());
            List<MechaEntity> mechas = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentMechasInRun;
            List<MechaEntity> _newMechasToAdd = new List<MechaEntity>();
            _newMechasToAdd.Add(new AdvancedMechaEntity());
            _newMechasToAdd.Add(shockPack);
            mechas.AddRange(_newMechasToAdd);

        }

        public void QuitTutorial()
        {
            if (tutorialArrow != null)
                Destroy(tutorialArrow);
            
            if (tutorialPanelUI != null)
                Destroy(tutorialPanelUI.gameObject);

            // Unity's overloaded equality makes an already destroyed component or object compare
            // equal to null, so this guards against destroying twice.
            if (this != null && gameObject != null)
                Destroy(gameObject);
        }

        /// <summary>
        /// Marks the entity as no longer in a tutorial run after the visuals and this object are
        /// removed.
        /// </summary>
        public void OnTutorialRunEnd()
        {
            QuitTutorial();
            MyEntity.isTutorialRun = false;
        }

        /// <summary>
        /// Works on the master controller's current manager rather than on this instance. It
        /// replaces that manager with a fresh one sharing the same entity. It then restores every
        /// run mecha to full health and builds the current node's level again.
        /// </summary>
        public void OnLooseOnTutorialAct()
        {
            TemporalSingleton<MasterController>.Instance.tutorialManager.QuitTutorial();
            TemporalSingleton<MasterController>.Instance.tutorialManager = Instantiate(RepresentationPool.instance.prefab_TutorialManager,TemporalSingleton<MasterController>.Instance.transform).GetComponent<TutorialManager>();
            TemporalSingleton<MasterController>.Instance.tutorialManager.Init(TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.tutorialManagerEntity, true);
            RunManagerEntity newRun = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;
            for (int i = 0; i < newRun.currentMechasInRun.Count; ++i)
            {
                newRun.currentMechasInRun[i].SetCurrentHealthToMaxHealth();
            }
            Instantiate(RepresentationPool.instance.
                prefab_LevelInitializator,TemporalSingleton<MasterController>.Instance.transform).
                GetComponent<LevelInitializator>().Init(newRun.currentMechasInRun,newRun.currentNodeEntity, newRun.currentActMapGeneratorEntity.currentSettingsAct);
        }
    }
}
