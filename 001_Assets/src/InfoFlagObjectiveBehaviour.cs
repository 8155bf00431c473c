/*
 * Puts a screen-space health flag over a level objective tile by projecting a fixed world point
 * through the level camera every frame. Refresh shows preview health as text and as paired light
 * and dark sliders on both the deployed and contracted layouts. The layout objects are public, and
 * this class does not switch between them. Init must run first, since Update and Refresh read what
 * it stores.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InfoFlagObjectiveBehaviour : MonoBehaviour
{
	public virtual void Init(global::TileElementBehaviourLevelObjective _myTileElement, global::LevelReferences _currentLevelReferences)
	{
		this.myTileObjectiveBehaviour = _myTileElement;
		this.myTileObjectiveEntity = this.myTileObjectiveBehaviour.MyEntity;
		this.currentLevelReferences = _currentLevelReferences;
		// The anchor point is taken once, one unit above the tile, so afterwards only camera
		// motion moves the flag unless positionInWorld is changed.
		this.positionInWorld = this.myTileObjectiveBehaviour.transform.position + new Vector3(0f, 1f, 0f);
		this.Refresh();
		// Placing the flag right away avoids one frame at the prefab position before Update runs.
		this.rectTransform.position = this.currentLevelReferences.currentCameraBehaviour.cameraComponent.WorldToScreenPoint(this.positionInWorld);
	}

	private void Update()
	{
		this.rectTransform.position = this.currentLevelReferences.currentCameraBehaviour.cameraComponent.WorldToScreenPoint(this.positionInWorld);
	}

	public virtual void Refresh()
	{
		this.healthOnFlagDeployed.text = this.myTileObjectiveEntity.currentHealthPreview.ToString() + "/" + this.myTileObjectiveEntity.maxHealth.ToString();
		// The light slider gets the lower of current and preview health and the dark slider the
		// higher: current 3, preview 5 and max 8 give light 0.375 and dark 0.625.
		if (this.myTileObjectiveEntity.currentHealth < this.myTileObjectiveEntity.currentHealthPreview)
		{
			this.lightHealthBarOnFlagDeployed.value = (float)this.myTileObjectiveEntity.currentHealth / (float)this.myTileObjectiveEntity.maxHealth;
			this.darkHealthBarOnFlagDeployed.value = (float)this.myTileObjectiveEntity.currentHealthPreview / (float)this.myTileObjectiveEntity.maxHealth;
			this.lightHealthBarOnFlagContracted.value = (float)this.myTileObjectiveEntity.currentHealth / (float)this.myTileObjectiveEntity.maxHealth;
			this.darkHealthBarOnFlagContracted.value = (float)this.myTileObjectiveEntity.currentHealthPreview / (float)this.myTileObjectiveEntity.maxHealth;
			return;
		}
		// Equal values also land here, filling both sliders to the same level.
		this.lightHealthBarOnFlagDeployed.value = (float)this.myTileObjectiveEntity.currentHealthPreview / (float)this.myTileObjectiveEntity.maxHealth;
		this.darkHealthBarOnFlagDeployed.value = (float)this.myTileObjectiveEntity.currentHealth / (float)this.myTileObjectiveEntity.maxHealth;
		this.lightHealthBarOnFlagContracted.value = (float)this.myTileObjectiveEntity.currentHealthPreview / (float)this.myTileObjectiveEntity.maxHealth;
		this.darkHealthBarOnFlagContracted.value = (float)this.myTileObjectiveEntity.currentHealth / (float)this.myTileObjectiveEntity.maxHealth;
	}

	private TileElementBehaviourLevelObjective myTileObjectiveBehaviour;

	private TileElementEntity myTileObjectiveEntity;

	public Vector3 positionInWorld;

	private LevelReferences currentLevelReferences;

	public RectTransform rectTransform;

	[Header("Deployed flag")]
	public GameObject flagDeployedObject;

	[SerializeField]
	private TextMeshProUGUI healthOnFlagDeployed;

	[SerializeField]
	private Slider lightHealthBarOnFlagDeployed;

	[SerializeField]
	private Slider darkHealthBarOnFlagDeployed;

	[Header("Contracted flag")]
	public GameObject flagContractedObject;

	[SerializeField]
	private Slider lightHealthBarOnFlagContracted;

	[SerializeField]
	private Slider darkHealthBarOnFlagContracted;
}
