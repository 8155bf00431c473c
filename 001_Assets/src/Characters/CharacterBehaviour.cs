using System;
using System.Collections.Generic;
using UnityEngine;
using Characters.Enemies;
using Characters.Mechas;
using Modules.Commands;
using Tutorial;
using UI;
namespace Characters
{
    /// <summary>
    /// Scene-side character. It forwards per-frame work to the entity's current state, keeps tile
    /// occupancy in sync with position, and drives the material, icon and UI feedback for both the
    /// executed game and the preview values.
    /// </summary>
    public abstract class CharacterBehaviour : MonoBehaviour, IDamageable
    {
        public event KillCharacterDelegate OnCharacterKilled;

        #region Variables

        private CharacterEntity myCharacterEntity;

        [SerializeField] private Animator characterAnimator;

        [SerializeField] public Transform characterRotationPointWhenAttacking;

        [SerializeField] protected InfoFlagBehaviour infoFlag;
        
        public Transform flagPositionReferenceTransform;

        public GameObject modelObject;

        public GameObject shadowObject;

        public List<GameObject> spritesContainers = new List<GameObject>();

        private List<SpriteRenderer> characterSlides = new List<SpriteRenderer>();

        private List<MeshRenderer> characterMeshRenderers = new List<MeshRenderer>();

        public GameObject canBeSelectedTileFeedback;

        public GameObject invencibilityParticles;
        
        private Material originalSpriteMaterial;

        private Material originalMeshMaterial;

        private Material currentSpriteMaterial;

        private Material currentMeshMaterial;

        public LevelReferences currentLevelReferences;

        protected Transform equippedWeaponProyectileSpawnTransform;
        
        [HideInInspector] public EnemyBehaviour instantiatedTurret;

        protected GameObject impactPreviewIcon;
        protected GameObject deathPreviewIcon;
        protected GameObject overheatedPreviewIcon;

        protected GameObject overheatedParticles;

        public Transform overheatedParticlesParent;

        public abstract int GetCurrentCharacterAttackHeat(); 

        public abstract void TryInstantiateOverheatedPreviewFeedback();

        public abstract void EndCharacterTurnControl();

        public abstract void StartCharacterTurnControl();

        public CharacterEntity MyCharacterEntity => myCharacterEntity;
        public Animator CharacterAnimator => characterAnimator;

        public virtual Transform ActiveModuleProyectileSpawnTransform => equippedWeaponProyectileSpawnTransform;

        #endregion

        public void Init(CharacterEntity newCharacterEntity, LevelReferences newCurrentLevelReferences,
            Vector2Int newCharacterPosition)
        {
            myCharacterEntity = newCharacterEntity;
            currentLevelReferences = newCurrentLevelReferences;
            MyCharacterEntity.ResetCharacterInfo();
            // The idle state is assigned directly, and OnEnter is called by hand instead of using
            // TryChange, so it does not depend on any earlier state.
            MyCharacterEntity.currentCharacterState =
                new CharacterIdleState((int) MecaEntityStateID.Idle, this);
            MyCharacterEntity.currentCharacterState.OnEnter();
            // Positioning needs currentLevelReferences, because SetNewTile reads the tile manager,
            // so the references are assigned first.
            UpdateCharacterPositionInExecute(newCharacterPosition);
            infoFlag.Init(this);
            // RefreshUI reads infoFlag and currentLevelReferences, so it runs last, after both are
            // set.
            RefreshUI();
        }

        public void RootedText(bool _shouldInitOrDeactivate)
        {
            if (_shouldInitOrDeactivate)
            {
                infoFlag.rootedText.GetComponent<RootedText>().Init(this);
            }
            else
            {
                infoFlag.rootedText.gameObject.SetActive(false);
            }
        }

        #region Update

        private void Update()
        {
            // MyCharacterEntity is null until Init, so Init must run before the first Update.
            MyCharacterEntity.currentCharacterState.Execute();
        }

        #endregion

        #region Set States

        /// <summary>
        /// Changes the character to the empty state
        /// </summary>
        public void StartEmptyState()
        {
            // Whatever TryChange returns becomes the current state.
            MyCharacterEntity.currentCharacterState =
                MyCharacterEntity.currentCharacterState.TryChange(
                    new CharacterEmptyState((int) MecaEntityStateID.Empty, this));
        }

        /// <summary>
        /// Changes the character to the move state
        /// </summary>
        public void StartMoveState()
        {
            MyCharacterEntity.currentCharacterState =
                MyCharacterEntity.currentCharacterState.TryChange(
                    new CharacterMoveState((int) MecaEntityStateID.Move, this));
        }

        /// <summary>
        /// Changes the character to the idle state
        /// </summary>
        public void StartIdleState()
        {
            MyCharacterEntity.currentCharacterState =
                MyCharacterEntity.currentCharacterState.TryChange(
                    new CharacterIdleState((int) MecaEntityStateID.Idle, this));
        }


        /// <summary>
        /// Changes the character to the attack state
        /// </summary>
        public void StartAttackingState()
        {
            MyCharacterEntity.currentCharacterState = MyCharacterEntity.currentCharacterState.TryChange(
                new CharacterAttackingState((int) MecaEntityStateID.Attack, this));
        }

        /// <summary>
        /// Changes the character to the spawning state
        /// </summary>
        public void StartSpawningState()
        {
            MyCharacterEntity.currentCharacterState =
                MyCharacterEntity.currentCharacterState.TryChange(
                    new CharacterSpawningState((int) MecaEntityStateID.Spawn, this));
        }


        #endregion

        #region On End States

        /// <summary>
        /// This should be for managing things when entering the Idle state after moving. 
        /// </summary>
        public virtual void OnEndMoveState()
        {
        }

        #endregion

        #region Update Character Material

