/*
 * Names the states a character can be in, including an Empty value.
 */
namespace Characters
{
    public enum CharacterStates
    {
        Idle, 
        Move, 
        Attack, 
        Spawning,
        Empty,
    }
}
