/*
 * Holds the image that the module level panel re-sprites for each level circle.
 */
using Modules;
using UnityEngine;
using UnityEngine.UI;

public class ModuleLevelUIElementBehaviour : MonoBehaviour
{
	public Image circleToChange;
}
