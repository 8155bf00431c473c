/*
 * Base for area-targeting commands. It stores the attacker, the target tile position, a radius and
 * three tile filters. Subclasses pass these values to the attacker's tile manager in their
 * PeekGizmo overrides.
 */
using UnityEngine;

public abstract class AreaCommand : Command
{
    protected Vector2Int tilePosition;
    protected Characters.CharacterBehaviour attacker;
    public int radius;

    protected bool shouldIncludeObstacles;

    protected bool shouldIncludeAttackableThings;

    protected bool shouldIncludeInitialTile;  

    public AreaCommand(float _executeTime, Characters.CharacterBehaviour _attacker, Vector2Int _tilePosition, int _radius, bool _shouldIncludeObstacles, bool _shouldIncludeAttackableThings, bool _shouldIncludeInitialTile) : base(_executeTime)
    {
        attacker = _attacker;
        tilePosition = _tilePosition;
        radius = _radius;
        shouldIncludeObstacles = _shouldIncludeObstacles;
        shouldIncludeAttackableThings = _shouldIncludeAttackableThings;
        shouldIncludeInitialTile = _shouldIncludeInitialTile;
    }

    /// <summary>
    /// Execute and Revert are empty here. Running an area command by itself changes no game state;
    /// the subclasses only compute tiles.
    /// </summary>
    public override void Execute()
    {
    }

    public override void Revert()
    {
    }
}
