/*
 * Effect state for an overheated character. On entry it shows overheat preview feedback, queues
 * commands at the front of the level's execute queue and counts an overheat in player statistics.
 * Mechs get feedback and camera commands, while enemies get the commands their enemy entity
 * builds. For mechs, each turn start is counted, and exit removes the three-turn level stat and
 * the feedback.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Characters.Mechas;
using Characters.Enemies;

namespace Characters
{
    public class CharacterOverheatedState : CharacterEffectState
    {
        private CharacterBehaviour myCharacterBehaviour;

        /// <summary>
        /// Persists for the life of this state object; OnEnter and OnExit leave it unchanged.
        /// </summary>
        private int turnsOverheated = 0;

        public CharacterOverheatedState(int id, CharacterBehaviour _myCharacterBehaviour) : base(id)
        {
            myID = id;
            myCharacterBehaviour = _myCharacterBehaviour;
        }

        public override bool CanEnterState()
        {
            return true;
        }

        public override void OnEnter()
        {
            myCharacterBehaviour.TryInstantiateOverheatedPreviewFeedback();
            
            //dependiendo si es mecha o enemigo, añadimos un comando u otro.
            if (myCharacterBehaviour is MechaBehaviour)
            {
                // The feedback command waits 1.5 before the camera command runs.
                List<Command> commandsToAdd = new List<Command>()
                {
                    new CommandOverheatedMechaFeedback(1.5f, myCharacterBehaviour),
                    new CommandStartCameraStatePlayer(0f , myCharacterBehaviour.currentLevelReferences.currentCameraBehaviour)
                };
                
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneMechOverheated();
                
                myCharacterBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueueAtStart(commandsToAdd);
            }
            else if (myCharacterBehaviour is EnemyBehaviour)
            {
                EnemyBehaviour enemyBeh = myCharacterBehaviour as EnemyBehaviour;
                //aqui gerenaremos los comandos desde la entornoEnemigoEntidad.
                enemyBeh.currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueueAtStart(enemyBeh.myEnemyEntity.GetOverheatedEffectCommands(enemyBeh));
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.playerStatistics.AddOneEnemyOverheated();
            }
        }        

        public override void OnStartTurn()
        {
            if (myCharacterBehaviour is MechaBehaviour)
            {
                turnsOverheated++;
                // From the third counted turn onward, every turn start adds the stat again.
                if (turnsOverheated >= 3)
                {
                    //add stat
                    myCharacterBehaviour.currentLevelReferences.currentLevelManager.MyEntity.levelStats.AddOneMechaOverheatedThreeTurns(myCharacterBehaviour);
                }
            }
        }

        public override void OnExit()
        {
            if (myCharacterBehaviour is MechaBehaviour)
            {
                // Runs for every mech exit, even one that never reached three turns.
                myCharacterBehaviour.currentLevelReferences.currentLevelManager.MyEntity.levelStats.RemoveOneMechaOverheatedThreeTurns(myCharacterBehaviour);
            }
            myCharacterBehaviour.TryDeleteOverheatedPreviewFeedback();
        }
    }
}
