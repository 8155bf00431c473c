/*
 * Enum of three character effects, implicitly numbered 0 through 2.
 */
namespace Characters
{
    public enum CharacterEffects
    {
        Root,
        Overheated,
        Heated,
    }
}
