/*
 * Tile element that can be damaged and destroyed. Init subscribes ApplyTileEffects to the level
 * manager's enemy-turn event, so on each enemy turn the element's tile supplies effect commands
 * that are queued on the level manager; OnDestroy removes the subscription. The entity holds two
 * health values: currentHealth, which AddDamage changes, and currentHealthPreview, which the
 * preview methods change and each real hit resets. Impact and death preview icons are created
 * lazily and swapped when preview health reaches zero. DestroyElement clears the tile, leaves
 * debris, updates objective and building stats, and destroys the GameObject.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

public class TileElementBehaviourDamageable : TileElementBehaviour, IDamageable
{
    protected GameObject impactPreviewIcon;
    protected GameObject deathPreviewIcon;

    public override void Init(TileElementEntity newEntity, LevelReferences _currentLevelReferences, TileBehaviour _currentTile)
    {
        base.Init(newEntity, _currentLevelReferences, _currentTile);

        currentLevelReferences.currentLevelManager.OnEnemyTurnApplyTileEffects += ApplyTileEffects;
    }

    public virtual void AddDamage(int damage, CharacterBehaviour attacker)
    {
        // Hits on an element already at 0 are ignored: there is no damage, no feedback and no UI
        // refresh.
        if(MyEntity.currentHealth > 0)
        {
            MyEntity.currentHealth -= damage;
            // Resyncing the preview to the real value discards any pending preview damage.
            MyEntity.currentHealthPreview = MyEntity.currentHealth;

            // Health is floored at 0. For example, 300 health taking 500 damage ends at 0, not
            // -200. Unity defers Destroy to the end of the frame, so the feedback below can still
            // use this transform after DestroyElement.
            if (MyEntity.currentHealth <= 0)
            {
                MyEntity.currentHealth = 0;
                DestroyElement();
            }


            GameObject damageFeedbackObj = Instantiate(RepresentationPool.instance.prefab_DamageFeedbackCanvas, transform.position, Quaternion.identity, currentLevelReferences.currentTileManager.transform);
            InWorldHealthFeedbackCanvasBehaviour healthFeedback = damageFeedbackObj.GetComponent<InWorldHealthFeedbackCanvasBehaviour>();
            // The feedback shows the full damage passed in, not the health actually lost: 500
            // damage on 300 health shows 500.
            healthFeedback.Init(attacker, damage, false, currentLevelReferences.currentCameraBehaviour);

            RefreshUI();
        }
    }


    public virtual void AddDamagePreview(int damageToAdd, out int damageAdded)
    {
        damageAdded = 0;

        if (MyEntity.currentHealthPreview > 0)
        {
            // Preview health is clamped to [0, maxHealth], and damageAdded is the amount actually
            // taken. For example, preview 150 and damageToAdd 400 give healthtoSet 0 and
            // damageAdded 150.
            int healthtoSet = Mathf.Clamp(MyEntity.currentHealthPreview - damageToAdd, 0, MyEntity.maxHealth);
            damageAdded = Mathf.Abs(healthtoSet - MyEntity.currentHealthPreview);
            MyEntity.currentHealthPreview = healthtoSet;

            RefreshUI();
        }
    }

    public int GetHealthPreview()
    {
        return MyEntity.currentHealthPreview;
    }

    public virtual void SetHealthPreview(int healthToSet)
    {
        // No clamping is applied here, unlike AddDamagePreview.
        MyEntity.currentHealthPreview = healthToSet;
        RefreshUI();
    }

    public int GetMaxHealth()
    {
        return MyEntity.maxHealth;
    }

    /// <summary>
    /// Both ref flags are only ever set to true, never reset, so a caller can collect them across
    /// several elements.
    /// </summary>
    public void AddImpactIconPreview(ref bool hasInstantiatedPreview, ref bool hasInstantiatedDeathPreview)
    {
        if (GetHealthPreview() <= 0)
        {
            // The death icon is created once; while it exists, repeated calls do nothing.
            if(deathPreviewIcon == null)
            {
                if(gameObject != null)
                {
                    hasInstantiatedDeathPreview = true;
                    GameObject deathRep;
                    // Beacons and level objectives use the death icon, and every other element
                    // uses the destroy icon.
                    if(this is TileElementBehaviourInstantiatorBeacon || this is TileElementBehaviourLevelObjective)
                    {
                        deathRep = RepresentationPool.instance.prefab_DeathPreviewIcon;
                    }
                    else
                    {
                        deathRep = RepresentationPool.instance.prefab_DestroyPreviewIcon;
                    }
                    deathPreviewIcon = Instantiate(deathRep, transform);
                    deathPreviewIcon.GetComponent<MoveObjectWorldToRectTransform>().Init(currentLevelReferences.currentCameraBehaviour.cameraComponent, this.gameObject, new Vector3(0f,0.5f,0f));

                    if (impactPreviewIcon != null)
                    {
                        // The impact icon is hidden, not destroyed, so RemoveDeathIconPreview can
                        // show it again.
                        impactPreviewIcon.SetActive(false);
                    }
                }
            }
        }
        else
        {
            if (impactPreviewIcon == null)
            {
                hasInstantiatedPreview = true;
                impactPreviewIcon = Instantiate(RepresentationPool.instance.prefab_ImpactPreviewIcon, transform);
                impactPreviewIcon.GetComponent<MoveObjectWorldToRectTransform>().Init(currentLevelReferences.currentCameraBehaviour.cameraComponent, this.gameObject, new Vector3(0f, 0.5f, 0f));
            }
        }
    }

    public void RemoveImpactIconPreview()
    {
        if (impactPreviewIcon != null)
        {
            Destroy(impactPreviewIcon);
        }
    }

    public void RemoveDeathIconPreview()
    {
        if (deathPreviewIcon != null)
        {
            if (impactPreviewIcon != null)
            {
                // This re-shows the impact icon that was hidden when the death icon appeared.
                impactPreviewIcon.SetActive(true);
            }
            Destroy(deathPreviewIcon);
        }
    }

    public virtual void DestroyElement()
    {
        // Objetivo de level
        if (MyEntity is TileElementLevelObjetive)
        {
            SoundManager.Instance.PlaySound("Generator_destroyed_sound", false);
            // Adding the camera-follow command at the start of the queue places it ahead of
            // commands already queued.
            currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExecuteQueueAtStart(
                new CommandStartCameraStateFollowingGameObject(2f, currentLevelReferences.currentLevelManager.currentLevelReferences.currentCameraBehaviour, this.gameObject, 3f)); ;
            Instantiate(RepresentationPool.instance.fx_objectiveDeath, MyEntity.currentTile.transform);
            // In Defend levels, losing an objective advances the "upg_health" challenge deadline
            // by one.
            if (currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective == RunNodeTypeCombat.ObjectiveType.Defend)
            {
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.ProgressDeadlineInActiveChallenge("upg_health", 1);
            }
            // The objective is removed before DetectIfGameHasEnded runs below, so the end check
            // sees the shortened list.
            currentLevelReferences.currentLevelManager.MyEntity.levelObjectives.Remove(this);
        }


        if(MyEntity.currentTile != null)
        {
            // The tile no longer references this element as its occupant.
            MyEntity.currentTile.myEntity.ElementInTile = null;
        }

        // Debris
        GameObject debrisObj = Instantiate(RepresentationPool.instance.GetDecorationRepresentation("Debris", RepresentationPool.BiomeType.Snow), MyEntity.currentTile.transform);
        ObstacleSpritesViewer debrisObjViewer = debrisObj.GetComponent<ObstacleSpritesViewer>();
        debrisObjViewer.Init(currentLevelReferences.currentCameraBehaviour);

        currentLevelReferences.currentLevelManager.DetectIfGameHasEnded();

        if (MyEntity is TileElementDestroyableObstacle)
        {
            SoundManager.Instance.PlaySound("Building_destroyed_sound", false);
            Instantiate(RepresentationPool.instance.fx_buildingDestroyed, MyEntity.currentTile.transform);
            currentLevelReferences.currentLevelManager.MyEntity.levelStats.AddOneBuildingDestroyed();
        }

        Destroy(this.gameObject);
    }

    private void OnDestroy()
    {
        // Guarded because OnDestroy also runs for objects whose Init never set the references, or
        // after the level manager is gone.
        if (currentLevelReferences != null && currentLevelReferences.currentLevelManager != null)
        {
            currentLevelReferences.currentLevelManager.OnEnemyTurnApplyTileEffects -= ApplyTileEffects;
        }
    }

    public TileBehaviour GetTileBehaviour()
    {
        return MyEntity.currentTile;
    }

    /// <summary>
    /// Empty hook that subclasses override; every health change above calls it.
    /// </summary>
    public virtual void RefreshUI()
    {
    }

    public void ApplyTileEffects()
    {
        // The tile is asked for effect commands with this element as target; a null result queues
        // nothing.
        List<Command> commands = MyEntity.currentTile.myEntity.GetEffectsCommands(this, MyEntity.currentTile);

        if (commands != null)
        {
            currentLevelReferences.currentLevelManager.MyEntity.AddCommandListToExecuteQueue(commands);
        }
    }
}
