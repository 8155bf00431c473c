/*
 * ShowTooltip and ShowTooltipWithParse localize the description and hand it to Show. Show cancels
 * any pending tooltip, fills both texts and starts ShowAfterDelay, which places and activates the
 * panel. Only one show can be pending at a time, held in showTooltipCoroutine, so HideTooltip both
 * stops it and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Obraren.UserInterface.Menus.Tooltips
{
	/// <summary>
	/// Shows the tooltip panel, with a localized title and description, beside the UI element that has the focus.
	/// </summary>
	public class TooltipManager : MonoBehaviour
	{
		private const string PARSE_KEY = "$Value";

		[SerializeField] private RectTransform tooltipPanel;
		[SerializeField] private TextMeshProUGUI titleText;
		[SerializeField] private TextMeshProUGUI descriptionText;

		/// <summary>
		/// The pending delayed show, or null once it has run or been stopped.
		/// </summary>
		private Coroutine showTooltipCoroutine;

		private void Awake()
		{
			HideTooltip();
		}

		/// <param name="screenMargin">The tooltip is kept at least this far from the screen borders.</param>
		public void ShowTooltip(Transform target, float delay, string title, string description, float horizontalOffset, float verticalOffset, float screenMargin = 0f)
		{
			Show(target, delay, title, LocalizationManager.GetLocalizedValue(description, descriptionText), horizontalOffset, verticalOffset, screenMargin);
		}

		/// <summary>
		/// As ShowTooltip, the "$Value" marks of the description are filled with the values, the last mark with the last value.
		/// </summary>
		public void ShowTooltipWithParse(Transform target, float delay, string title, string description, List<int> parseValues, float horizontalOffset, float verticalOffset, float screenMargin = 0f)
		{
			string text = LocalizationManager.GetLocalizedValue(description, descriptionText);
			int mark = text.LastIndexOf(PARSE_KEY);
			// Marks and values are paired from the end. With the text "$Value damage for $Value
			// turns" and the values [3, 2], the second mark becomes 2 and the first becomes 3.
			// Extra marks at the start stay as text, and extra values at the start go unused.
			for (int i = parseValues.Count - 1; i >= 0 && mark >= 0; i--)
			{
				text = text.Remove(mark, PARSE_KEY.Length).Insert(mark, parseValues[i].ToString());
				// At index 0 nothing lies before the mark, so the loop ends rather than calling
				// LastIndexOf with -1.
				mark = mark > 0 ? text.LastIndexOf(PARSE_KEY, mark - 1) : -1;
			}

			Show(target, delay, title, text, horizontalOffset, verticalOffset, screenMargin);
		}

		public void HideTooltip()
		{
			if (showTooltipCoroutine != null)
			{
				StopCoroutine(showTooltipCoroutine);
				showTooltipCoroutine = null;
			}

			tooltipPanel.gameObject.SetActive(false);
		}

		private void Show(Transform target, float delay, string title, string description, float horizontalOffset, float verticalOffset, float screenMargin)
		{
			// Stops an earlier pending show so it cannot later place the panel at its old target.
			HideTooltip();

			titleText.gameObject.SetActive(!string.IsNullOrEmpty(title));
			if (titleText.gameObject.activeSelf)
			{
				titleText.SetText(LocalizationManager.GetLocalizedValue(title, titleText));
			}
			descriptionText.SetText(description);

			showTooltipCoroutine = StartCoroutine(ShowAfterDelay(target, delay, new Vector3(horizontalOffset, verticalOffset, 0f), screenMargin));
		}

		private IEnumerator ShowAfterDelay(Transform target, float delay, Vector3 offset, float screenMargin)
		{
			if (delay > 0f)
			{
				// This is a realtime wait, so the delay still runs while Time.timeScale is 0.
				yield return new WaitForSecondsRealtime(delay);
			}

			Vector3 position = target.position + offset;
			// For example, with screenMargin 20 on a 1920-wide screen, an x of 1950 becomes 1900.
			position.x = Mathf.Clamp(position.x, screenMargin, Screen.width - screenMargin);
			position.y = Mathf.Clamp(position.y, screenMargin, Screen.height - screenMargin);
			tooltipPanel.position = position;
			tooltipPanel.gameObject.SetActive(true);

			showTooltipCoroutine = null;
		}
	}
}
