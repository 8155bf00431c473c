using UnityEngine;

namespace Util
{
    public class Util
    {


        /**
     * Returns the interface mouse position given the Unity mouse position (using Screen Space Overlay).
     * @param mousePosition the Unity mouse position
     * @returns the Vector3 with the interface mouse position.
     */
        public static Vector3 InterfaceMouseToScreenPos(Vector3 mousePosition)
        {
            // Moves the origin to the screen centre and sets z to 0: on 1920x1080, (960, 540)
            // becomes (0, 0).
            return new Vector3(mousePosition.x - Screen.width / 2f, mousePosition.y - Screen.height / 2f);
        }
    }
}