        /// <summary>
        /// Get references to all character sprites so we can swap them to the correct material
        /// </summary>
        public void SetCharacterSlices()
        {
            // Renderers are appended, so calling this twice lists each renderer twice.
            for (int i = 0; i < spritesContainers.Count; i++)
            {
                characterSlides.AddRange(spritesContainers[i].GetComponentsInChildren<SpriteRenderer>());
                characterMeshRenderers.AddRange(spritesContainers[i].GetComponentsInChildren<MeshRenderer>());
            }

            if (characterMeshRenderers.Count > 0)
            {
                originalMeshMaterial = characterMeshRenderers[0].material;
            }

            // At least one SpriteRenderer must exist under spritesContainers, because
            // characterSlides[0] is read without a count check. Unity's Renderer.material gives
            // that renderer its own material instance, and CheckCharacterMaterial then assigns
            // that same object to every slice.
            originalSpriteMaterial = characterSlides[0].material;
            CheckCharacterMaterial();
        }

        /// <summary>
        /// Update the material of the character's models
        /// </summary>
        public void CheckCharacterMaterial()
        {
            Material spriteMaterial = GetCurrentMaterial(out var meshMaterial);
            if (characterMeshRenderers.Count > 0)
            {
                for (int i = 0; i < characterMeshRenderers.Count; i++)
                {
                    characterMeshRenderers[i].material = meshMaterial;
                }
            }

            for (int i = 0; i < characterSlides.Count; i++)
            {
                // The sorting order is reset on every refresh, not only the first time.
                characterSlides[i].sortingOrder = 6;
                characterSlides[i].material = spriteMaterial;
            }

            currentSpriteMaterial = spriteMaterial;
            currentMeshMaterial = meshMaterial;
        }

        /// <summary>
        /// Select the correct material for the character
        /// </summary>
        private Material GetCurrentMaterial(out Material meshMaterial)
        {
            // The checks run in priority order: dead in preview, then hologram, then no-action,
            // then heated or overheated, then the original materials. A dead character keeps the
            // phantom material even while in hologram mode.
            if (MyCharacterEntity.CurrentHealthPreview <= 0)
            {
                if (this is MechaBehaviour)
                {
                    meshMaterial = RepresentationPool.instance.mat_MechaPhantomDead;
                    return RepresentationPool.instance.mat_MechaPhantomDead;
                }

                meshMaterial = RepresentationPool.instance.mat_EnemyPhantomDead;

                return RepresentationPool.instance.mat_EnemyPhantomDead;
            }

            if (MyCharacterEntity.currentCharacterInfo.isInHologramMode)
            {
                meshMaterial = RepresentationPool.instance.mat_characterPhantom;
                return RepresentationPool.instance.mat_characterPhantom;
            }

            if (MyCharacterEntity.currentCharacterInfo.hasToUseNoActionMaterial)
            {
                meshMaterial = RepresentationPool.instance.mat_characterEndTurnMesh;
                return RepresentationPool.instance.mat_characterEndTurnSprite;
            }

            if (MyCharacterEntity.IsOverheated || MyCharacterEntity.IsHeated)
            {
                meshMaterial = RepresentationPool.instance.mat_characterOverheatedMesh;
                return RepresentationPool.instance.mat_characterOverheatedSprite;
            }

            meshMaterial = originalMeshMaterial;
            return originalSpriteMaterial;
        }

        /// <summary>
        /// Set the character material to selected. Used to make them glow
        /// </summary>
        public void SetCharacterAsSelectedMaterial()
        {
            if (characterMeshRenderers.Count > 0)
            {
                // _IsSelected is set on the material object itself, so every renderer currently
                // holding that material reacts, including other characters when it is a shared
                // RepresentationPool material. CheckCharacterMaterial must have run first, or
                // currentSpriteMaterial is null.
                currentMeshMaterial.SetFloat("_IsSelected", 1);
            }

            currentSpriteMaterial.SetFloat("_IsSelected", 1);
        }

        /// <summary>
        /// Set the character material to unselected, so no glowing occurs
        /// </summary>
        public void SetCharacterAsUnselectedMaterial()
        {
            if (characterMeshRenderers.Count > 0)
            {
                currentMeshMaterial.SetFloat("_IsSelected", 0);
            }

            currentSpriteMaterial.SetFloat("_IsSelected", 0);
        }

        /// <summary>
        /// Set the character material to the ghost hologram, marking the character as
        /// deployed in the preview
        /// </summary>
        public void SetCharacterAsPhantom(ref bool hasInstantiatedPhantom)
        {
            // The early return means hasInstantiatedPhantom is set only on a real change into
            // hologram mode.
            if (MyCharacterEntity.currentCharacterInfo.isInHologramMode)
                return;
            MyCharacterEntity.currentCharacterInfo.isInHologramMode = true;
            hasInstantiatedPhantom = true;
            CheckCharacterMaterial();
        }

        /// <summary>
        /// Set the character to undeployed. Used after setting it to deployed and resetting
        /// the preview
        /// </summary>
        public void UnsetCharacterAsPhantom()
        {
            MyCharacterEntity.currentCharacterInfo.isInHologramMode = false;
            CheckCharacterMaterial();
        }

        public void SetCharacterUseNoActionMaterial(bool isActive)
        {
            MyCharacterEntity.currentCharacterInfo.hasToUseNoActionMaterial = isActive;
            CheckCharacterMaterial();
        }

        /// <summary>
        /// Play the hit animation when the character is hit
        /// </summary>
        public void PlayHitEffects(bool _shouldPlaySound)
        {
            CharacterAnimator.Play("hit");
            if (_shouldPlaySound)
            {
                SoundManager.Instance.PlaySound("mch_rbt_hit metal_sound");
            }
        }

        /// <summary>
        /// This controls the status flag canvas, the one with head icon, health/heat bars that appears
        /// when the character spawns or hits an enemy, as well as the canvas that shows the flag and remains
        /// active during the preview.
        /// </summary>
        /// <param name="showDeployedCanvas"></param>
        public void ChangeBetweenFlags(bool showDeployedCanvas)
        {
            if (infoFlag != null)
            {
                infoFlag.ChangeBetweenFlags(showDeployedCanvas);
                if (currentLevelReferences != null)
                {
                    // The flag is placed once from the current camera view and does not follow the
                    // character afterwards.
                    infoFlag.rectTransform.position =
                        currentLevelReferences.currentCameraBehaviour.cameraComponent.WorldToScreenPoint(
                            flagPositionReferenceTransform.position);
                }
            }
        }
        /// <summary>
        /// Shows or hides the status flag canvas and places it over the character.
        /// </summary>
        /// <param name="hasToShow"></param>
        public void ShowInGameCanvas(bool hasToShow)
        {
            infoFlag.gameObject.SetActive(hasToShow);
            if (currentLevelReferences != null)
            {
                infoFlag.rectTransform.position =
                    currentLevelReferences.currentCameraBehaviour.cameraComponent.WorldToScreenPoint(
                        flagPositionReferenceTransform.position);
            }
        }

