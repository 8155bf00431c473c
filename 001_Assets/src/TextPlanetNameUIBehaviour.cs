/*
 * Fills the planet preview panel for a run node. InitCombatNode casts the node to its combat type
 * and writes the name, the localized objective and biome text, and a biome sprite looked up by the
 * biome's name. InitNoCombatNode writes the node name and shows "unknown" or the store title in
 * both fields, with an event or store icon. ExecuteFlagAnimation starts a tween sequence and
 * records whether the flag is now deployed.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TextPlanetNameUIBehaviour : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI textPlanetName;
	[SerializeField]
	private TextMeshProUGUI textPlanetObjective;
	[SerializeField]
	private TextMeshProUGUI textPlanetBioma;
	[SerializeField]
	private Image imagePlanetBioma;
	[SerializeField]
	private TweenLauncher flagTweenLauncher;
	[Header("Combat Preview")]
	public TextMeshProUGUI objetiveText;
	public TextMeshProUGUI environmentText;
	public Image enviromentImage;
	public GameObject possibleEnemiesContainer;
	public GameObject enemyNextCombat;
	[HideInInspector]
	public List<GameObject> possibleEnemiesGO = new List<GameObject>();
	public GameObject possibleBountyContainer;
	[HideInInspector]
	public List<GameObject> possibleBountiesGO = new List<GameObject>();
	[HideInInspector]
	public bool isFlagDeployed;
	public GameObject landButtonCombat;
	public GameObject landButtonEventStore;

	public void InitCombatNode(RunNode _previewedNode)
	{
		// This throws InvalidCastException for a node that is not a combat node; non-combat nodes
		// must go through InitNoCombatNode.
		RunNodeTypeCombat runNodeTypeCombat = (RunNodeTypeCombat)_previewedNode.MyEntity.myRunNodeType;
		textPlanetName.SetText(runNodeTypeCombat.GetNodeName());
		textPlanetObjective.SetText(LocalizationManager.GetLocalizedValue(runNodeTypeCombat.GetObjectiveName(), textPlanetObjective));
		textPlanetBioma.SetText(LocalizationManager.GetLocalizedValue(runNodeTypeCombat.GetBiomeDescription(), textPlanetBioma));
		imagePlanetBioma.sprite = RepresentationPool.instance.GetUISpritesRepresentation(runNodeTypeCombat.PlanetBiome.ToString());
	}

	public void InitNoCombatNode(RunNode _previewedNode)
	{
		textPlanetName.SetText(_previewedNode.MyEntity.myRunNodeType.GetNodeName());
		if (_previewedNode.MyEntity.myRunNodeType is RunNodeTypeEvent)
		{
			textPlanetObjective.SetText(LocalizationManager.GetLocalizedValue("unknown", textPlanetObjective));
			textPlanetBioma.SetText(LocalizationManager.GetLocalizedValue("unknown", textPlanetBioma));
		}
		else
		{
			textPlanetObjective.SetText(LocalizationManager.GetLocalizedValue("store_title", textPlanetObjective));
			textPlanetBioma.SetText(LocalizationManager.GetLocalizedValue("store_title", textPlanetBioma));
		}
		// Node types that are neither event nor store keep the sprite the image already had, while
		// their text falls to the store title.
		if (_previewedNode.MyEntity.myRunNodeType is RunNodeTypeEvent)
		{
			imagePlanetBioma.sprite = RepresentationPool.instance.uiSprEventIcon;
		}
		else if (_previewedNode.MyEntity.myRunNodeType is RunNodeTypeStore)
		{
			imagePlanetBioma.sprite = RepresentationPool.instance.uiSprStoreIcon;
		}
	}

	public void ExecuteFlagAnimation(int animInt, bool _isFlagDeployed)
	{
		flagTweenLauncher.LaunchSequence(animInt);
		// The flag is stored as passed, not derived from the animation index.
		isFlagDeployed = _isFlagDeployed;
	}
}
