/*
 * Scene component for one map tile. Init ties it to a TileEntity and the level references, and
 * must run before the effect methods, which use both. The tile keeps at most one effect. Adding an
 * effect subscribes the tile to the level manager's player-turn-start event. Each turn start
 * counts the effect's remaining turns down, and at zero the effect is cleared and its object
 * destroyed after a short animation. The component also toggles map border pieces and the move,
 * attack, damage, heal, spawn, flee and aiming markers. It also destroys the decoration, obstacle
 * and floor objects placed on the tile.
 */
using System.Collections;
using UnityEngine;

public class TileBehaviour : MonoBehaviour
{
    public TileEntity myEntity;
    public LevelReferences currentLevelReferences;

    [SerializeField]
    GameObject selectedTileSprite;
    [SerializeField]
    SpriteRenderer spriteStateMoveGizmo;
    [SerializeField]
    SpriteRenderer spriteStateAttackGizmo;
    [SerializeField]
    SpriteRenderer spriteStateDamageGizmo;
    [SerializeField]
    SpriteRenderer spriteStatePlayerSpawnGizmo;
    [SerializeField]
    SpriteRenderer spriteStateEnemyAiming;
    [SerializeField]
    SpriteRenderer spriteStateFleeObjective;
    [SerializeField]
    SpriteRenderer spriteStateHealGizmo;

    [SerializeField]
    Transform elementInTileTransform;

    [SerializeField]
    public GameObject mapBorderUp = null;
    [SerializeField]
    public GameObject mapBorderRight = null;
    [SerializeField]
    public GameObject mapBorderDown = null;
    [SerializeField]
    public GameObject mapBorderLeft = null;

    [HideInInspector]
    public GameObject myDecorationObject = null;
    [HideInInspector]
    public GameObject myObstacleObject = null;
    [HideInInspector]
    public GameObject myDestObstacleObject = null;
    [HideInInspector]
    public GameObject myFloorSprite = null;
    [HideInInspector]
    public TileWaterBorder tileWaterBorders = null;

    private GameObject tileEffectObject = null;

    int aimCountInt;

    #region BASIC FUNCTIONS
    public void Init(TileEntity _myEntity, LevelReferences _currentLevelReferences)
    {
        myEntity = _myEntity;
        currentLevelReferences = _currentLevelReferences;
    }
    #endregion

    #region TILE EFFECT FUNCTIONS
    public void OnPlayerTurnStart()
    {
        // Example: an effect starting with 3 turns drops to 2, 1 and then 0, and is removed on the
        // third player-turn start.
        myEntity.tileEffectState.remainingTurns--;
        if (myEntity.tileEffectState.remainingTurns <= 0)
        {
            RemoveTileEffect(false);
        }
    }
    public void AddTileEffect(TileElementBehaviourEffect effectToAdd)
    {

        // && binds tighter than ||, so water tiles reject effects whatever they hold, and so do
        // tiles holding a level-objective element. The rejected effect's object is destroyed.
        if (myEntity.ElementInTile != null && myEntity.ElementInTile is TileElementBehaviourLevelObjective || myEntity.IsWater)
        {
            Destroy(effectToAdd.gameObject);
            return;
        }

        if (myEntity.tileEffectState != null)
        {
            // An existing effect is removed at once, which also drops its event subscription, so
            // the handler is never added twice.
            RemoveTileEffect(true);
        }

        currentLevelReferences.currentLevelManager.OnPlayerTurnStartReduceTurnsForTileEffects += OnPlayerTurnStart;

        myEntity.tileEffectState = effectToAdd.MyEntity.tileElementEffect;
        // The effect's game object is kept so it can be destroyed when the effect ends.
        tileEffectObject = effectToAdd.gameObject;
    }

    public void RemoveTileEffect(bool executeInmediatly)
    {
        if (myEntity.tileEffectState != null)
        {
            myEntity.tileEffectState = null;
            if (executeInmediatly)
            {
                Destroy(tileEffectObject);
            }
            else
            {
                // The delayed path plays the destroy animation before removing the object; see
                // RandomTimeDestroyEffect.
                StartCoroutine(RandomTimeDestroyEffect());
            }

            // The state was set to null just above, so the handler is always unsubscribed here.
            if (myEntity.tileEffectState == null)
            {
                currentLevelReferences.currentLevelManager.OnPlayerTurnStartReduceTurnsForTileEffects -= OnPlayerTurnStart;
            }
        }
    }

