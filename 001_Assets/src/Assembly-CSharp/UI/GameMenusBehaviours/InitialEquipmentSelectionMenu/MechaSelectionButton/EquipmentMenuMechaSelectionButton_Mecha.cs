/*
 * Points the big icon of a mecha selection button at one of three render textures, picked by the
 * slot index the button was placed in.
 */
using Characters;
using UnityEngine;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.MechaSelectionButton
{
    public class EquipmentMenuMechaSelectionButton_Mecha : MonoBehaviour
    {
        [SerializeField] private RawImage mechaBigIcon;
        [SerializeField] private RenderTexture mechaOutputTexture1;
        [SerializeField] private RenderTexture mechaOutputTexture2;
        [SerializeField] private RenderTexture mechaOutputTexture3;

        public void UpdateInfo(MechaEntity myMecha, int posPlaced)
        {
            // Slots 0, 1 and 2 map to the first, second and third texture. Any other index leaves
            // the current texture unchanged.
            switch (posPlaced)
            {
                case 0:
                    mechaBigIcon.texture = mechaOutputTexture1;
                    break;
                case 1:
                    mechaBigIcon.texture = mechaOutputTexture2;
                    break;
                case 2:
                    mechaBigIcon.texture = mechaOutputTexture3;
                    break;
            }
        }
    }
}