        /// <summary>
        /// Checks whether the in game canvas has to appear. Always appears for mechas, and for other
        /// characters only if they have damage. Never appears if the character is dead in the preview
        /// </summary>
        /// <param name="hasToShow"></param>
        public void CheckIfInGameCanvasHasToAppear(bool hasToShow)
        {
            // A dead preview always hides the canvas. Mechas, and characters with damage in
            // current or preview health, always show it. Otherwise the passed value is used.
            if (MyCharacterEntity.CurrentHealthPreview <= 0)
            {
                hasToShow = false;
            }
            else if (this is MechaBehaviour || MyCharacterEntity.CurrentHealth < MyCharacterEntity.MaxHealth ||
                     GetHealthPreview() < MyCharacterEntity.MaxHealth)
            {
                hasToShow = true;
            }

            ShowInGameCanvas(hasToShow);
        }

        #endregion

        #region Move

        /// <summary>
        /// Called to snap the character to a cell without the execute
        /// </summary>
        /// <param name="newPosition"></param>
        public void UpdateCharacterPositionInExecute(Vector2Int newPosition)
        {
            Vector2Int previousPosition = MyCharacterEntity.currentCharacterInfo.GetCharacterPosition();
            // The standby attacks are copied before DeleteAimedAttackedCommand clears the original
            // list. Without the copy there would be nothing left to shift to the new position.
            List<CommandAttack> previousCommandAttack = new List<CommandAttack>();
            if (MyCharacterEntity.currentCharacterInfo.standbyAttackCommand.Count > 0)
            {
                previousCommandAttack = new List<CommandAttack>(MyCharacterEntity.currentCharacterInfo.standbyAttackCommand);
            }
            DeleteAimedAttackedCommand();
            MyCharacterEntity.currentCharacterInfo.SetCharacterCurrentPosition(newPosition);
            SetNewTile(newPosition);
            transform.position = new Vector3(newPosition.x, 0, newPosition.y);
            // Only the height of the feedback object is forced to 0. Its x and z are left as they
            // are.
            if (canBeSelectedTileFeedback != null)
                canBeSelectedTileFeedback.transform.position = new Vector3(canBeSelectedTileFeedback.transform.position.x, 0, canBeSelectedTileFeedback.transform.position.z);

            for (int i = 0; i < previousCommandAttack.Count; i++)
            {
                MoveAimedAttackCommand(previousCommandAttack[i], newPosition, previousPosition);
            }

            // Health pack commands run immediately at the new tile, and only for mechas standing
            // on a health pack effect.
            List<Command> commands = GetHealthPackCommands();
            for (int i = 0; i < commands.Count; i++)
            {
                commands[i].Execute();
            }
        }

        /// <summary>
        /// Called to snap the character to a cell in the preview
        /// </summary>
        /// <param name="newPosition"></param>
        public void UpdateCharacterPositionInPreview(Vector2Int newPosition,
            ref List<Command> previewedHealthPacksCommands)
        {
            Vector2Int previousPosition = MyCharacterEntity.currentCharacterInfo.GetCharacterPosition();
            List<CommandAttack> previousCommandAttack = new List<CommandAttack>();
            if (MyCharacterEntity.currentCharacterInfo.standbyAttackCommand.Count > 0)
            {
                previousCommandAttack = new List<CommandAttack>(MyCharacterEntity.currentCharacterInfo.standbyAttackCommand);
            }
            DeleteAimedAttackedCommand();
            MyCharacterEntity.currentCharacterInfo.SetCharacterCurrentPosition(newPosition);
            SetNewTile(newPosition);
            transform.position = new Vector3(newPosition.x, 0, newPosition.y);
            if (canBeSelectedTileFeedback != null)
                canBeSelectedTileFeedback.transform.position = new Vector3(canBeSelectedTileFeedback.transform.position.x, 0, canBeSelectedTileFeedback.transform.position.z);
            for (int i = 0; i < previousCommandAttack.Count; i++)
            {
                MoveAimedAttackCommand(previousCommandAttack[i], newPosition, previousPosition);
            }

            List<Command> commands = GetHealthPackCommands();
            for (int i = 0; i < commands.Count; i++)
            {
                commands[i].Preview();
                // Previewed commands are appended to the caller's list, which is never cleared
                // here.
                previewedHealthPacksCommands.Add(commands[i]);
            }
        }

        /// <summary>
        /// Deletes old attack commands when the character has to move (and the attack info is no longer valid),
        /// so not physically attacking air. It also deletes the tile attack feedback.
        /// </summary>
        public void DeleteAimedAttackedCommand()
        {
            if (MyCharacterEntity.currentCharacterInfo.standbyAttackCommand.Count > 0)
            {
                for (int i = 0; i < MyCharacterEntity.currentCharacterInfo.standbyAttackCommand.Count; i++)
                {
                    List<TileBehaviour> tilesToSetNotAimed =
                        MyCharacterEntity.currentCharacterInfo.standbyAttackCommand[i].PeekGizmo();
                    if (tilesToSetNotAimed.Count > 0)
                    {
                        for (int j = 0; j < tilesToSetNotAimed.Count; j++)
                        {
                            tilesToSetNotAimed[j].SetTileStateFeedbackCharacterAiming(false);
                        }
                    }

                    tilesToSetNotAimed.Clear();
                }

                MyCharacterEntity.currentCharacterInfo.standbyAttackCommand.Clear();
            }
        }

