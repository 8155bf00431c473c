/*
 * Requires a readable level, a method to set it, and a name.
 */
namespace Modules
{
    public interface ILevelable
    {
        int ModuleLevel { get; }
        string GetName();
        void SetModuleLevel(int value);
    }
}
