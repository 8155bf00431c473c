/*
 * Holds Inspector-assigned references to four border objects, one for each side of a tile.
 */
using UnityEngine;

public class TileWaterBorder : MonoBehaviour
{
    [SerializeField] public GameObject borderUp;
    [SerializeField] public GameObject borderDown;
    [SerializeField] public GameObject borderRight;
    [SerializeField] public GameObject borderLeft;
}
