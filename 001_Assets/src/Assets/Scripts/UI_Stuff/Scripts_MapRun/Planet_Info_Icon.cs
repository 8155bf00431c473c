/*
 * Keeps a UI icon over a world object by converting that object's position to screen space with
 * the given camera every frame. The icon removes itself once the camera is gone. Without Init the
 * camera is null, so the icon is destroyed on its first Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlanetInfoIcon : MonoBehaviour
{
    public Image myIconImage;
    public RectTransform rectTransform;

    Camera myCamera;
    GameObject goToCenterOn;

    public virtual void Init(Camera _myCamera, GameObject _goToCenterOn)
    {
        myCamera = _myCamera;
        goToCenterOn = _goToCenterOn;
    }

    // Update is called once per frame
    void Update()
    {
        if (myCamera != null)
        {
            rectTransform.position = myCamera.WorldToScreenPoint(goToCenterOn.transform.position) + new Vector3(0, 0, 0);

        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void ChangeNodeTypeIcon(Sprite spriteToChange)
    {
        myIconImage.sprite = spriteToChange;
    }
}
