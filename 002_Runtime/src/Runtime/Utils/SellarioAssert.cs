/*
 * Assertion helpers that take a condition or object, an optional message and flags. As written,
 * every method returns without reading its arguments, so calls have no effect.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace BraraVio.Unity.Runtime.Utils
{
  public static class SellarioAssert
  {
    /// <summary>
    /// Bit flags that can be combined: Exception | QuitApp has the value 3, and None is 0.
    /// </summary>
    [Flags]
    public enum AssertFlags : ushort
    {
      None = 0,

      Exception = 1,
      QuitApp = 2
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void IsTrue(bool condition, string message = "", AssertFlags flags = AssertFlags.None)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void IsFalse(bool condition, string message = "", AssertFlags flags = AssertFlags.None)
    {
    }

    /// <summary>
    /// For a GameObject argument, C# prefers this non-generic overload over IsNull&lt;T&gt;, since
    /// both match equally well.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void IsNull(GameObject obj, string message = "", AssertFlags flags = AssertFlags.None)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void IsNotNull(GameObject obj, string message = "", AssertFlags flags = AssertFlags.None)
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void IsNull<T>(T obj, string message = "", AssertFlags flags = AssertFlags.None) where T : class
    {
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void IsNotNull<T>(T obj, string message = "", AssertFlags flags = AssertFlags.None) where T : class
    {
    }
  }
}
