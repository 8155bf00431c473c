using Entities.LevelUpPerks;
using UnityEngine;
using UnityEngine.UI;

namespace UI.HUD_Elements.PilotProgression
{
	/// <summary>
	/// Icon of one perk that a pilot has learnt.
	/// </summary>
	public class UiPilotPerkIcon : MonoBehaviour
	{
		[SerializeField] private Image _imgIcon;

		public void SetPerk(LevelUpPerk perk)
		{
			if (PerksIconsDatabase.Get().TryGetPerkIcon(perk.Id, out Sprite icon))
			{
				_imgIcon.sprite = icon;
			}
		}
	}
}
