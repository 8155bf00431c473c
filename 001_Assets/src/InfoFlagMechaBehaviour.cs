/*
 * Extends the character info flag for mechas: after the base refresh it adds an overheated label,
 * placed according to which layout is active, and the action point count.
 */
using Cysharp.Text;
using TMPro;
using UnityEngine;

public class InfoFlagMechaBehaviour : InfoFlagBehaviour
{
	public override void Refresh()
	{
		base.Refresh();
		// Uses the actual overheated state, unlike the preview-based heat text in the base class.
		if (this.myCharacterBehaviour.MyCharacterEntity.IsOverheated)
		{
			this.txtOverheated.SetTextFormat("{0}\n<size=80%>{1}</size>", "OVERHEATED", "PRIORITY TARGET");
			this.txtOverheated.gameObject.SetActive(true);
			if (this.flagDeployedObject.activeSelf)
			{
				this.SetOverheatedTextPosition(this._overheatedTextDeployedY);
			}
			else
			{
				this.SetOverheatedTextPosition(this._overheatedTextContractedY);
			}
		}
		else
		{
			this.txtOverheated.gameObject.SetActive(false);
		}
		this.actionPointsOnFlagDeployed.text = this.myCharacterEntity.CurrentActionPoints.ToString();
	}

	private void SetOverheatedTextPosition(float y)
	{
		// anchoredPosition returns a copy of the struct, so y is set on a local and the whole
		// value is written back.
		Vector2 anchoredPosition = this.txtOverheated.rectTransform.anchoredPosition;
		anchoredPosition.y = y;
		this.txtOverheated.rectTransform.anchoredPosition = anchoredPosition;
	}

	[Header("Mecha-Specific Elements")]
	[SerializeField]
	private TextMeshProUGUI txtOverheated;

	[SerializeField]
	private TextMeshProUGUI actionPointsOnFlagDeployed;

	[SerializeField]
	private float _overheatedTextContractedY;

	[SerializeField]
	private float _overheatedTextDeployedY;
}
