/*
 * Requires an ID, a name and an UnlockType nested in IgnitedSteelUnlocks from Backend.
 */
using Backend;

namespace Modules
{
    public interface IUnlockable
    {
        string GetID();
        string GetName();
        IgnitedSteelUnlocks.UnlockType UnlockableType { get; }
    }
}
