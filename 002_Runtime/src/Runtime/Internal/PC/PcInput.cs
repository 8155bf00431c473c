/*
 * Desktop input backend with no virtual keyboard: the support check reports false, and an open
 * request invokes the callback synchronously with NotSupported and null text.
 */
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Input;

namespace BraraVio.Unity.Runtime.Internal.PC
{
    internal class PcInput : IPlatformInput, INativeInput
    {
        #region Virtual Keyboard

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsVirtualKeyboardSupported() { return false; }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void OpenVirtualKeyboard(MbsInput.VirtualKeyboardSpec spec, MbsInput.VirtualKeyboardKeyboardCallback callback) { callback.Invoke(MbsInput.VirtualKeyboardResult.NotSupported, null); }

        #endregion
    }
}
