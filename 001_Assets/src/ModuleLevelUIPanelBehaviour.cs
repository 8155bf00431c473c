/*
 * Rebuilds a row of level circles for a levelable module, with one circle per level, all sharing
 * the sprite for that level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModuleLevelUIPanelBehaviour : MonoBehaviour
{
	public void Init(global::Modules.ILevelable levelableModule)
	{
		base.gameObject.SetActive(true);
		// Circles from the previous Init are destroyed and the list is cleared, so repeated calls
		// do not pile up circles.
		for (int i = 0; i < this.levelCirclesGO.Count; i++)
		{
			global::UnityEngine.Object.Destroy(this.levelCirclesGO[i].gameObject);
		}
		this.levelCirclesGO.Clear();
		for (int j = 0; j < levelableModule.ModuleLevel; j++)
		{
			GameObject gameObject = global::UnityEngine.Object.Instantiate<GameObject>(RepresentationPool.instance.Prefab_ModuleLevelPanelLevelElementUI, this.horizontalLayout.transform);
			this.levelCirclesGO.Add(gameObject);
			// Levels 1 to 3 pick a sprite; any other level keeps the prefab's sprite, and a level
			// of 0 or less creates no circles. Level 2 yields two circles with circleLevel2Sprite.
			if (levelableModule.ModuleLevel == 1)
			{
				gameObject.GetComponent<ModuleLevelUIElementBehaviour>().circleToChange.sprite = this.circleLevel1Sprite;
			}
			else if (levelableModule.ModuleLevel == 2)
			{
				gameObject.GetComponent<ModuleLevelUIElementBehaviour>().circleToChange.sprite = this.circleLevel2Sprite;
			}
			else if (levelableModule.ModuleLevel == 3)
			{
				gameObject.GetComponent<ModuleLevelUIElementBehaviour>().circleToChange.sprite = this.circleLevel3Sprite;
			}
		}
		// Forces the horizontal layout to position the new circles now rather than at the next
		// layout pass.
		LayoutRebuilder.ForceRebuildLayoutImmediate(this.horizontalLayout.GetComponent<RectTransform>());
	}

	[SerializeField]
	private GameObject horizontalLayout;

	public Sprite circleLevel1Sprite;

	public Sprite circleLevel2Sprite;

	public Sprite circleLevel3Sprite;

	private List<GameObject> levelCirclesGO = new List<GameObject>();
}
