/*
 * Button for one mecha color on the initial equipment menu: Init wires the click to pass this
 * button's color and the button itself to the menu, and the button then shows its own equipped
 * icon.
 */
using Characters;
using UnityEngine;
using UnityEngine.UI;

public class ButtonChangeMechaColor : MonoBehaviour
{
    public RepresentationPool.CurrentMechaColor buttonColor;
    [SerializeField] private GameObject equippedIcon;
    private Button _myButton;
    private InitialEquipmentSelectionMenuBehaviour _initialEquipmentBehaviour;

    public void Init(InitialEquipmentSelectionMenuBehaviour initialEquipmentBehaviour)
    {
        _initialEquipmentBehaviour = initialEquipmentBehaviour;
        _myButton = GetComponent<Button>();
        // Removing old listeners first means a repeated Init leaves only one OnButtonPressed
        // callback.
        _myButton.onClick.RemoveAllListeners();
        _myButton.onClick.AddListener(OnButtonPressed);
    }

    private void OnButtonPressed()
    {
        _initialEquipmentBehaviour.UpdateMechColor(buttonColor, this);
        ShowHideEquippedIcon(true);
    }

    public void ShowHideEquippedIcon(bool hasToShow)
    {
        equippedIcon.SetActive(hasToShow);
    }
}
