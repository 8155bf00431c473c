/*
 * Gives module buttons a non-generic base that exposes their module as ModuleEntity, so code can
 * handle buttons of any module type together. The generic subclass stores the strongly typed
 * module in a public field and returns it through that property.
 */
using System.Collections.Generic;
using DeckRX.ZaltaVio;
using Modules;
using UnityEngine;
using UnityEngine.UI;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu.RewardUIElements
{
    public abstract class AbstractModuleButtonBehaviour : MonoBehaviour
    {
        public Button imageButton;
        public List<MbsButton> statsWithHover;

        public abstract ModuleEntity ModuleInButton { get; }
    }

    public abstract class AbstractModuleButtonBehaviour<T> : AbstractModuleButtonBehaviour where T : ModuleEntity
    {
        public T moduleInButton;

        public override ModuleEntity ModuleInButton => moduleInButton;
    }
}
