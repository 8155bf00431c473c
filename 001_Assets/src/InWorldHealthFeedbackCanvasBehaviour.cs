/*
 * Shows a floating health-change number in the world that drifts at a random velocity, falls under
 * constant gravity, stays turned to the camera and fades before destroying itself. Init sets the
 * text, tint and camera, and it must run before the first Update, which reads that camera.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InWorldHealthFeedbackCanvasBehaviour : MonoBehaviour
{
	public void Init(global::Characters.CharacterBehaviour _attacker, int _healthVariation, bool _isHeal, global::CameraBehaviour _currentCamera)
	{
		if (_isHeal)
		{
			this.text.SetText("<sprite=0> " + _healthVariation.ToString(), true);
		}
		else
		{
			this.text.SetText("<sprite=8> " + _healthVariation.ToString(), true);
			// Damage text takes the overheated colour ahead of the heated one; with no attacker,
			// or neither state, it keeps the text's existing colour.
			if (_attacker?.MyCharacterEntity.IsOverheated == true)
			{
				this.text.color = this.overHeatedColor;
			}
			else if (_attacker?.MyCharacterEntity.IsHeated == true)
			{
				this.text.color = this.heatedColor;
			}
		}
		this.currentCamera = _currentCamera;
		base.GetComponent<Canvas>().sortingLayerName = "TextoInWorld";
		float velocityX = UnityEngine.Random.Range(-this.horizontalVelocity, this.horizontalVelocity);
		// Upward speed varies by ±10% around vecticalVelocity, and sideways speeds are uniform
		// within ±horizontalVelocity.
		float velocityY = UnityEngine.Random.Range(0.9f, 1.1f) * this.vecticalVelocity;
		float velocityZ = UnityEngine.Random.Range(-this.horizontalVelocity, this.horizontalVelocity);
		this.directionVector = new Vector3(velocityX, velocityY, velocityZ);
	}

	private void Update()
	{
		this.timer += Time.deltaTime;
		if (this.timer >= this.timeToDestroy)
		{
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs
			// once more.
			global::UnityEngine.Object.Destroy(base.gameObject);
		}
		base.transform.position += this.directionVector * Time.deltaTime;
		this.directionVector -= new Vector3(0f, this.gravity, 0f) * Time.deltaTime;
		// Sets the canvas forward and up to match the camera child's, so the text faces the same
		// way as the view.
		base.transform.LookAt(base.transform.position + this.currentCamera.cameraChild.transform.rotation * Vector3.forward, this.currentCamera.cameraChild.transform.rotation * Vector3.up);
		// Alpha falls as 1 - t²/timeToDestroy: with the default of 1.5 it is 0.33 at 1 s and
		// reaches 0 near 1.22 s.
		this.text.color = new Color(this.text.color.r, this.text.color.g, this.text.color.b, 1f - this.timer * this.timer / this.timeToDestroy);
	}

	[Header("Attributes")]
	[SerializeField]
	private float timeToDestroy = 1.5f;

	[SerializeField]
	private float horizontalVelocity;

	[SerializeField]
	private float vecticalVelocity = 1f;

	[SerializeField]
	private float gravity = 1f;

	[SerializeField]
	private Color heatedColor;

	[SerializeField]
	private Color overHeatedColor;

	[Space]
	[SerializeField]
	private TextMeshProUGUI text;

	private CameraBehaviour currentCamera;

	private float timer;

	private Vector3 directionVector = default(Vector3);
}
