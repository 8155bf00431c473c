/*
 * Player-controlled mech on the grid. `Init` builds the weapon, ability and core module models and
 * records where weapon and ability projectiles spawn. `StartCharacterTurnControl` resets per-turn
 * state, applies effects and cools the mech. `EndCharacterTurnControl` builds and queues a list of
 * commands that hand control to the next mech that has not ended its turn, or to the spawners. The
 * behaviour stays subscribed to player-turn tile effects from `Init` until `KillCharacter`.
 */
using Backend;
using System.Collections.Generic;
using Modules;
using Modules.Commands;
using Steamworks;
using TMPro;
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace Characters.Mechas
{

    public class MechaBehaviour : CharacterBehaviour
    {
        private MechaEntity myMechaEntity;
        public MechaEntity MyMechaEntity { get { return myMechaEntity; } }
        public Transform moduleWeaponBehaviourTransform, moduleAbilityBehaviourTransform, moduleCoreBehaviourTransform;

        private TileBehaviour tileWhereTurnStarted;

        private Transform equippedAbilityProyectileSpawnTransform;

        /// <summary>
        /// A `selectedModule` of 0 means the weapon. Any other value falls to the ability.
        /// </summary>
        public override Transform ActiveModuleProyectileSpawnTransform
        {
            get
            {
                if (MyMechaEntity.selectedModule == 0)
                {
                    return equippedWeaponProyectileSpawnTransform;
                }
                else
                {
                    return equippedAbilityProyectileSpawnTransform;
                }
            }
        }



        /// <summary>
        /// The entity is stored before `base.Init` so the base sees it. The core module model is
        /// instantiated, but no spawn transform is read from it. `KillCharacter` removes the
        /// tile-effect subscription added here.
        /// </summary>
        public void Init(MechaEntity newMechaEntity, LevelReferences newCurrentLevelReferences, Vector2Int newPosition)
        {
            myMechaEntity = newMechaEntity;
            base.Init(newMechaEntity, newCurrentLevelReferences, newPosition);
            GameObject moduleRepresentation = Instantiate(RepresentationPool.instance.GetModuleRepresentation(MyMechaEntity.equippedWeaponEntity.ID), moduleWeaponBehaviourTransform);
            equippedWeaponProyectileSpawnTransform = moduleRepresentation.GetComponent<ModuleBehaviour>().proyectileSpawnTransform;
            moduleRepresentation = Instantiate(RepresentationPool.instance.GetModuleRepresentation(MyMechaEntity.equippedAbilityEntity.ID), moduleAbilityBehaviourTransform);
            equippedAbilityProyectileSpawnTransform = moduleRepresentation.GetComponent<ModuleBehaviour>().proyectileSpawnTransform;
            moduleRepresentation = Instantiate(RepresentationPool.instance.GetModuleRepresentation(MyMechaEntity.equippedCoreModuleEntity.ID), moduleCoreBehaviourTransform);
            SetCharacterSlices();
            currentLevelReferences.currentLevelManager.OnPlayerTurnApplyTileEffects += ApplyTileEffects;
        }

        public override int GetCurrentCharacterDamage()
        {
            return MyCharacterEntity.CurrentCharacterDamage;
        }

        /// <summary>
        /// Removes a percentage of current heat using integer division. For example, with
        /// `HeatLostPerTurn` 30 and heat 45, 30*45/100 gives 13. Nothing happens at zero heat or
        /// while overheated.
        /// </summary>
        private void RemoveHeatAtTurnStart()
        {
            if (MyCharacterEntity.CurrentHeat > 0 && !MyCharacterEntity.IsOverheated)
            {
                int heatToRemove = MyCharacterEntity.HeatLostPerTurn * MyCharacterEntity.CurrentHeat / 100;
                GameObject go = Instantiate(RepresentationPool.instance.fx_coolingCharacter, gameObject.transform);
                ParticleSystem part = go.GetComponent<ParticleSystem>();
                SoundManager.Instance.PlaySound("mch_Cooling_sound", false);
                RemoveHeat(heatToRemove);
            }
        }

        public override int GetCurrentCharacterAttackHeat()
        {
            // The attack heat depends on the current biome map.
            return MyMechaEntity.CurrentCharacterAttackHeatToAdd(currentLevelReferences.currentTileManager.currentBiomeMap);
        }

        public override void TryInstantiateOverheatedPreviewFeedback()
        {
            if (overheatedParticles == null)
            {
                overheatedParticles = Instantiate(RepresentationPool.instance.fx_overheatedMecha, overheatedParticlesParent);
            }
        }

        /// <summary>
        /// Clears this mech from the overheated-three-turns stat and unsubscribes from tile effects
        /// before the base kill.
        /// </summary>
        public override void KillCharacter(CharacterBehaviour _killer)
        {
            currentLevelReferences.currentLevelManager.MyEntity.levelStats.RemoveOneMechaOverheatedThreeTurns(this);
            currentLevelReferences.currentLevelManager.OnPlayerTurnApplyTileEffects -= ApplyTileEffects;
            base.KillCharacter(_killer);
        }

        public void InstantiateMechaSpawnParticles(GameObject animationParticles)
        {
            GameObject go = Instantiate(animationParticles, gameObject.transform);
            // Shakes the screen immediately instead of queueing it.
            currentLevelReferences.currentLevelManager.ExecuteCommandInstantiately(new CommandScreenShake(0, 0.6f, 0.25f, 35, true, currentLevelReferences.currentCameraBehaviour));
        }

        /// <summary>
        /// `ApplyEffects` runs before cooling, and `tileWhereTurnStarted` is recorded here.
        /// `EndCharacterTurnControl` reads that tile, so it relies on this method having run first.
        /// </summary>
        public override void StartCharacterTurnControl()
        {
            myMechaEntity.noMovementForPilot = true;
            myMechaEntity.enemiesKilledThisTurn = 0;
            MyCharacterEntity.ResetActionPoints();
            ApplyEffects();
            RemoveHeatAtTurnStart();
            if (MyMechaEntity.currentCharacterInfo.isInvincible)
            {
                DeleteCharacterInvincibility();
            }
            tileWhereTurnStarted = GetTileBehaviour();
            canBeSelectedTileFeedback.SetActive(true);
        }

        public override void EndCharacterTurnControl()
        {
            List<Command> commandsList = new List<Command>();

            commandsList.Add(new RotateCharacterTorsoCommand(0, this, 0, 300f));

            commandsList.Add(new CommandDetectIfGameHasEnded(currentLevelReferences.currentLevelManager));

            // The first other mech that has not ended its turn gets the camera and selection
            // commands, and the loop stops. Spawners are queued only when the last index is
            // reached without a match. With an empty list neither is added.
            for (int i = 0; i < currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count; i++)
            {
                if (!currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i].MyMechaEntity.currentCharacterInfo.HasEndedTheTurn && this != currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i])
                {
                    commandsList.Add(new CommandCheckCharacterNoActionMaterial(0.2f, this, true));
                    commandsList.Add(new CommandStartCameraStateFollowingGameObject(0.5f, currentLevelReferences.currentCameraBehaviour, currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i].gameObject, 3f));
                    commandsList.Add(new CommandStartCameraStatePlayer(0, currentLevelReferences.currentCameraBehaviour));
                    commandsList.Add(new CommandStartPlayerControlSelectingState(0, currentLevelReferences.currentPlayerControl));
                    break;
                }
                else if (i == currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count - 1)
                {
                    commandsList.Add(new CommandStartSpawnersTurn(0, currentLevelReferences.currentLevelManager));
                }
            }

            // The researcher perk makes the starting tile invincible if the mech ends on the same
            // tile it started on.
            if (myMechaEntity.HasResearcherPerk && tileWhereTurnStarted.Equals(GetTileBehaviour()))
            {
                commandsList.Add(new PlaySoundCommand(0, "modSP_BallicticShield_sound", false));
                commandsList.Add(new CommandWait(0.25f));
                commandsList.Add(new SetInvincibleInAreaCommand(0, new List<TileBehaviour>() { tileWhereTurnStarted }));
            }

            if (MyMechaEntity.EquippedPilot.ID == "pilot_SilverDingo" && MyMechaEntity.IsOverheatedInPreview)
            {
                commandsList.Add(new RemoveHeatToCharacterCommand(0, this, myMechaEntity.HeatLostWithCoolingAction));
            }

            // The following calls run now, while everything above waits in the command queue.
            commandsList.Add(new CommandSetFlagAsUnactive(0, this));

            currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueue(commandsList);

            ChangeBetweenFlags(true);
            currentLevelReferences.currentPlayerControl.UnselectCharacter();
            MyCharacterEntity.SetActionPointsToZero();
            canBeSelectedTileFeedback.SetActive(false);
        }

        public void SelectModule(int moduleToSelect)
        {
            MyMechaEntity.selectedModule = moduleToSelect;
        }


    }
}
