using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Rewired;
using Rewired.Utils;
using Rewired.Utils.Interfaces;
using Rewired.Data;
using Rewired.Integration.UnityUI;
using System.Reflection;
#if REWIRED_UI_NOT_AVAIL
#error "Used a UI Module when the Unity or Rewired UI packages are not installed."
#endif

namespace Rewired.Integration.UnityUI {
    public enum PointerEventType {
        Mouse = 0,
        Touch = 1
    }
}
