/*
 * Shows a core module's icon on a selection button. Init stores the module and the menu behaviour
 * and looks up the sprite by module ID. The press handler has an empty body.
 */
using Modules;
using UnityEngine;
using UnityEngine.UI;

public class SelectCoreModuleButton : MonoBehaviour
{
    CoreModuleEntity coreEntity;
    [SerializeField] Image myImage;
    InitialEquipmentSelectionMenuBehaviour equipmentSelectionManager;

    public void Init(CoreModuleEntity _myWeapon, InitialEquipmentSelectionMenuBehaviour _equipmentManager)
    {
        coreEntity = _myWeapon;
        myImage.sprite = RepresentationPool.instance.GetMechaUISprites(coreEntity.ID);

        equipmentSelectionManager = _equipmentManager;
    }

    public void OnButtonPressed()
    {
    }

}
