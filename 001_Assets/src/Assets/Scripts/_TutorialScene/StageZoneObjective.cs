// Objective of a combat stage as the tutorial map stores it (Combat_ObjectiveType, read back as RunNodeTypeCombat.ObjectiveType)
public static class StageZoneObjective
{
    public enum ObjectiveType
    {
        destroy = (int)RunNodeTypeCombat.ObjectiveType.DestroyAll
    }
}
