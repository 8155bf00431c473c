/*
 * Billboard obstacle sprite that picks one of the spriteSixteen sprites from the camera's yaw and
 * faces along the camera child's rotation. Init must run first, since Update reads the camera it
 * sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleSpritesViewer : MonoBehaviour
{
    private SpriteRenderer mySpriteRenderer = null;
    public List<Sprite> spriteSixteen = new List<Sprite>();
    private int currentIndex;
    private int numberOfDegreesPerSprite;
    private float angle;
    private CameraBehaviour myCamera;
    private Transform lookAtTarget;
    private bool doOnce;

    public void Init(CameraBehaviour _newCamera)
    {
        myCamera = _newCamera;
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        lookAtTarget = myCamera.cameraChild.transform;
        numberOfDegreesPerSprite = 360 / spriteSixteen.Count;
        RotateSprite();
    }

    private void Update()
    {
        // Sprites update every frame while rotation inputs are queued. They update once more on
        // the first frame after the queue empties, so the final angle is applied.
        if(myCamera.MyCameraEntity.inputsRotation.Count > 0)
        {
            doOnce = true;
            RotateSprite();
        }
        else if(doOnce)
        {
            doOnce = false;
            RotateSprite();
        }
    }

    public void RotateSprite()
    {
        SetCurrentIndex();
        mySpriteRenderer.sprite = spriteSixteen[currentIndex];
        transform.LookAt(transform.position + lookAtTarget.rotation * Vector3.forward,
            lookAtTarget.rotation * Vector3.up);
    }

    public void SetCurrentIndex()
    {
        // Rounds to the nearest sprite step. With 16 sprites the step is 360/16 = 22 in integer
        // math. Yaw 90 gives 270/22 = 12.27, so index 12. Yaw 0 gives 16.36, so index 16, which
        // wraps to 0.
        angle = (360f - myCamera.transform.rotation.eulerAngles.y) / numberOfDegreesPerSprite;
        int flooredAngle = Mathf.FloorToInt(angle);
        if (angle < flooredAngle + 0.5f)
            currentIndex = flooredAngle;
        else
            currentIndex = flooredAngle + 1;

        if (currentIndex < 0)
        {
            currentIndex = spriteSixteen.Count - 1;
        }
        else if (currentIndex >= spriteSixteen.Count)
        {
            currentIndex = 0;
        }
    }

}
