using Modules;
using UnityEngine;

namespace UI.HUD_Elements
{
    /// <summary>
    /// Popup beside a mecha portrait with the module that the mecha has equipped, to compare it with a module of the store.
    /// </summary>
    public class PortraitEquippedModuleComparisonPopup : MonoBehaviour
    {
        [SerializeField] private AttackModuleButtonBehaviour _attackModulePanel;
        [SerializeField] private CoreModuleButtonBehaviour _coreModulePanel;

        public void Show(AttackModuleEntity equippedModule)
        {
            _coreModulePanel.gameObject.SetActive(false);
            _attackModulePanel.gameObject.SetActive(true);
            _attackModulePanel.Init(equippedModule);
        }

        public void Show(CoreModuleEntity equippedModule)
        {
            _attackModulePanel.gameObject.SetActive(false);
            _coreModulePanel.gameObject.SetActive(true);
            _coreModulePanel.Init(equippedModule);
        }
    }
}
