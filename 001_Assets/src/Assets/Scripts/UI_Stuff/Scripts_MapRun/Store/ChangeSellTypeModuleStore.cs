/*
 * Button handler that tells the shop UI to list inventory modules of the configured type index.
 */
using UnityEngine;

public class ChangeSellTypeModuleStore : MonoBehaviour
{
    [SerializeField]
    ShopUIManager shopUiMan;

    [SerializeField]
    int moduleTypeIndex;

    public void OnButtonClicked()
    {
        shopUiMan.UpdateModulesToSellFromInventory(moduleTypeIndex);
    }
}
