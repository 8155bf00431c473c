/*
 * Shows a main weapon module's icon on a selection button. Init stores the attack module and the
 * menu behaviour and looks up the sprite by module ID. The press handler has an empty body.
 */
using Modules;
using UnityEngine;
using UnityEngine.UI;

public class SelectMainWeaponModuleButton : MonoBehaviour
{
    AttackModuleEntity mainWeaponEntity;
    [SerializeField] Image myImage;
    InitialEquipmentSelectionMenuBehaviour equipmentSelectionManager;

    public void Init(AttackModuleEntity _myWeapon, InitialEquipmentSelectionMenuBehaviour _equipmentManager)
    {
        mainWeaponEntity = _myWeapon;
        myImage.sprite = RepresentationPool.instance.GetMechaUISprites(mainWeaponEntity.ID);

        equipmentSelectionManager = _equipmentManager;
    }

    public void OnButtonPressed()
    {
    }

}
