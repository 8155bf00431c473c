/*
 * Base for achievements: each subclass passes its ID, name key, description key and value to the
 * constructor, which also builds the AchievementId from that ID, and supplies the
 * element-to-unlock ID.
 */
using Characters;
using Characters.Mechas;
using BraraVio.Unity.Runtime.Achievements;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public abstract class Achievement
{
	public string ID;

	public string name;

	public string description;

	public int achievementValue;

	private readonly AchievementId _achId;

	public abstract string GetElementToUnlockID { get; }

	public AchievementId AchievementId => _achId;

	protected Achievement(string _ID, string _name, string _description, int _achievementValue)
	{
		ID = _ID;
		name = _name;
		description = _description;
		achievementValue = _achievementValue;
		_achId = new AchievementId(ID, -1, 0u);
	}

	/// <summary>
	/// Subclasses that don't override this report completed whenever asked.
	/// </summary>
	public virtual bool HasCompletedTheObjective()
	{
		return true;
	}
}
