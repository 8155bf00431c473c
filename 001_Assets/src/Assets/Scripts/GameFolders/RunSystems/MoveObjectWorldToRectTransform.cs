using UnityEngine;

/// <summary>
/// Keeps a UI element on screen over an object of the world.
/// </summary>
public class MoveObjectWorldToRectTransform : MonoBehaviour
{
    Camera myCamera;
    GameObject objectToFollow;
    Vector3 worldOffset;

    public void Init(Camera _myCamera, GameObject _objectToFollow, Vector3 _worldOffset)
    {
        myCamera = _myCamera;
        objectToFollow = _objectToFollow;
        worldOffset = _worldOffset;
        LateUpdate();
    }

    void LateUpdate()
    {
        if (myCamera != null && objectToFollow != null)
        {
            transform.position = myCamera.WorldToScreenPoint(objectToFollow.transform.position + worldOffset);
        }
    }
}
