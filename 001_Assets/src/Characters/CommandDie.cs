/*
 * Execute runs the whole death in a fixed order. It zeroes health, drops the aimed attack and the
 * tile-effect subscriptions, frees the tile, updates the side's lists and pilot records, and
 * optionally spawns the effects. It then hides the object, and only after all that asks whether
 * the game has ended, so that check sees the updated lists. Preview and Revert share
 * previewedAimedAttacks: Preview stores the aimed attacks it removes, and Revert puts them back
 * with their tile feedback.
 */
using System.Collections.Generic;
using Characters;
using Characters.Enemies;
using Characters.Mechas;
using UnityEngine;

// Command that takes a dead character out of the level: frees its tile, removes it from its side's units,
// kills the pilot of a mecha (portrait marked as dead) or credits the kill to the killer mecha's pilot,
// plays the death explosion (unless the death already has its own, like the kamikaze) and checks the end of the level.
// In the preview it only takes back the attack that the dying character is aiming.
public class CommandDie : Command
{
    private CharacterBehaviour victim;
    /// <summary>
    /// Credited with the kill only when it is a mecha; any other value, null included, credits
    /// nobody.
    /// </summary>
    private CharacterBehaviour killer;
    private bool hasToShowDeathFeedback;
    /// <summary>
    /// Attacks taken out by Preview, kept so Revert can restore them; the list is emptied at the
    /// end of each Revert.
    /// </summary>
    private List<CommandAttack> previewedAimedAttacks = new List<CommandAttack>();

    public CommandDie(float _executeTime, CharacterBehaviour _victim, CharacterBehaviour _killer, bool _hasToShowDeathFeedback) : base(_executeTime)
    {
        victim = _victim;
        killer = _killer;
        hasToShowDeathFeedback = _hasToShowDeathFeedback;
    }

    public override void Execute()
    {
        LevelReferences levelReferences = victim.currentLevelReferences;
        MechaBehaviour victimMecha = victim as MechaBehaviour;

        victim.MyCharacterEntity.CurrentHealth = 0;
        victim.DeleteAimedAttackedCommand();
        // Unsubscribed from both turns so that tile effects no longer apply to the dead character.
        levelReferences.currentLevelManager.OnPlayerTurnApplyTileEffects -= victim.ApplyTileEffects;
        levelReferences.currentLevelManager.OnEnemyTurnApplyTileEffects -= victim.ApplyTileEffects;

        TileBehaviour tile = victim.GetTileBehaviour();
        // The tile is cleared only while it still holds this victim, so a different occupant stays
        // registered.
        if (tile != null && tile.myEntity.CharacterInTile == victim)
        {
            tile.myEntity.RemoveDamageableToTile(victim);
        }

        if (victimMecha != null)
        {
            levelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Remove(victimMecha);
            victimMecha.MyMechaEntity.KillPilotInLevel();
            levelReferences.currentUIManager.DeactivateMechaPortraitAtDeath(victimMecha.MyMechaEntity.myPortrait);
        }
        else
        {
            EnemyBehaviour victimEnemy = victim as EnemyBehaviour;
            levelReferences.currentEnemyControl.MyEntity.activePlayerTurretsInLevel.Remove(victimEnemy);
            MechaBehaviour killerMecha = killer as MechaBehaviour;
            // Remove returns false when the enemy was not in the list, so a kill is credited only
            // when the enemy actually leaves activeEnemiesInLevel.
            if (levelReferences.currentEnemyControl.MyEntity.activeEnemiesInLevel.Remove(victimEnemy) && killerMecha != null)
            {
                killerMecha.MyMechaEntity.EquippedPilot.enemiesKilledInLastCombat++;
            }
        }

        if (hasToShowDeathFeedback)
        {
            Object.Instantiate(victimMecha != null ? RepresentationPool.instance.fx_mechDeath : RepresentationPool.instance.fx_rbtDeath,
                victim.transform.position, Quaternion.identity, levelReferences.currentTileManager.transform);
            if (tile != null)
            {
                Object.Instantiate(victimMecha != null ? RepresentationPool.instance.fx_mexpDecal : RepresentationPool.instance.fx_expDecal, tile.transform);
            }
            SoundManager.Instance.PlaySound(victimMecha != null ? SoundString.MCH_DEATH_EXPLOSION_SOUND : SoundString.ENEMY_DEATH_EXPLOSION_SOUND, false);
            levelReferences.currentLevelManager.ExecuteCommandInstantiately(new CommandScreenShake(0, 0.5f, 0.3f, 60, true, levelReferences.currentCameraBehaviour));
        }

        victim.ShowInGameCanvas(false);
        victim.gameObject.SetActive(false);

        levelReferences.currentLevelManager.DetectIfGameHasEnded();
    }

    public override void Preview()
    {
        // Copied before DeleteAimedAttackedCommand runs, so the attacks are still available to
        // Revert.
        previewedAimedAttacks.AddRange(victim.MyCharacterEntity.currentCharacterInfo.standbyAttackCommand);
        victim.DeleteAimedAttackedCommand();
    }

    public override void Revert()
    {
        for (int i = 0; i < previewedAimedAttacks.Count; i++)
        {
            // Marks the tiles each restored attack aims at as targeted again.
            List<TileBehaviour> aimedTiles = previewedAimedAttacks[i].PeekGizmo();
            for (int j = 0; j < aimedTiles.Count; j++)
            {
                aimedTiles[j].SetTileStateFeedbackCharacterAiming(true);
            }
            victim.MyCharacterEntity.currentCharacterInfo.standbyAttackCommand.Add(previewedAimedAttacks[i]);
        }
        previewedAimedAttacks.Clear();
    }
}
