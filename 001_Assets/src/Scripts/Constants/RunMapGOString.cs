/// <summary>
/// Planet identifiers whose values equal their constant names; Asteroids, Nebula and Store also
/// have Locked variants, while Ice, Lava, Desert, Earth and Boss do not.
/// </summary>
public static class RunMapGOString
{
    public const string planet_Ice = "planet_Ice";
    public const string planet_Lava = "planet_Lava";
    public const string planet_Desert = "planet_Desert";
    public const string planet_Earth = "planet_Earth";
    public const string planet_Asteroids = "planet_Asteroids";
    public const string planet_AsteroidsLocked = "planet_AsteroidsLocked";
    public const string planet_Nebula = "planet_Nebula";
    public const string planet_NebulaLocked = "planet_NebulaLocked";
    public const string planet_Store = "planet_Store";
    public const string planet_StoreLocked = "planet_StoreLocked";
    public const string planet_Boss = "planet_Boss";
}
