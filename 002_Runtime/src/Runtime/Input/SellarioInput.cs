using BraraVio.Unity.Runtime.Common.Logging;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Input
{
    /// <summary>
    /// Virtual keyboard access for the platform input. It is internal, so outside code only sees
    /// INativeInput.
    /// </summary>
    internal interface IPlatformInput : INativeInput
    {
        bool IsVirtualKeyboardSupported();
        void OpenVirtualKeyboard(MbsInput.VirtualKeyboardSpec spec, MbsInput.VirtualKeyboardKeyboardCallback callback);
    }

    /// <summary>
    /// Interface for a native input on PlayStation 4.
    /// </summary>
    public interface INativeInputPs4: INativeInput
    {
        void SetControllerLightColor(Color color);
    }
    
    /// <summary>
    /// Interface for native input on Nintendo Switch.
    /// </summary>
    public interface INativeInputSwitch: INativeInput
    {
        /// <summary>
        /// Switch-only call, reached by casting the native input to this interface.
        /// </summary>
        void ShowControllerSupport();
    }
}
