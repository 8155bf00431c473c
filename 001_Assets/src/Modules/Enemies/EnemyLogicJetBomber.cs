/*
 * Bomber jet AI that attacks over two calls. With nothing stored it charges: it picks random tiles
 * around the target, stores one attack command per tile and marks those tiles as aimed. The next
 * attack finds the stored commands in currentCharacterInfo.standbyAttackCommand and fires them,
 * then clears the marks and the store.
 */
using Characters;
using System.Collections.Generic;
using UnityEngine;
using Characters.Enemies;

public class EnemyLogicJetBomber : EnemyAbstractLogicAi
{
    private const bool SHOULD_TARGET_ENEMIES = false;
    private const bool SHOULD_TARGET_MECHAS = true;
    private const bool SHOULD_TARGET_OBJECTIVES = true;

    /// <summary>
    /// areaAttack and maxTilesAttack are the circle and tile-count arguments given to
    /// CalculateRandomTilesInCircle when charging.
    /// </summary>
    int areaAttack = 3;
    int maxTilesAttack = 3;
    public EnemyLogicJetBomber() : base(SHOULD_TARGET_ENEMIES, SHOULD_TARGET_MECHAS, SHOULD_TARGET_OBJECTIVES)
    {

    }

    public override void Attack(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen)
    {
        FullAttackCharged(_enEntity, _enBehaviour, _objectiveChosen);
    }

    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicJetBomber();
    }

    /// <summary>
    /// Sets haveIMovedThisTurn from _shouldEndMovement, then fires if a charge is stored and
    /// charges otherwise.
    /// </summary>
    public void FullAttackCharged(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen, bool _shouldEndMovement = true)
    {
        _enEntity.haveIMovedThisTurn = _shouldEndMovement;
        if (_enEntity.currentCharacterInfo.standbyAttackCommand.Count > 0)
        {
            OnlyShootAttack(_enEntity, _enBehaviour, _objectiveChosen);
        }
        else
        {
            OnlyChargeAttack(_enEntity, _enBehaviour, _objectiveChosen);
        }
    }

    public void OnlyShootAttack(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen)
    {
        // Rebuilds each stored command as a new CommandAttack from this behaviour at the same
        // attackedPosition, so the queued commands are new objects.
        List<CommandAttack> standbyAttackCommandCopy = new List<CommandAttack>(_enEntity.currentCharacterInfo.standbyAttackCommand);
        _enEntity.currentCharacterInfo.standbyAttackCommand.Clear();
        for (int i = 0; i < standbyAttackCommandCopy.Count; i++)
        {
            _enEntity.currentCharacterInfo.standbyAttackCommand.Add(new CommandAttack(0, _enBehaviour, standbyAttackCommandCopy[i].attackedPosition));
        }

        for (int i = 0; i < _enEntity.currentCharacterInfo.standbyAttackCommand.Count; i++)
        {
            _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(_enEntity.currentCharacterInfo.standbyAttackCommand[i]);
            
            // Unmarks each command's aimed tiles as it is queued, so the aiming feedback goes away
            // once the shot is sent.
            List<TileBehaviour> chargeArea = _enEntity.currentCharacterInfo.standbyAttackCommand[i].PeekGizmo();
            if (chargeArea != null && chargeArea.Count > 0)
            {
                for (int j = 0; j < chargeArea.Count; j++)
                {
                    chargeArea[j].SetTileStateFeedbackCharacterAiming(false);
                }
            }
        }
        // Empties the store so the next FullAttackCharged charges again.
        _enEntity.currentCharacterInfo.standbyAttackCommand.Clear();
    }

    public void OnlyChargeAttack(EnemyEntity _enEntity, EnemyBehaviour _enBehaviour, IDamageable _objectiveChosen)
    {
        // A camera move from the jet to the target goes to the front of the queue and a
        // CommandWait(1) to the back, then the camera switches to following the jet.
        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExecuteQueueAtStart(new CommandMoveCamera(
                                    _enBehaviour.currentLevelReferences.currentCameraBehaviour,
                                    _enBehaviour.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(),
                                    _objectiveChosen.GetTileBehaviour().myEntity.GetTileCoordinates(),
                                    15f, 5f));

        _enBehaviour.currentLevelReferences.currentLevelManager.MyEntity.AddCommandToExectuteQueue(new CommandWait(1));

        _enBehaviour.currentLevelReferences.currentCameraBehaviour.StartCameraStateFollowingGameObject(_enBehaviour.gameObject, 2.5f);

        List<TileBehaviour> attackedTiles;
        attackedTiles = new List<TileBehaviour>(_enBehaviour.currentLevelReferences.currentTileManager.myEntity.
            CalculateRandomTilesInCircle(_objectiveChosen.GetTileBehaviour(), areaAttack, false, true, false, maxTilesAttack));

        for (int i = 0; i < attackedTiles.Count; i++)
        {
            _enEntity.currentCharacterInfo.standbyAttackCommand.Add(new CommandAttack(0, _enBehaviour, attackedTiles[i].myEntity.GetTileCoordinates()));

            // standbyAttackCommand[i] is the command just added only while the store was empty on
            // entry, which FullAttackCharged ensures.
            List<TileBehaviour> chargeArea = _enEntity.currentCharacterInfo.standbyAttackCommand[i].PeekGizmo();
            for (int j = 0; j < chargeArea.Count; j++)
            {
                chargeArea[j].SetTileStateFeedbackCharacterAiming(true);
            }
            _enBehaviour.RotateCharacterFacingPosition(
                _objectiveChosen.GetTileBehaviour().myEntity.GetTileCoordinatesInVector3());
        }

        SoundManager.Instance.PlaySound("rbt_charge_attack_sound", false);
    }
}
