/*
 * Keeps a screen-space info flag over a character by projecting the character's flag reference
 * point through the level camera every frame, and shows health and heat as text and as paired
 * sliders. ChangeBetweenFlags swaps between two layouts, deployed and contracted, and Refresh
 * rewrites both layouts from the entity's current and preview values. Init must run before Update,
 * since Update reads the character that Init stores. Invincibility swaps the light health bar
 * sprite and shows or hides the invulnerable label.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UI;

public class InfoFlagBehaviour : MonoBehaviour
{
	/// <summary>
	/// The entity must be cached before Refresh reads it, and the flag is placed at once so it does
	/// not sit at its prefab position until the first Update.
	/// </summary>
	public virtual void Init(global::Characters.CharacterBehaviour _myCharacterBehaviour)
	{
		this.myCharacterBehaviour = _myCharacterBehaviour;
		this.myCharacterEntity = _myCharacterBehaviour.MyCharacterEntity;
		this.Refresh();
		this.rectTransform.position = this.myCharacterBehaviour.currentLevelReferences.currentCameraBehaviour.cameraComponent.WorldToScreenPoint(this.myCharacterBehaviour.flagPositionReferenceTransform.position);
	}

	private void Update()
	{
		this.rectTransform.position = this.myCharacterBehaviour.currentLevelReferences.currentCameraBehaviour.cameraComponent.WorldToScreenPoint(this.myCharacterBehaviour.flagPositionReferenceTransform.position);
	}

	public void ChangeBetweenFlags(bool showDeployedCanvas)
	{
		// Exactly one of the two layouts is active afterwards, and Refresh runs after the switch
		// so a subclass can read which layout is showing.
		this.flagDeployedObject.gameObject.SetActive(showDeployedCanvas);
		this.flagContractedObject.SetActive(!showDeployedCanvas);
		this.Refresh();
	}

	public virtual void Refresh()
	{
		// The text shows preview values, so a pending change appears before it is applied.
		this.healthOnFlagDeployed.text = this.myCharacterEntity.CurrentHealthPreview.ToString() + "/" + this.myCharacterEntity.MaxHealth.ToString();
		if (this.myCharacterEntity.IsOverheatedInPreview)
		{
			// While the preview is overheated, the heat text shows a localized 'max' instead of
			// numbers.
			this.heatOnFlagDeployed.text = LocalizationManager.GetLocalizedValue("max", this.healthOnFlagDeployed);
		}
		else
		{
			this.heatOnFlagDeployed.text = this.myCharacterEntity.CurrentHeatPreview.ToString() + "/" + this.myCharacterEntity.MaxHeat.ToString();
		}
		// The light slider always gets the lower of current and preview and the dark slider the
		// higher: current 6, preview 4 and max 10 give light 0.4 and dark 0.6.
		if (this.myCharacterEntity.CurrentHealth < this.myCharacterEntity.CurrentHealthPreview)
		{
			// The float casts keep the ratio fractional; integer division would give 0 for any
			// value below the max.
			this.lightHealthBarOnFlagDeployed.value = (float)this.myCharacterEntity.CurrentHealth / (float)this.myCharacterEntity.MaxHealth;
			this.darkHealthBarOnFlagDeployed.value = (float)this.myCharacterEntity.CurrentHealthPreview / (float)this.myCharacterEntity.MaxHealth;
			this.lightHealthBarOnFlagContracted.value = (float)this.myCharacterEntity.CurrentHealth / (float)this.myCharacterEntity.MaxHealth;
			this.darkHealthBarOnFlagContracted.value = (float)this.myCharacterEntity.CurrentHealthPreview / (float)this.myCharacterEntity.MaxHealth;
		}
		else
		{
			this.lightHealthBarOnFlagDeployed.value = (float)this.myCharacterEntity.CurrentHealthPreview / (float)this.myCharacterEntity.MaxHealth;
			this.darkHealthBarOnFlagDeployed.value = (float)this.myCharacterEntity.CurrentHealth / (float)this.myCharacterEntity.MaxHealth;
			this.lightHealthBarOnFlagContracted.value = (float)this.myCharacterEntity.CurrentHealthPreview / (float)this.myCharacterEntity.MaxHealth;
			this.darkHealthBarOnFlagContracted.value = (float)this.myCharacterEntity.CurrentHealth / (float)this.myCharacterEntity.MaxHealth;
		}
		// The heat bars follow the same rule as health, with the lower value on the light slider
		// and the higher on the dark one.
		if (this.myCharacterEntity.CurrentHeat < this.myCharacterEntity.CurrentHeatPreview)
		{
			this.lightHeatBarOnFlagDeployed.value = (float)this.myCharacterEntity.CurrentHeat / (float)this.myCharacterEntity.MaxHeat;
			this.darkHeatBarOnFlagDeployed.value = (float)this.myCharacterEntity.CurrentHeatPreview / (float)this.myCharacterEntity.MaxHeat;
			this.lightHeatBarOnFlagContracted.value = (float)this.myCharacterEntity.CurrentHeat / (float)this.myCharacterEntity.MaxHeat;
			this.darkHeatBarOnFlagContracted.value = (float)this.myCharacterEntity.CurrentHeatPreview / (float)this.myCharacterEntity.MaxHeat;
			return;
		}
		this.lightHeatBarOnFlagDeployed.value = (float)this.myCharacterEntity.CurrentHeatPreview / (float)this.myCharacterEntity.MaxHeat;
		this.darkHeatBarOnFlagDeployed.value = (float)this.myCharacterEntity.CurrentHeat / (float)this.myCharacterEntity.MaxHeat;
		this.lightHeatBarOnFlagContracted.value = (float)this.myCharacterEntity.CurrentHeatPreview / (float)this.myCharacterEntity.MaxHeat;
		this.darkHeatBarOnFlagContracted.value = (float)this.myCharacterEntity.CurrentHeat / (float)this.myCharacterEntity.MaxHeat;
	}

	/// <summary>
	/// Swaps the fill sprite of the light health bars on both layouts and shows or hides the
	/// invulnerable label to match.
	/// </summary>
	public void SetInvicibility(bool state)
	{
		if (state)
		{
			this.lightFillHealthBarOnFlagContracted.sprite = RepresentationPool.instance.uiSpr_healthBarInvencivility;
			this.lightFillHealthBarOnFlagDeployed.sprite = RepresentationPool.instance.uiSpr_healthBarInvencivility;
			this.InvulnerableText(true);
			return;
		}
		this.lightFillHealthBarOnFlagContracted.sprite = RepresentationPool.instance.uiSpr_healthBarNormal;
		this.lightFillHealthBarOnFlagDeployed.sprite = RepresentationPool.instance.uiSpr_healthBarNormal;
		this.InvulnerableText(false);
	}

	public void InvulnerableText(bool _shouldInitOrDeactivate)
	{
		if (_shouldInitOrDeactivate)
		{
			// Showing is handed to the RootedText component's Init with this character; hiding
			// only deactivates the object.
			this.invulnerableText.GetComponent<RootedText>().Init(this.myCharacterBehaviour);
			return;
		}
		this.invulnerableText.gameObject.SetActive(_shouldInitOrDeactivate);
	}

	protected global::Characters.CharacterBehaviour myCharacterBehaviour;

	/// <summary>
	/// Cached from the character in Init; Refresh reads every value from it.
	/// </summary>
	protected global::Characters.CharacterEntity myCharacterEntity;

	/// <summary>
	/// Update overwrites its position every frame with the projected screen point.
	/// </summary>
	public RectTransform rectTransform;

	[Header("Deployed flag")]
	[SerializeField]
	protected GameObject flagDeployedObject;

	[SerializeField]
	private TextMeshProUGUI healthOnFlagDeployed;

	[SerializeField]
	private Slider lightHealthBarOnFlagDeployed;

	[SerializeField]
	private Slider darkHealthBarOnFlagDeployed;

	[SerializeField]
	private Image lightFillHealthBarOnFlagDeployed;

	[SerializeField]
	private TextMeshProUGUI heatOnFlagDeployed;

	[SerializeField]
	private Slider lightHeatBarOnFlagDeployed;

	[SerializeField]
	private Slider darkHeatBarOnFlagDeployed;

	[Header("Contracted flag")]
	[SerializeField]
	private GameObject flagContractedObject;

	[SerializeField]
	private Slider lightHealthBarOnFlagContracted;

	[SerializeField]
	private Slider darkHealthBarOnFlagContracted;

	[SerializeField]
	private Image lightFillHealthBarOnFlagContracted;

	[SerializeField]
	private Slider lightHeatBarOnFlagContracted;

	[SerializeField]
	private Slider darkHeatBarOnFlagContracted;

	public TextMeshProUGUI rootedText;

	public TextMeshProUGUI invulnerableText;
}
