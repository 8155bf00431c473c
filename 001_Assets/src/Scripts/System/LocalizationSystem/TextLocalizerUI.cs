/*
 * Shows the localized text for the serialized key in the TextMeshProUGUI on the same GameObject at
 * Start. RefreshText can be called again later to reapply the text.
 */
using UnityEngine;
using TMPro;

	

public class TextLocalizerUI : MonoBehaviour {

	[SerializeField] private string key;

	private TextMeshProUGUI textfield;

	private void Start () 
	{
		textfield = GetComponent<TextMeshProUGUI>();

		RefreshText();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
	public void RefreshText()
	{
		var value = LocalizationManager.GetLocalizedValue(key, textfield);
		// Calling this before Start leaves textfield null, so SetText would fail.
		textfield.SetText(value);
	}
}