        /// <summary>
        /// If the automatic moving system gets to disturbed by the two character occupying space, it's necessary to move
        /// the attack range of the characters.
        /// </summary>
        /// <param name="previousCommandAttack"></param>
        /// <param name="newPosition"></param>
        /// <param name="previousPosition"></param>
        public void MoveAimedAttackCommand(CommandAttack previousCommandAttack, Vector2Int newPosition,
            Vector2Int previousPosition)
        {
            if (previousCommandAttack != null)
            {
                // Each aimed position moves by the same offset as the character. Moving from (2,3)
                // to (3,3) turns an attack on (5,3) into one on (6,3), which is then clamped into
                // the grid.
                Vector2Int direction = newPosition - previousPosition;
                Vector2Int newAttackedPosition = previousCommandAttack.attackedPosition + direction;
                Vector2Int tileManagerSize = new Vector2Int(
                    currentLevelReferences.currentTileManager.myEntity.gridSizeX,
                    currentLevelReferences.currentTileManager.myEntity.gridSizeZ);
                newAttackedPosition = Utility.ClampVector2IntToGrid(newAttackedPosition, tileManagerSize);
                // The shifted attack is rebuilt as a new command, and its tiles are marked as
                // aimed again, because the old gizmo feedback was cleared above.
                CommandAttack newAttackCommand = new CommandAttack(0, this, newAttackedPosition);
                List<TileBehaviour> tilesToSetAimed = new List<TileBehaviour>(newAttackCommand.PeekGizmo());

                if (tilesToSetAimed.Count > 0)
                {
                    for (int i = 0; i < tilesToSetAimed.Count; i++)
                    {
                        tilesToSetAimed[i].SetTileStateFeedbackCharacterAiming(true);
                    }
                }

                MyCharacterEntity.currentCharacterInfo.standbyAttackCommand.Add(newAttackCommand);
            }
        }

        /// <summary>
        /// Is the character has a movement path, moves it to the state to execute the matching command
        /// </summary>
        /// <param name="newPath"></param>
        public void MoveCharacter(List<TileBehaviour> newPath)
        {
            MyCharacterEntity.currentCharacterInfo.movementPathTiles = new List<TileBehaviour>(newPath);
            StartMoveState();
        }

        /// <summary>
        /// Returns the tile in which the character is
        /// </summary>
        /// <returns></returns>
        public TileBehaviour GetTileBehaviour()
        {
            return MyCharacterEntity.currentCharacterInfo.currentTile;
        }

        private void SetNewTile(Vector2Int position)
        {
            if (MyCharacterEntity.currentCharacterInfo.currentTile != null)
            {
                MyCharacterEntity.currentCharacterInfo.currentTile.myEntity.CharacterInTile = null;
            }

            // The position must map to an existing tile, because newTile is used without a null
            // check. The old tile is cleared first so it no longer points at this character.
            TileBehaviour newTile = currentLevelReferences.currentTileManager.myEntity.GetTileInPosition(position);
            newTile.myEntity.CharacterInTile = this;
            MyCharacterEntity.currentCharacterInfo.currentTile = newTile;

            if (this is MechaBehaviour && newTile.myEntity.tileEffectState != null)
            {
                MasterController.Instance.tutorialManager?.InsertAndStartTutorialObjective(
                    TutorialObjectiveTileEffectsInfo.New()
                );
            }
        }

        public void PlayMyMovementSounds()
        {
            // Unity's integer Random.Range excludes the maximum, so any index from 0 to Count - 1
            // can be chosen. MovementSoundStringID must not be empty.
            var randomSoundIndex = UnityEngine.Random.Range(0, MyCharacterEntity.MovementSoundStringID.Count);
            SoundManager.Instance.PlaySound(MyCharacterEntity.MovementSoundStringID[randomSoundIndex]);
        }
        
        /// <summary>
        /// This method handles the rotation of the whole character to the provided position.
        /// The rotation is done in a way that the positive X axis is treated as forward, so a provided angle result of 90
        /// means the provided position is directly to the right.
        /// </summary>
        /// <param name="aimingPoint"></param>
        public void RotateCharacterFacingPosition(Vector3 aimingPoint)
        {
            // The angle is measured from -transform.forward, not forward, so after the turn it is
            // the model's back axis that points at aimingPoint. The result is added to the current
            // yaw rather than replacing it.
            float rotationAngle = Vector3.SignedAngle(-transform.forward, aimingPoint - transform.position,
                Vector3.up);
            transform.eulerAngles += new Vector3(0, rotationAngle, 0);
        }

        public void RotateCharacterByAngle(float angle)
        {
            // This sets an absolute yaw and drops any X and Z rotation.
            transform.eulerAngles = new Vector3(0, angle, 0);
        }

        public float GetCharacterCurrentRotation()
        {
            return transform.eulerAngles.y;
        }
        
        public void RotateCharacterTorsoFacingPosition(Vector3 aimingPoint)
        {
            // With no direction to face, the torso goes back to its default local rotation.
            if (aimingPoint == transform.position)
            {
                ResetCharacterTorsoRotation();
                return;
            }
            float rotationAngle = Vector3.SignedAngle(aimingPoint - transform.position, Vector3.back, Vector3.down);

            // This sets the world rotation, while RotateCharacterTorsoByAngle and
            // GetTorsoCurrentRotation work in local angles. A value read back here matches what
            // was set only when the parent has no yaw of its own.
            characterRotationPointWhenAttacking.eulerAngles = new Vector3(0, rotationAngle, 0);
        }

        public void RotateCharacterTorsoByAngle(float angle)
        {
            characterRotationPointWhenAttacking.localEulerAngles = new Vector3(0, angle, 0);
        }

        public float GetTorsoCurrentRotation()
        {
            return characterRotationPointWhenAttacking.localEulerAngles.y;
        }

        /// <summary>
        /// Resets the torso rotation back to its local default.
        /// </summary>
        public void ResetCharacterTorsoRotation()
        {
            characterRotationPointWhenAttacking.localRotation = Quaternion.identity;
        }

        #endregion


        #region Apply Effects

        /// <summary>
        /// Calls every effect state in the dictionary that has not been exited. Used to indicate when
        /// the character has to check whether to take damage from it persistent effects
        /// </summary>
        public void ApplyEffects()
        {
            if (MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.Count > 0)
            {
                // Effects are snapshotted into a list first, so an OnStartTurn call can add or
                // remove dictionary entries without breaking the loop. Effects added during the
                // loop do not run until the next call.
                List<CharacterEffectState> states =
                    new List<CharacterEffectState>(MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.Values);
                for (int i = 0; i < states.Count; i++)
                {
                    states[i].OnStartTurn();
                }
            }
        }

