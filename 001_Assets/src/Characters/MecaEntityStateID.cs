// Ids of the character states (and of the overheated effect state), as their TryChange methods expect them
public enum MecaEntityStateID
{
    Idle = 0,
    Move = 1,
    Attack = 2,
    Spawn = 3,
    Empty = 4,
    OverHeatState = 5
}
