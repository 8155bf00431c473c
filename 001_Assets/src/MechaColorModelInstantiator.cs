/*
 * Rebuilds a mecha's colored model parts. Init destroys the parts made by the previous call and
 * takes the entity's selected color, writing Red onto the entity when it is None. It then asks
 * RepresentationPool for the prefabs of that mecha ID and color and instantiates each one under a
 * serialized anchor. The mecha with ID mch_light gets six parts with no lower-leg parts; any other
 * ID gets eight. Optionally, the MechaBehaviour on this GameObject then resets its character
 * slices.
 */
using System.Collections.Generic;
using Characters;
using Characters.Mechas;
using UnityEngine;

public class MechaColorModelInstantiator : MonoBehaviour
{
	[SerializeField]
	private GameObject upperTorsoColorModel;

	[SerializeField]
	private GameObject lowerTorsoColorModel;

	[SerializeField]
	private GameObject upperLegRColorModel;

	[SerializeField]
	private GameObject midLegRColorModel;

	[SerializeField]
	private GameObject lowerLegRColorModel;

	[SerializeField]
	private GameObject upperLegLColorModel;

	[SerializeField]
	private GameObject midLegLColorModel;

	[SerializeField]
	private GameObject lowerLegLColorModel;

	/// <summary>
	/// Holds the instances made by the last Init so the next call can destroy them before building
	/// new ones.
	/// </summary>
	private List<GameObject> modelColorParts = new List<GameObject>();

	public void Init(MechaEntity myMechaEntity, bool _shouldResetCharacterSlices)
	{
		for (int i = 0; i < modelColorParts.Count; i++)
		{
			// Object.Destroy takes effect at the end of the frame, so the old parts stay in the
			// hierarchy briefly alongside the new ones.
			Object.Destroy(modelColorParts[i]);
		}
		modelColorParts.Clear();
		RepresentationPool.CurrentMechaColor currentMechaColorSelected = myMechaEntity.currentMechaColorSelected;
		if (currentMechaColorSelected == RepresentationPool.CurrentMechaColor.None)
		{
			// The assignment also writes Red into the entity, so later reads of
			// currentMechaColorSelected see Red, not None.
			currentMechaColorSelected = (myMechaEntity.currentMechaColorSelected = RepresentationPool.CurrentMechaColor.Red);
		}
		// The copy must hold at least six prefabs for mch_light and eight for other IDs; fewer
		// makes the indexing below throw.
		List<GameObject> list = new List<GameObject>(RepresentationPool.instance.GetMechaColorRepresentation(myMechaEntity.iD, currentMechaColorSelected));
		// For mch_light, indices 4 and 5 go to the left leg's upper and mid anchors, and neither
		// lower-leg anchor gets a part.
		if (myMechaEntity.iD == "mch_light")
		{
			modelColorParts.Add(Object.Instantiate(list[0], upperTorsoColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[1], lowerTorsoColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[2], upperLegRColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[3], midLegRColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[4], upperLegLColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[5], midLegLColorModel.transform));
		}
		else
		{
			// Fixed order: upper and lower torso, right leg upper, mid and lower, then left leg
			// upper, mid and lower.
			modelColorParts.Add(Object.Instantiate(list[0], upperTorsoColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[1], lowerTorsoColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[2], upperLegRColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[3], midLegRColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[4], lowerLegRColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[5], upperLegLColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[6], midLegLColorModel.transform));
			modelColorParts.Add(Object.Instantiate(list[7], lowerLegLColorModel.transform));
		}
		// Runs after instantiation, so the slices are set with the new parts in place;
		// GetComponent only looks on this GameObject.
		if (_shouldResetCharacterSlices)
		{
			GetComponent<MechaBehaviour>().SetCharacterSlices();
		}
	}
}