    public void SetBorderMap(int _side, string _currentVisualString)
    {
        // Side 0 is left, 1 up, 2 right and 3 down; any other value does nothing. For the visual
        // string "L", the border is raised to a local height of 0.15.
        if (_side == 0)
        {
            mapBorderLeft.SetActive(true);
            if(_currentVisualString == "L")
                mapBorderLeft.transform.localPosition = new Vector3(mapBorderLeft.transform.localPosition.x, 0.15f, mapBorderLeft.transform.localPosition.z);
            return;
        }

        if (_side == 1)
        {
            mapBorderUp.SetActive(true);
            if (_currentVisualString == "L")
                mapBorderUp.transform.localPosition = new Vector3(mapBorderUp.transform.localPosition.x, 0.15f, mapBorderUp.transform.localPosition.z);
            return;
        }

        if (_side == 2)
        {
            mapBorderRight.SetActive(true);
            if (_currentVisualString == "L")
                mapBorderRight.transform.localPosition = new Vector3(mapBorderRight.transform.localPosition.x, 0.15f, mapBorderRight.transform.localPosition.z);
            return;
        }

        if (_side == 3)
        {
            mapBorderDown.SetActive(true);
            if (_currentVisualString == "L")
                mapBorderDown.transform.localPosition = new Vector3(mapBorderDown.transform.localPosition.x, 0.15f, mapBorderDown.transform.localPosition.z);
            return;
        }
    }

    IEnumerator RandomTimeDestroyEffect()
    {
        // A random delay of 0 to 0.6 seconds keeps effects ending on the same turn from vanishing
        // in unison. The animation then gets one second before the object is destroyed.
        yield return new WaitForSeconds(Random.Range(0f, 0.6f));
        tileEffectObject.GetComponent<Animator>().Play("DestroyTile");
        yield return new WaitForSeconds(1f);
        Destroy(tileEffectObject);
    }
    #endregion

    #region MOVEMENTFEEDBACK FUNCTIONS
    public void SetTileStateFeedbackMove(bool state, bool isTrasparent = false)
    {
        spriteStateMoveGizmo.gameObject.SetActive(state);
        SetTrasparency(spriteStateMoveGizmo, isTrasparent);
    }

    public void SetTileStateFeedbackAttack(bool state, bool isTrasparent = false)
    {
        spriteStateAttackGizmo.gameObject.SetActive(state);
        SetTrasparency(spriteStateAttackGizmo, isTrasparent);
    }

    public void SetTileStateFeedbackDamage(bool state, bool isTrasparent = false)
    {
        spriteStateDamageGizmo.gameObject.SetActive(state);
        SetTrasparency(spriteStateDamageGizmo, isTrasparent);
    }

    public void SetTileStateFeedbackHeal(bool state, bool isTrasparent = false)
    {
        spriteStateHealGizmo.gameObject.SetActive(state);
        SetTrasparency(spriteStateHealGizmo, isTrasparent);
    }

    public void SetTileStateFeedbackPlayerSpawn(bool state)
    {
        spriteStatePlayerSpawnGizmo.gameObject.SetActive(state);
    }

    public void SetTileStateFeedbackFleeObjective(bool state)
    {
        spriteStateFleeObjective.gameObject.SetActive(state);
        // Switching the flee marker also resets the tile's navigation state to Basic and empties
        // its damageable list.
        myEntity.SetNavigationState(TileMovementState.Basic);
        myEntity.damageableElementsInTile.Clear();
    }

    public void SetTileStateFeedbackCharacterAiming(bool state)
    {
        // Several attackers can aim at one tile, so a counter tracks them. The marker hides only
        // when the count returns to zero, and extra "off" calls are clamped at zero.
        if (state)
        {
            aimCountInt++;
            spriteStateEnemyAiming.gameObject.SetActive(state);
        }
        else
        {
            aimCountInt--;
            if (aimCountInt < 0) aimCountInt = 0;
            if (aimCountInt == 0) spriteStateEnemyAiming.gameObject.SetActive(state);
        }
    }

    public void OnSelectTile()
    {
        selectedTileSprite.SetActive(true);
    }

    public void OnUnselectTile()
    {
        selectedTileSprite.SetActive(false);
    }

    void SetTrasparency(SpriteRenderer sprite, bool isTrasparent)
    {
        // Only alpha changes: 0.5 when transparent, otherwise fully opaque, with the colour
        // channels kept.
        if (isTrasparent)
        {
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, .5f);
        }
        else
        {
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1f);
        }
    }
    #endregion

    #region DESTROYSTUFF
    public void RemoveDecoration()
    {
        // Destroys the decoration only when one is assigned; the obstacle and floor variants below
        // work the same way.
        if (myDecorationObject != null)
        {
            Destroy(myDecorationObject);
        }
    }
    public void RemoveObstacle()
    {
        if (myObstacleObject != null)
        {
            Destroy(myObstacleObject);
        }
    }

    public void RemoveFloorSprite()
    {
        if (myFloorSprite != null)
        {
            Destroy(myFloorSprite);
        }
    }
    #endregion
}