        #region Add Effects

        /// <summary>
        /// Tries to add an effect to the character, and calls the entering state function to perform the first effect
        /// </summary>
        /// <param name="newState"></param>
        public virtual void AddCharacterEffect(CharacterEffectState newState, ref bool hasInstantiatedEffect)
        {
            // Effects are keyed by myID, so a second effect with the same ID is dropped rather
            // than stacked. OnEnter runs after the Add, so the effect is already registered when
            // it starts.
            if (newState.CanEnterState() &&
                !MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.ContainsKey(newState.myID))
            {
                // The flag is only ever set to true here, so the caller has to start it as false.
                hasInstantiatedEffect = true;
                MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.Add(newState.myID, newState);
                newState.OnEnter();
            }
        }
        /// <summary>
        /// Tries to add an effect to the character, and calls the entering state function to perform the first effect
        /// </summary>
        /// <param name="newState"></param>
        public virtual void AddCharacterEffect(CharacterEffectState newState)
        {
            if (newState.CanEnterState() &&
                !MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.ContainsKey(newState.myID))
            {
                MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.Add(newState.myID, newState);
                newState.OnEnter();
            }
        }

        /// <summary>
        /// Removed an effect from the dictionary, and calls the exiting state function to perform the clean up of the effect if requierd 
        /// </summary>
        /// <param name="stateID"></param>
        public void RemoveCharacterEffect(int stateID)
        {
            // Removing an ID that is not present does nothing. OnExit runs while the effect is
            // still in the dictionary.
            if (MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.ContainsKey(stateID))
            {
                MyCharacterEntity.currentCharacterInfo.effectsOnCharacter[stateID].OnExit();
                MyCharacterEntity.currentCharacterInfo.effectsOnCharacter.Remove(stateID);
            }
        }

        /// <summary>Gets the tiles commands for healing</summary>
        /// <returns>The commands per module</returns>
        private List<Command> GetHealthPackCommands()
        {
            TileBehaviour myTile = MyCharacterEntity.currentCharacterInfo.currentTile;
            // currentTile must already be set, because myTile is used without a null check.
            if (this is MechaBehaviour && myTile.myEntity.tileEffectState is TileHealthPackEffectState)
            {
                return new List<Command>(myTile.myEntity.GetEffectsCommands(this, myTile));
            }

            return new List<Command>();
        }

        #endregion

        #endregion

        #region Health State

        /// <summary>
        /// Adds damage to the character health. If that health is less than 0, it sets the dead state
        /// </summary>
        public void AddDamage(int damage, CharacterBehaviour attacker)
        {
            // Damage is ignored once health is 0 or less. This means a dead character shows no
            // feedback and KillCharacter is never reached twice.
            if (MyCharacterEntity.CurrentHealth <= 0) return;
            MyCharacterEntity.CurrentHealth -= damage;

            Debug.Log(RepresentationPool.instance.prefab_DamageFeedbackCanvas);
            Debug.Log(this);
            Debug.Log(attacker);
            Debug.Log(transform);
            Debug.Log(currentLevelReferences);
            Debug.Log(currentLevelReferences.currentTileManager);
            Debug.Log(currentLevelReferences.currentTileManager.transform);
            Instantiate(RepresentationPool.instance.prefab_DamageFeedbackCanvas, transform.position,
                Quaternion.identity, currentLevelReferences.currentTileManager.transform)
                .GetComponent<InWorldHealthFeedbackCanvasBehaviour>()
                .Init(attacker, damage, false, currentLevelReferences.currentCameraBehaviour);

            PlayHitEffects(attacker != null);

            RefreshUI();
            if (MyCharacterEntity.CurrentHealth <= 0)
            {
                KillCharacter(attacker);
            }

            CheckIfInGameCanvasHasToAppear(false);

            // Mechas advance this contract by the damage taken, and only in Flee objective levels.
            if (this is MechaBehaviour && currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.Flee)
            {
                MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.ProgressDeadlineInActiveChallenge("upg_attackCostLessAP", damage);
            }
        }

        /// <summary>
        /// Adds health to the character
        /// </summary>
        public void AddHealth(int healthToAdd, CharacterBehaviour attacker)
        {
            // Health is not clamped to MaxHealth here, and dead characters are not skipped.
            MyCharacterEntity.CurrentHealth += healthToAdd;
            Instantiate(RepresentationPool.instance.prefab_HealFeedbackCanvas, transform.position, Quaternion.identity,
                    currentLevelReferences.currentTileManager.transform)
                .GetComponent<InWorldHealthFeedbackCanvasBehaviour>().Init(attacker, healthToAdd, true,
                    currentLevelReferences.currentCameraBehaviour);
            
            Instantiate(RepresentationPool.instance.fx_healed, transform);
            
            RefreshUI();
            CheckIfInGameCanvasHasToAppear(false);
        }

        /// <summary>
        /// Calls the Set dead state. Used mainly to allow health to be negative at the instant this method is called
        /// </summary>
        public virtual void KillCharacter(CharacterBehaviour _killer)
        {
            // Subscribers are notified before health is reset to 0, so they still see the value
            // left by the hit, which may be negative.
            OnCharacterKilled?.Invoke(this);
            MyCharacterEntity.CurrentHealth = 0;
            // The death command is put at the front of the execute queue, so it runs before any
            // commands already waiting.
            currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExecuteQueueAtStart(new CommandDie(0, this, _killer, true));
        }

        #endregion

        #region Impacted Preview

        /// <summary>
        /// Adds damage to the character health preview. 
        /// </summary>
        public void AddDamagePreview(int damageToAdd, out int damageAdded)
        {
            damageAdded = 0;
            // A character already at 0 preview health takes no further preview damage and reports
            // 0.
            if (MyCharacterEntity.CurrentHealthPreview > 0)
            {
                // The preview is clamped to [0, MaxHealth], and damageAdded is the real drop. With
                // a preview of 3 and 5 damage, the preview becomes 0 and damageAdded is 3.
                int newDamage =
                    Mathf.Clamp(MyCharacterEntity.CurrentHealthPreview - damageToAdd, 0, MyCharacterEntity.MaxHealth);
                damageAdded = Mathf.Abs(newDamage - MyCharacterEntity.CurrentHealthPreview);
                MyCharacterEntity.CurrentHealthPreview = newDamage;

                RefreshUI();
                CheckCharacterMaterial();
            }
        }

