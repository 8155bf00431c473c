/*
 * Fills a contract status panel from a store contract entity: localized title, description and
 * labels, plus 'current / max' counters for challenge and deadline. Init writes all the text and
 * hides both result panels, and ContractEnded later reveals one of them. Some contract IDs get
 * special counters, and two of them read their values live from the mechas in the level.
 */
using TMPro;
using UnityEngine;

public class CurrentContractInfo : MonoBehaviour
{
	/// <summary>
	/// Level references are optional, and every read through them is behind a null check, so the
	/// panel can be filled outside a level.
	/// </summary>
	public void Init(StoreContractEntity _currentContract, LevelReferences _currentLevelReferences = null)
	{
		this.panelInfoCurrentChallenge.SetActive(true);
		this.contractTitleText.SetText(LocalizationManager.GetLocalizedValue(_currentContract.name, this.contractTitleText), true);
		// The $Value placeholder in the localized description is replaced with maxDeadlineCount.
		this.contractDescriptionText.SetText(LocalizationManager.ParseContent(LocalizationManager.GetLocalizedValue(_currentContract.challengeDecription, this.contractDescriptionText), "$Value", _currentContract.maxDeadlineCount), true);
		this.contractChallengeNameText.SetText(LocalizationManager.GetLocalizedValue(_currentContract.challengeNumberText, this.contractChallengeNameText), true);
		this.contractDeadlineNameText.SetText(LocalizationManager.GetLocalizedValue(_currentContract.deadlineNumberText, this.contractDeadlineNameText), true);
		if (_currentContract.ID == "upg_damage")
		{
			// Overwrites the label set a few lines above: it adds a dash prefix and fills $Value
			// with maxChallengeCount.
			this.contractChallengeNameText.SetText("- " + LocalizationManager.ParseContent(LocalizationManager.GetLocalizedValue(_currentContract.challengeNumberText, this.contractChallengeNameText), "$Value", _currentContract.maxChallengeCount), true);
		}
		if (_currentContract.ID == "upg_currencyReward")
		{
			string turnLimitText;
			// The turn limit is shown only inside a level whose objective is DestroyObjective;
			// otherwise the counter reads '0 / ?'.
			if (_currentLevelReferences == null || _currentLevelReferences.currentTileManager.myEntity.currentLevelInfoToCreate.myObjective != RunNodeTypeCombat.ObjectiveType.DestroyObjective)
			{
				turnLimitText = "?";
				this.contractDeadlineNumberText.SetText("0 / " + turnLimitText, true);
			}
			else
			{
				// Integer division halves the turn count and drops the remainder, so 9 turns with
				// 3 executed shows '3 / 4'.
				turnLimitText = (_currentLevelReferences.currentTileManager.myEntity.numberOfTurns / 2).ToString();
				this.contractDeadlineNumberText.SetText(_currentLevelReferences.currentLevelManager.MyEntity.playerExecutedTurns + " / " + turnLimitText, true);
			}
			this.panelRedDeadlineNumbers.SetActive(true);
		}
		else if (_currentContract.ID == "upg_pilotEjection")
		{
			// This contract shows no deadline counter, so the numbers panel is hidden.
			this.panelRedDeadlineNumbers.SetActive(false);
		}
		else if (_currentContract.ID == "upg_damage")
		{
			this.contractDeadlineNameText.SetText("- " + LocalizationManager.GetLocalizedValue(_currentContract.deadlineNumberText, this.contractDeadlineNameText), true);
			this.panelRedDeadlineNumbers.SetActive(true);
			// The maximum shown is one less than maxDeadlineCount: progress 2 with a max of 5
			// reads '2 / 4'.
			this.contractDeadlineNumberText.SetText(_currentContract.currentDeadlineProgress.ToString() + " / " + (_currentContract.maxDeadlineCount - 1).ToString(), true);
		}
		else
		{
			this.panelRedDeadlineNumbers.SetActive(true);
			this.contractDeadlineNumberText.SetText(_currentContract.currentDeadlineProgress.ToString() + " / " + _currentContract.maxDeadlineCount.ToString(), true);
		}
		// These two contracts ignore stored challenge progress and measure it live from the mechas
		// in the level; with no level references both tallies stay 0.
		if (_currentContract.ID == "upg_initialRandomStunt" || _currentContract.ID == "upg_combatEndRepair")
		{
			int overheatedCount = 0;
			int highestHeat = 0;
			if (_currentLevelReferences != null)
			{
				for (int i = 0; i < _currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel.Count; i++)
				{
					if (_currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i].MyCharacterEntity.CurrentHeat > highestHeat)
					{
						highestHeat = _currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i].MyCharacterEntity.CurrentHeat;
					}
					if (_currentLevelReferences.currentLevelManager.MyEntity.activeMechasInLevel[i].MyCharacterEntity.IsOverheated)
					{
						overheatedCount++;
					}
				}
			}
			if (_currentContract.ID == "upg_initialRandomStunt")
			{
				this.contractChallengeNumberText.SetText(highestHeat.ToString() + " / " + _currentContract.maxChallengeCount.ToString(), true);
			}
			else
			{
				// Counts overheated mechas against a fixed target of 3, not maxChallengeCount.
				this.contractChallengeNumberText.SetText(overheatedCount.ToString() + " / 3", true);
			}
		}
		else
		{
			this.contractChallengeNumberText.SetText(_currentContract.currentChallengeProgress.ToString() + " / " + _currentContract.maxChallengeCount.ToString(), true);
		}
		// Resetting both result panels lets the same panel be filled for a new contract without
		// showing an earlier outcome.
		this.panelContractCompleted.SetActive(false);
		this.panelContractFailed.SetActive(false);
	}

	/// <summary>
	/// Activates only the matching result panel and leaves the other one as Init left it.
	/// </summary>
	public void ContractEnded(bool _isWin)
	{
		if (_isWin)
		{
			this.panelContractCompleted.SetActive(true);
			return;
		}
		this.panelContractFailed.SetActive(true);
	}

	[SerializeField]
	private TextMeshProUGUI contractTitleText;

	[SerializeField]
	private TextMeshProUGUI contractDescriptionText;

	[SerializeField]
	private TextMeshProUGUI contractChallengeNameText;

	[SerializeField]
	private TextMeshProUGUI contractChallengeNumberText;

	[SerializeField]
	private TextMeshProUGUI contractDeadlineNameText;

	[SerializeField]
	private TextMeshProUGUI contractDeadlineNumberText;

	[SerializeField]
	private GameObject panelContractCompleted;

	[SerializeField]
	private GameObject panelContractFailed;

	[SerializeField]
	private GameObject panelRedDeadlineNumbers;

	[SerializeField]
	public GameObject panelInfoCurrentChallenge;
}
