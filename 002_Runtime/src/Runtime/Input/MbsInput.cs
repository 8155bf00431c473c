using System.Runtime.CompilerServices;

namespace BraraVio.Unity.Runtime.Input
{
    /// <summary>
    /// Static facade over the registered platform input. Register must run before any call.
    /// </summary>
    public static class MbsInput
    {
        #region Common

        private static IPlatformInput _implementation;

        internal static void Register(IPlatformInput implementation) { _implementation = implementation; }

        #endregion

        #region Virtual Keyboard

        /// <summary>
        /// Callers should branch on NotSupported as well as Error.
        /// </summary>
        public enum VirtualKeyboardResult : ushort
        {
            Success,
            Error,
            Cancelled,
            NotSupported,
        }

        public delegate void VirtualKeyboardKeyboardCallback(VirtualKeyboardResult res, string text);

        public struct VirtualKeyboardSpec
        {
            public string Title;
            public string Description;
            public string DefaultText;
            public bool IsPassword;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsVirtualKeyboardSupported() => _implementation.IsVirtualKeyboardSupported();

        /// <summary>
        ///     Try to open a virtual keyboard on a platform that supports it (e.g. steam deck)
        /// </summary>
        /// <param name="spec">Description of our input</param>
        /// <param name="callback">Called when user presses Enter or presses Escape</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void OpenVirtualKeyboard(VirtualKeyboardSpec spec, VirtualKeyboardKeyboardCallback callback) => _implementation.OpenVirtualKeyboard(spec, callback);

        #endregion
        
        /// <summary>
        /// Returns the registered object itself, so it must also implement INativeInput.
        /// </summary>
        public static INativeInput GetNativeInput() => _implementation;
    }
}