        /// <summary>
        /// Adds health to the character health preview. 
        /// </summary>
        public void AddHealthPreview(int healthToAdd, out int healthAdded)
        {
            // Unlike damage preview, healing applies even at 0 preview health. With MaxHealth 10,
            // a preview of 8 and 5 healing, the preview becomes 10 and healthAdded is 2.
            int newHealth =
                Mathf.Clamp(MyCharacterEntity.CurrentHealthPreview + healthToAdd, 0, MyCharacterEntity.MaxHealth);
            healthAdded = Mathf.Abs(newHealth - MyCharacterEntity.CurrentHealthPreview);
            MyCharacterEntity.CurrentHealthPreview = newHealth;

            RefreshUI();
        }

        /// <summary>
        /// Sets the character health preview to the specified amount
        /// </summary>
        /// <param name="healthToSet"></param>
        public void SetHealthPreview(int healthToSet)
        {
            MyCharacterEntity.CurrentHealthPreview = healthToSet;

            RefreshUI();
            CheckCharacterMaterial();
        }

        /// <summary>
        /// Returns the current health preview
        /// </summary>
        public int GetHealthPreview()
        {
            return MyCharacterEntity.CurrentHealthPreview;
        }

        #endregion

        #region Heat State

        /// <summary>
        /// Returns the extra damage multiplier the character receives while heated
        /// </summary>
        public float GetExtraDamageMultiplier()
        {
            return MyCharacterEntity.HeatedStateExtraDamageReceivedMultiplier;
        }

        /// <summary>
        /// Instantiate the impact preview icon on top of the character
        /// </summary>
        public virtual void AddImpactIconPreview(ref bool hasInstantiatedPreview, ref bool hasInstantiatedDeathPreview)
        {
            if (GetHealthPreview() <= 0)
            {
                // At most one death icon exists at a time. It replaces the visible overheat icon
                // if there is one, and otherwise the impact icon.
                if (deathPreviewIcon == null)
                {
                    hasInstantiatedDeathPreview = true;
                    if (myCharacterEntity is MechaEntity)
                    {
                        deathPreviewIcon = Instantiate(RepresentationPool.instance.prefab_MechaDeathPreviewIcon,
                            transform);
                    }
                    else
                    {
                        deathPreviewIcon = Instantiate(RepresentationPool.instance.prefab_DeathPreviewIcon,
                            transform);
                    }

                    deathPreviewIcon.GetComponent<MoveObjectWorldToRectTransform>().Init(
                        currentLevelReferences.currentCameraBehaviour.cameraComponent, gameObject,
                        new Vector3(0, 0.2f, 0));
                    if (overheatedPreviewIcon != null)
                    {
                        overheatedPreviewIcon.SetActive(false);
                    }
                    else if (impactPreviewIcon != null)
                    {
                        impactPreviewIcon.SetActive(false);
                    }
                }
            }
            else if (impactPreviewIcon == null)
            {
                hasInstantiatedPreview = true;
                impactPreviewIcon =
                    Instantiate(RepresentationPool.instance.prefab_ImpactPreviewIcon, transform);

                impactPreviewIcon.GetComponent<MoveObjectWorldToRectTransform>().Init(
                    currentLevelReferences.currentCameraBehaviour.cameraComponent, gameObject,
                    new Vector3(0, 0.2f, 0));
                ChangeBetweenFlags(true);
            }
        }

