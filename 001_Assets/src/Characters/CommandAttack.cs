/*
 * Turns one attack order against a grid position into a preview, an undo and a real execution. The
 * constructor captures the attacker's active module, its action point cost and the weapon command
 * list built by GetUsedWeaponsCommands. Preview queues that list on the level manager, Execute
 * wraps it between short waits and hands it to the attacker, and Revert undoes it latest-first.
 * Preview also spawns a phantom and aim markers in the scene, which Revert removes. Contract
 * progress and level statistics are recorded only on Execute.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Characters;
using Modules;
using Modules.Commands;
namespace Characters
{
    public class CommandAttack : Command
    {
        CharacterBehaviour attackerBehaviour;
        public Vector2Int attackedPosition;
        /// <summary>
        /// Built once in the constructor, and its order is the order the attack's effects apply;
        /// Execute, Preview, Revert and PeekGizmo all walk this same list.
        /// </summary>
        List<Command> usedWeaponAttackCommands;
        Command phantomCommand;
        /// <summary>
        /// Revert refunds this amount, which is read at construction rather than at revert time.
        /// </summary>
        int actionPointsToUse;
        /// <summary>
        /// Trail markers are kept here and destroyed by DeleteSelectedWeaponAimEffect, while the
        /// two endpoint spheres in attackSpheres are destroyed directly in Revert.
        /// </summary>
        List<GameObject> aimLineSpheresList = new List<GameObject>();
        GameObject aimLineRendererObject;
        List<GameObject> attackSpheres = new List<GameObject>();
        /// <summary>
        /// Captured while the weapon commands are built, so SetContractsAndStats reports the module
        /// that produced them even if the active module changes later.
        /// </summary>
        AttackModuleEntity usedModule;
        public CommandAttack(float _executeTime, CharacterBehaviour _attackerBehaviour, Vector2Int _attackedPosition) : base(_executeTime)
        {
            attackerBehaviour = _attackerBehaviour;
            attackedPosition = _attackedPosition;
            // Commands are built here from the module active at construction, not when the attack
            // later runs.
            usedWeaponAttackCommands = GetUsedWeaponsCommands();
            actionPointsToUse = attackerBehaviour.MyCharacterEntity.CurrentCharacterAttackActionPointsCost;
        }

        public override void Execute()
        {
            // Skipped entirely when the attacker's previewed health is zero or less, and no
            // statistics are recorded then.
            if (attackerBehaviour.GetHealthPreview() > 0)
            {
                attackerBehaviour.currentLevelReferences.currentCameraBehaviour.StartCameraStateFollowingGameObject(attackerBehaviour.gameObject);

                // The resulting order is a 0.1 wait, the weapon commands ending with overheat
                // damage, another 0.1 wait, and then an overheat state check that sees the heat
                // just applied.
                List<Command> commands = new List<Command>();
                commands.Add(new CommandWait(0.1f));
                commands.AddRange(usedWeaponAttackCommands);
                commands.Add(new CommandWait(0.1f));
                commands.Add(new CommandCheckOverheatedState(0f, attackerBehaviour));
                attackerBehaviour.AttackWithCommands(commands);
                SetContractsAndStats();
            }
        }

        public override void Preview()
        {
            // Points are taken and the UI refreshed before queuing, so the cost shows while the
            // preview plays.
            attackerBehaviour.MyCharacterEntity.AttackRemoveActionPoints();
            attackerBehaviour.RefreshUI();

            // Copying keeps the appended control command out of the stored weapon list.
            List<Command> commands = new List<Command>(usedWeaponAttackCommands);

            // Queued after the weapon commands, so player control over the mecha is restarted at
            // the end of this preview.
            commands.Add(new CommandStartPlayerControlUsingMechaState(0f, attackerBehaviour.currentLevelReferences.currentPlayerControl));

            attackerBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToPreviewQueue(commands);

            // Executed immediately rather than queued, and kept so Revert can undo it.
            phantomCommand = new CommandInstantiatePhantom(0f, attackerBehaviour);
            phantomCommand.Execute();

            DrawSelectedWeaponAimEffect();
        }
        public override void Revert()
        {
            attackerBehaviour.currentLevelReferences.currentPlayerControl.StartPlayerControlUsingSelectedMechaState();
            attackerBehaviour.MyCharacterEntity.AddActionPoints(actionPointsToUse);
            attackerBehaviour.RefreshUI();

            // These are the two endpoint markers; the trail markers are removed separately at the
            // end of Revert.
            if (attackSpheres.Count > 0)
            {
                for (int i = attackSpheres.Count - 1; i >= 0; i--)
                {
                    GameObject.Destroy(attackSpheres[i]);
                }
            }

            if (phantomCommand != null)
            {
                phantomCommand.Revert();
            }

            // Reverting a reversed copy unwinds the effects in the opposite order to how they were
            // applied, with overheat damage first, while the stored list keeps its order for
            // Execute and PeekGizmo.
            List<Command> commands = new List<Command>(usedWeaponAttackCommands);
            commands.Reverse();
            for (int i = 0; i < commands.Count; i++)
            {
                commands[i].Revert();
            }
            DeleteSelectedWeaponAimEffect();
        }
        List<Command> GetUsedWeaponsCommands()
        {
            usedModule = attackerBehaviour.MyCharacterEntity.ActiveModuleEntity;

            List<Command> outValue = new List<Command>();

            // Created first but appended last, so overheat damage always follows every weapon and
            // perk command.
            Command commandHeat = new CommandReceiveOverheatDamage(0f, attackerBehaviour);

            outValue.AddRange(attackerBehaviour.MyCharacterEntity.ActiveModuleEntity.GetCommandAttacks(attackerBehaviour, attackedPosition));
            // With the hacker perk and any module other than the emergency drone ability, a
            // rooting command is added for the tiles of the first paint command found. If no paint
            // command exists, it gets an empty list.
            if (attackerBehaviour.MyCharacterEntity.HasHackerPerk && !attackerBehaviour.MyCharacterEntity.ActiveModuleEntity.ID.Equals(EmergencyDronAbilityEntity._ID))
            {
                List<TileBehaviour> tilesToPaint = new List<TileBehaviour>();

                for (int i = 0; i < outValue.Count; i++)
                {
                    PaintTilesToAttackEnemiesCommand p;
                    if ((p = outValue[i] as PaintTilesToAttackEnemiesCommand) != null)
                    {
                        tilesToPaint = p.tilesToPaint;
                        break;
                    }
                }

                outValue.Add(new SetRootedCharacterInAreaCommand(0, tilesToPaint));
            }

            outValue.Add(commandHeat);

            return outValue;
        }

        private void SetContractsAndStats()
        {
            // Only mecha attackers count towards contracts and level statistics.
            if (attackerBehaviour is Mechas.MechaBehaviour)
            {
                //Setear contratos Machotes
                if (usedModule.attackType == AttackModuleType.Ability)
                {
                    RunManagerEntity currentRunManagerEntity = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;
                    currentRunManagerEntity.Contracts.ProgressDeadlineInActiveChallenge("upg_upgradedModule", 1);
                    currentRunManagerEntity.Contracts.ProgressInActiveChallenge("upg_movementCostLessAP", 1);
                }
                TileEntity tileToBeAttacked = attackerBehaviour.currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(attackedPosition).myEntity;
                // The last attack is stored together with the combined gizmo tiles of all weapon
                // commands.
                attackerBehaviour.currentLevelReferences.currentLevelManager.MyEntity.levelStats.SetLastAttack(usedModule, PeekGizmo());
                attackerBehaviour.currentLevelReferences.currentLevelManager.MyEntity.levelStats.AddOneAttackDone();
            }
        }

        void DrawSelectedWeaponAimEffect()
        {
            Vector3 mechaPos = attackerBehaviour.MyCharacterEntity.currentCharacterInfo.GetCharacterPositionInVector3();
            // The target's grid x and y map to world x and z at height 0.
            Vector3 tilePos = new Vector3(attackedPosition.x, 0, attackedPosition.y);
            if (attackerBehaviour.MyCharacterEntity.ActiveModuleEntity.GetAttackEffectAnimation().movementTrailType == MovementTrail.MovementTrailType.parableSphere)
            {
                float totalTime = attackerBehaviour.MyCharacterEntity.ActiveModuleEntity.GetAttackEffectAnimation().MaxTime(mechaPos, tilePos, attackerBehaviour.MyCharacterEntity.ActiveModuleEntity.projectileVelocity);
                float currentTime = 0f;
                float numberOfSecondsBetweenSpheres = 0.1f;
                // The trajectory is sampled every 0.1 of flight time. For example, a total of 0.84
                // rounds to 8 spheres at times 0 through 0.7, and any sample equal to the start
                // position is skipped.
                int numberOfSpheresInOrbit = Mathf.RoundToInt(totalTime / numberOfSecondsBetweenSpheres);
                for (int i = 0; i < numberOfSpheresInOrbit; i++)
                {
                    Vector3 spherePosition = attackerBehaviour.MyCharacterEntity.ActiveModuleEntity.GetAttackEffectAnimation().GetCurrentPosition(mechaPos, tilePos, currentTime, totalTime);
                    if (spherePosition != mechaPos)
                    {
                        GameObject prefabToUse = null;
                        // This one module ID gets green spheres, and every other module gets red.
                        if (attackerBehaviour.MyCharacterEntity.ActiveModuleEntity.ID == "mod_EmergencyDron")
                        {
                            prefabToUse = RepresentationPool.instance.prefab_aimGreenPrevisualizationSphere;
                        }
                        else
                        {
                            prefabToUse = RepresentationPool.instance.prefab_aimRedPrevisualizationSphere;
                        }
                        aimLineSpheresList.Add(GameObject.Instantiate(prefabToUse, spherePosition, Quaternion.identity, attackerBehaviour.currentLevelReferences.currentLevelManager.transform));
                    }
                    currentTime += numberOfSecondsBetweenSpheres;
                }
            }
            else if (attackerBehaviour.MyCharacterEntity.ActiveModuleEntity.GetAttackEffectAnimation().movementTrailType == MovementTrail.MovementTrailType.lineRenderer)
            {
                aimLineRendererObject = GameObject.Instantiate(RepresentationPool.instance.prefab_aimPrevisualizationLineRenderer, attackerBehaviour.currentLevelReferences.currentLevelManager.transform);
                LineRenderer aimLineRenderer = aimLineRendererObject.GetComponent<LineRenderer>();
                aimLineRenderer.positionCount = 2;
                aimLineRenderer.SetPosition(0, mechaPos);
                // The end point is raised to the mecha's height so the line stays level.
                aimLineRenderer.SetPosition(1, tilePos + new Vector3(0, mechaPos.y, 0));
            }
            // Endpoint markers are added whatever the trail type. They are parented to the
            // attacker's parent rather than the level manager and enlarged 1.5 times.
            attackSpheres.Add(GameObject.Instantiate(RepresentationPool.instance.prefab_aimRedPrevisualizationSphere, mechaPos, Quaternion.identity, attackerBehaviour.transform.parent));
            attackSpheres.Add(GameObject.Instantiate(RepresentationPool.instance.prefab_aimRedPrevisualizationSphere, tilePos, Quaternion.identity, attackerBehaviour.transform.parent));
            for (int i = 0; i < attackSpheres.Count; i++)
            {
                attackSpheres[i].transform.localScale *= 1.5f;
            }
        }
        void DeleteSelectedWeaponAimEffect()
        {
            if (aimLineSpheresList.Count > 0)
            {
                for (int i = 0; i < aimLineSpheresList.Count; i++)
                {
                    GameObject.Destroy(aimLineSpheresList[i]);
                }

                // Clearing after destroying means a later draw starts from an empty list.
                aimLineSpheresList.Clear();
            }

            if (aimLineRendererObject != null)
            {
                GameObject.Destroy(aimLineRendererObject);
            }
        }

        public override List<TileBehaviour> PeekGizmo()
        {
            // Concatenates the non-null tile lists of each weapon command in order, and tiles hit
            // by more than one command appear more than once.
            List<TileBehaviour> outValue = new List<TileBehaviour>();
            for (int i = 0; i < usedWeaponAttackCommands.Count; i++)
            {
                if (usedWeaponAttackCommands[i].PeekGizmo() != null)
                {
                    outValue.AddRange(usedWeaponAttackCommands[i].PeekGizmo());
                }
            }
            return outValue;
        }
    }
}
