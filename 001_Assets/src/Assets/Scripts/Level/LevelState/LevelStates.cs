// Ids of the level states (CompoState.myID), as their TryChange methods expect them
public enum LevelStates
{
    PlayerPlacingMechasState = 0,
    Player = 1,
    Enemy = 2,
    LevelEnd = 3,
    Idle = 4,
    Spawners = 5,
    InitialIntro = 6,
    BossIntro = 7
}
