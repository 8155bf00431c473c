/*
 * Data-only component exposing a LineRenderer plus start and end GameObjects.
 */
using UnityEngine;

public class LineRendererComponent : MonoBehaviour
{
	public LineRenderer lineRenderer;
	public GameObject lineRendererStart;
	public GameObject lineRendererEnd;
}
