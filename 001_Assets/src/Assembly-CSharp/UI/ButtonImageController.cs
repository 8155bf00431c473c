using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows on a button the image that fits the input device in use: mouse and keyboard, or controller.
/// </summary>
public class ButtonImageController : MonoBehaviour
{
    [SerializeField] private Image buttonImage;
    [SerializeField] private Sprite mouseSprite;
    [SerializeField] private Sprite controllerSprite;

    public void ChangeImage()
    {
        buttonImage.sprite = InputManager.instance.IsControllingWithMouse ? mouseSprite : controllerSprite;
    }
}
