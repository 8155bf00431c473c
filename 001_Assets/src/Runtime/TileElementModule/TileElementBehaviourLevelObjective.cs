/*
 * Level objective element with two modes, chosen by entity type. A TileElementLevelObjetive
 * registers in the level manager's objectives and drives an info flag that is visible only while
 * preview health is above zero and below max. Every damage or preview change re-checks the flag. A
 * TileElementObjectiveFlee instead marks the tiles within radius 2 as flee targets and destroys
 * its own GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileElementBehaviourLevelObjective : TileElementBehaviourDamageable
{
    [SerializeField] InfoFlagObjectiveBehaviour infoFlag;
    TileElementEntity myTileElelementEntity;    

    public override void Init(TileElementEntity newEntity, LevelReferences _currentLevelReferences, TileBehaviour _currentTile)
    {
        myTileElelementEntity = newEntity;
        base.Init(newEntity, _currentLevelReferences, _currentTile);

        if (MyEntity is TileElementLevelObjetive)
        {
            currentLevelReferences.currentLevelInitializatorEntity.currentLevelManagerEntity.levelObjectives.Add(this);

            infoFlag.Init(this, currentLevelReferences);
        }
        else if (MyEntity is TileElementObjectiveFlee)
        {
            SetTilesAsFleeObjective();
            // The flee marker leaves no object behind; OnDestroy removes the event subscription
            // made in base Init.
            Destroy(transform.gameObject);
        }
    }

    public override void AddDamage(int damage, Characters.CharacterBehaviour attacker)
    {
        base.AddDamage(damage,attacker);
        CheckIfInGameCanvasHasToAppear();
    }

    public override void AddDamagePreview(int damageToAdd, out int damageAdded)
    {
        base.AddDamagePreview(damageToAdd, out damageAdded);
        CheckIfInGameCanvasHasToAppear();
    }

    public override void SetHealthPreview(int healthToSet)
    {
        base.SetHealthPreview(healthToSet);
        CheckIfInGameCanvasHasToAppear();
    }

    void SetTilesAsFleeObjective()
    {
        List<TileBehaviour> tilesToCalculate = currentLevelReferences.currentTileManager.myEntity.CalculateTilesInCircleWithInterior(MyEntity.currentTile, 2, false, true, true);
        for (int i = 0; i < tilesToCalculate.Count; i++)
        {
            // Tiles already listed are skipped, so overlapping flee areas add each tile only once.
            if (!currentLevelReferences.currentLevelInitializatorEntity.currentLevelManagerEntity.tilesToFlee.Contains(tilesToCalculate[i]))
            {
                currentLevelReferences.currentLevelInitializatorEntity.currentLevelManagerEntity.tilesToFlee.Add(tilesToCalculate[i]);

                tilesToCalculate[i].SetTileStateFeedbackFleeObjective(true);
            }
        }

        myTileElelementEntity.currentTile.myEntity.damageableElementsInTile.Clear();
    }

    public void CheckIfInGameCanvasHasToAppear()
    {
        bool hasToAppear;
        // The flag is hidden at full health and at zero. With max 1000, preview 600 shows it,
        // while 1000 or 0 hides it.
        if(myTileElelementEntity.currentHealthPreview > 0 && myTileElelementEntity.currentHealthPreview != myTileElelementEntity.maxHealth)
        {
            hasToAppear = true;
        }
        else
        {
            hasToAppear = false;
        }

        infoFlag?.gameObject.SetActive(hasToAppear);

        // These null checks let the method run when no flag is assigned or before the level
        // references are set.
        if (currentLevelReferences != null && infoFlag != null)
        {
            infoFlag.rectTransform.position = currentLevelReferences.currentCameraBehaviour.cameraComponent.WorldToScreenPoint(infoFlag.positionInWorld);
        }
    }

    public override void RefreshUI()
    {
        // Flee markers have no flag to refresh.
        if (MyEntity is TileElementLevelObjetive)
        {
            infoFlag.Refresh();
        }
    }
}
