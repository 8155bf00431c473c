/*
 * Shows a special ability module's icon on a selection button. Init stores the attack module and
 * the menu behaviour and fetches the sprite by module ID. The press handler has an empty body.
 */
using Modules;
using UnityEngine;
using UnityEngine.UI;

public class SelectSpecialAbilityModuleButton : MonoBehaviour
{
    AttackModuleEntity specialWeaponEntity;
    [SerializeField] Image myImage;
    InitialEquipmentSelectionMenuBehaviour equipmentSelectionManager;

    public void Init(AttackModuleEntity _myWeapon, InitialEquipmentSelectionMenuBehaviour _equipmentManager)
    {
        specialWeaponEntity = _myWeapon;
        myImage.sprite = RepresentationPool.instance.GetMechaUISprites(specialWeaponEntity.ID);

        equipmentSelectionManager = _equipmentManager;
    }

    public void OnButtonPressed()
    {
    }

}