        /// <summary>
        /// Instantiates the overheated preview icon on top of enemies that overheat in the preview
        /// </summary>
        public void AddOverheatedIconPreview(ref bool hasInstantiatedOverheatedPreview)
        {
            // Only enemies that are alive in the preview and overheated in it get this icon, and
            // only once. It hides the impact icon while shown.
            if (this.myCharacterEntity is EnemyEntity && MyCharacterEntity.IsOverheatedInPreview &&
                overheatedPreviewIcon == null && GetHealthPreview() > 0)
            {
                hasInstantiatedOverheatedPreview = true;
                overheatedPreviewIcon =
                    Instantiate(RepresentationPool.instance.prefab_OverheatedPreviewIcon, transform);

                overheatedPreviewIcon.GetComponent<MoveObjectWorldToRectTransform>().Init(
                    currentLevelReferences.currentCameraBehaviour.cameraComponent, gameObject,
                    new Vector3(0, 0.2f, 0));

                if (impactPreviewIcon != null)
                {
                    impactPreviewIcon.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Destroy the impact preview icon found on top of the character
        /// </summary>
        public virtual void RemoveImpactIconPreview()
        {
            if (impactPreviewIcon != null)
            {
                ChangeBetweenFlags(false);
                Destroy(impactPreviewIcon);
            }
        }

        public virtual void RemoveDeathIconPreview()
        {
            if (deathPreviewIcon != null)
            {
                // The icon to restore follows the same order used when hiding: the overheat icon
                // first, otherwise the impact icon.
                if (overheatedPreviewIcon != null)
                {
                    overheatedPreviewIcon.SetActive(true);
                }
                else if (impactPreviewIcon != null)
                {
                    impactPreviewIcon.SetActive(true);
                }

                Destroy(deathPreviewIcon);
            }
        }

        /// <summary>
        /// If the oerheated state is no longer present in the character heat preview, it destroys the icon.
        /// </summary>
        public void TryDeleteOverheatedIconPreview(ref bool hasDeletedOverheatedPreview)
        {
            // The flag is set whenever the preview is below MaxHeat, even if no icon existed to
            // remove.
            if (GetHeatPreview() < MyCharacterEntity.MaxHeat)
            {
                hasDeletedOverheatedPreview = true;
                RemoveOverheatedIconPreview();
            }
        }

        /// <summary>
        /// Destroys the overheatedd preview warning. Could be called outside, but it's safe to use
        /// </summary>
        public void RemoveOverheatedIconPreview()
        {
            if (overheatedPreviewIcon != null)
            {
                // The impact icon is shown again because the overheat icon had hidden it.
                if (impactPreviewIcon != null)
                {
                    impactPreviewIcon.SetActive(true);
                }

                Destroy(overheatedPreviewIcon);
            }
        }

        #endregion

        public int GetMaxHealth()
        {
            return MyCharacterEntity.MaxHealth;
        }

        public void ApplyTileEffects()
        {
            var entity = MyCharacterEntity.currentCharacterInfo.currentTile.myEntity;

            var commands = entity.GetEffectsCommands(this, MyCharacterEntity.currentCharacterInfo.currentTile);
            // A null command list means the tile has nothing to apply, and nothing is queued.
            if (commands != null)
            {
                if (MyCharacterEntity.HasAvernusPerk && entity.tileEffectState.Id.Equals("FxF") ||
                    MyCharacterEntity.HasFimbulwinterPerk && entity.tileEffectState.Id.Equals("FxI"))
                {
                    // Damage commands are stripped when the perk matches the tile effect Id. The
                    // index is stepped back after each removal so the element that slides into its
                    // place is not skipped.
                    for (var index = 0; index < commands.Count; index++)
                    {
                        if (commands[index] is AddDamageToIDamageableCommand)
                        {
                            commands.RemoveAt(index);
                            index--;
                        }
                    }
                }

                currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueue(commands);
            }
        }

        /// <summary>
        /// Sets the necessary variables for the character to have Invincibility
        /// </summary>
        public virtual void SetCharacterAsInvincible()
        {
            // Old particles are destroyed first, so repeated calls never leave more than one
            // particle object.
            DestroyInvincibleParticles();
            MyCharacterEntity.currentCharacterInfo.isInvincible = true;
            invencibilityParticles = Instantiate(RepresentationPool.instance.fx_invincibility, transform);
            
            if (infoFlag != null)
            {
                infoFlag.GetComponent<InfoFlagBehaviour>().SetInvicibility(true);
            }
        }

        /// <summary>
        /// Resets the necessary variables for the character to have Invincibility
        /// </summary>
        public virtual void DeleteCharacterInvincibility()
        {
            MyCharacterEntity.currentCharacterInfo.isInvincible = false;
            DestroyInvincibleParticles();

            if (infoFlag != null)
            {
                infoFlag.GetComponent<InfoFlagBehaviour>().SetInvicibility(false);
            }
        }

        public void DestroyInvincibleParticles()
        {
            if (invencibilityParticles != null)
            {
                Destroy(invencibilityParticles);
            }
        }

        /// <summary>
        /// Called when the character gains heat, such as when it attacks. The function checks if the character has entered the overheat stated after gaining heat,
        /// so if OverheatStates should be initialized or deleted
        /// This function should be called from executing states since it only controls the effect and not the icon and damage over time.
        /// </summary>
        /// <param name="heatToAdd">The amount of heat to add</param>
        public void AddHeatAndRefreshHeatState(int heatToAdd)
        {
            AddHeatNoRefreshState(heatToAdd);
            CheckHeatStates();
        }

        public void AddHeatNoRefreshState(int heatToAdd)
        {
            // Zero or negative heat is ignored here, so no feedback canvas or contract progress
            // happens for it. Heat is clamped to [0, MaxHeat].
            if (heatToAdd <= 0)
                return;
            RunManagerEntity runManagerEntity = MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity;

            MyCharacterEntity.CurrentHeat = Mathf.Clamp(MyCharacterEntity.CurrentHeat + heatToAdd, 0,
                MyCharacterEntity.MaxHeat);
            RefreshUI();

            Instantiate(RepresentationPool.instance.prefab_HeatFeedbackCanvas, transform.position,
                Quaternion.identity, currentLevelReferences.currentTileManager.transform)
                .GetComponent<InWorldHeatFeedbackCanvasBehaviour>()
                .Init(heatToAdd, currentLevelReferences.currentCameraBehaviour);

            if (this is MechaBehaviour)
            {
                // Only mechas advance contracts with heat. The amount passed is the requested
                // heat, not the clamped gain.
                runManagerEntity.Contracts.ProgressInActiveChallenge("upg_ShopSales", heatToAdd);

                if (RepresentationPool.instance.allStoreContractsInGame.ContainsKey("upg_initialRandomStunt"))
                {
                    int baseHeat = RepresentationPool.instance.allStoreContractsInGame["upg_initialRandomStunt"]
                        .GetPermanentUpgradeCuantitativeEffect();
                    // The comparison uses heat after the addition.
                    if (MyCharacterEntity.CurrentHeat > baseHeat)
                    {
                        runManagerEntity.Contracts.ProgressDeadlineInActiveChallenge("upg_initialRandomStunt", baseHeat);
                    }
                }
            }

            RefreshUI();
        }

        /// <summary>
        /// Called when the character loses heat, such as at the start of the turn or when it's healed. The function checks if the character is still in the overheat state after losing heat,
        /// so if OverheatStates should be initialized or deleted
        /// This function should be called from executing states since it only controls the effect and not the icon and damage over time.
        /// </summary>
        /// <param name="heatToRemove">The amount of heat to remove</param>
        public void RemoveHeat(int heatToRemove)
        {
            // Heat is clamped to [0, MaxHeat]. There is no sign guard here, so a negative value
            // raises heat. CheckHeatStates runs before RefreshUI and ends by refreshing the
            // material.
            MyCharacterEntity.CurrentHeat =
                Mathf.Clamp(MyCharacterEntity.CurrentHeat - heatToRemove, 0, MyCharacterEntity.MaxHeat);
            CheckHeatStates();
            RefreshUI();
        }

        /// <summary>
        /// Checks at what heat state the character is, and starts the effect. It also calls for the UI to update
        /// This function should be called from executing states since it only controls the effect and not the icon and damage over time.
        /// </summary>
        public void CheckHeatStates()
        {
            TutorialManager tm = MasterController.Instance.tutorialManager;
            if (MyCharacterEntity.IsHeated && tm != null)
            {
                TutorialObjective objective;
                if (!(this is MechaBehaviour))
                {
                    objective = TutorialObjectiveEnemyHeatEffectsInfo.New();
                }
                else
                {
                    objective = TutorialObjectiveHeatEffectsInfo.New();
                }

                tm.InsertAndStartTutorialObjective(objective);
            }

            if (MyCharacterEntity.IsOverheated)
            {
                int counter = 0;
                for (int i = 0; i < currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count; i++)
                {
                    if (currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i].MyCharacterEntity
                        .IsOverheated)
                    {
                        counter++;
                    }
                }

                // Progress counts only when exactly three entries of activeMechasInLevel are
                // overheated at the same time. This runs for enemies too, since an enemy can also
                // enter this branch.
                if (counter == 3)
                {
                    MasterController.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts
                        .ProgressInActiveChallenge("upg_combatEndRepair", 1);
                }

                // AddCharacterEffect ignores an ID that is already present, so repeated checks
                // while overheated never stack the state. The tutorial objective below is still
                // inserted on each call.
                AddCharacterEffect(new CharacterOverheatedState((int) MecaEntityStateID.OverHeatState, this));

                if (tm != null)
                {
                    TutorialObjective objective;
                    if (this is MechaBehaviour)
                    {
                        if (tm.MyEntity.currentAct > 3)
                        {
                            objective = TutorialObjectiveOverheatEffectsTaunt.New();
                        }
                        else
                        {
                            objective = TutorialObjectiveOverheatEffectsInfo.New();
                        }
                    }
                    else
                    {
                        objective = TutorialObjectiveEnemyOverheatEffectsInfo.New();
                    }

                    tm.InsertAndStartTutorialObjective(objective);
                }
            }
            else
            {
                // This is a no-op when the overheated state is not present.
                RemoveCharacterEffect((int) MecaEntityStateID.OverHeatState);
            }

            CheckCharacterMaterial();
        }

        /// <summary>
        /// Adds heat to the character heat preview. Limited by 0 and the max heat. Shows the overehated icon when reaching the appropiate preview
        /// </summary>
        public void AddHeatPreview(int heatToAdd, out int heatAdded)
        {
            // Heat preview is clamped to [0, MaxHeat]. With MaxHeat 6, a preview of 4 and 5 added,
            // the preview becomes 6 and heatAdded is 2.
            int newHeat = Mathf.Clamp(MyCharacterEntity.CurrentHeatPreview + heatToAdd, 0, MyCharacterEntity.MaxHeat);
            heatAdded = Mathf.Abs(newHeat - MyCharacterEntity.CurrentHeatPreview);
            MyCharacterEntity.CurrentHeatPreview = newHeat;
            if (MyCharacterEntity.IsOverheatedInPreview)
            {
                TryInstantiateOverheatedPreviewFeedback();
            }
            else
            {
                TryDeleteOverheatedPreviewFeedback();
            }

            RefreshUI();
        }

        /// <summary>
        /// Returns the current heat preview so effects can control
        /// </summary>
        /// <returns></returns>
        public int GetHeatPreview()
        {
            return MyCharacterEntity.CurrentHeatPreview;
        }

        public void TryDeleteOverheatedPreviewFeedback()
        {
            if (overheatedParticles != null)
            {
                Destroy(overheatedParticles);
            }
        }

        #region Attack Mode

        /// <summary>
        /// Calls for the active module attack ranges to be calculated for the UI and tile feedback to appear
        /// </summary>
        /// <returns></returns>
        public List<TileBehaviour> GetActiveModuleTilesRangePositions()
        {
            if (MyCharacterEntity.ActiveModuleEntity != null)
            {
                // An empty list is returned when there is no module, too few action points, a dead
                // preview or no command. The returned list is always a new copy.
                if (MyCharacterEntity.HasEnoughActionPointsToAttackWithCurrentWeapon &&
                    MyCharacterEntity.CurrentHealthPreview > 0)
                {
                    Command command = MyCharacterEntity.ActiveModuleEntity.GetWeaponRangeAreaCommand(this);
                    if (command != null)
                    {
                        return new List<TileBehaviour>(command.PeekGizmo());
                    }
                }
            }

            return new List<TileBehaviour>();
        }

        /// <summary>
        /// Calls for the active module attack effects to be calculated for the UI and tile feedback to appear
        /// </summary>
        /// <returns></returns>
        public List<TileBehaviour> GetActiveModuleTilesEffectPosition(TileBehaviour selectedTile)
        {
            if (MyCharacterEntity.ActiveModuleEntity != null)
            {
                if (MyCharacterEntity.HasEnoughActionPointsToAttackWithCurrentWeapon &&
                    MyCharacterEntity.CurrentHealthPreview > 0)
                {
                    Command command =
                        MyCharacterEntity.ActiveModuleEntity.GetWeaponImpactAreaCommand(this,
                            selectedTile.myEntity.GetTileCoordinates());
                    if (command != null)
                    {
                        return new List<TileBehaviour>(command.PeekGizmo());
                    }
                }
            }

            return new List<TileBehaviour>();
        }

        public bool CanCharacterAttack(TileBehaviour selectedTile)
        {
            // ActiveModuleEntity must be set, because it is used without a null check.
            return MyCharacterEntity.ActiveModuleEntity.CanAttack(selectedTile) &&
                   MyCharacterEntity.CurrentHealthPreview > 0;
        }

        #endregion

        #region Attack Commands

        public void AttackWithCommands(List<Command> attackCommands)
        {
            // The commands are copied and placed at the front of the execute queue before the
            // attacking state starts.
            currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueueAtStart(new List<Command>(attackCommands));
            StartAttackingState();
        }

        /// <summary>
        /// Returns the current character damage. Used to make buffed enemies generate more damage when attacking
        /// </summary>
        public virtual int GetCurrentCharacterDamage()
        {
            return myCharacterEntity.CurrentCharacterDamage;
        }

        #endregion

        public virtual void RefreshUI()
        {
            // This needs currentLevelReferences and infoFlag, so it can only run after Init.
            currentLevelReferences.currentUIManager.RefreshInGameHealthAndHeat();
            infoFlag.Refresh();
            if (this is MechaBehaviour)
            {
                currentLevelReferences.currentUIManager.currentAttackModeUI.RefreshModuleInfo(MyCharacterEntity
                    .ActiveModuleEntity);
            }
        }

        public delegate void KillCharacterDelegate(CharacterBehaviour character);
    }
}
