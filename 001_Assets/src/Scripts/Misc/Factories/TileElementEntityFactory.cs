/*
 * Creates tile element entities from short string codes. The constructor registers one builder per
 * code, and Build(type) looks the code up and asks that builder for a new entity on every call.
 * The codes are "D", "FxF", "FxI", "FxH", "I" and the names of three objective types.
 * DestroyObjective and Defend share the objective builder, while Flee gets its own.
 */
using System.Collections.Generic;

//Clase para crear entidades válidas de forma sencilla

public class TreeEntityBuilderDestroyableObstacle : ITileElementEntityBuilder
{
    /// <summary>
    /// Returns a new instance on every call, so no entity is shared between tiles; the other
    /// builders below follow the same pattern.
    /// </summary>
    public TileElementEntity Build()
    {
        TileElementEntity te = new TileElementDestroyableObstacle();
        return te;
    }
}

public class TreeEntityBuilderTileEntityFire : ITileElementEntityBuilder
{
    public TileElementEntity Build()
    {
        TileElementEntity te = new TileElementEntityFire();
        return te;
    }
}

public class TreeEntityBuilderTileEntityIce : ITileElementEntityBuilder
{
    public TileElementEntity Build()
    {
        TileElementEntity te = new TileElementEntityIce();
        return te;
    }
}

public class TreeEntityBuilderTileEntityHealthEffect : ITileElementEntityBuilder
{
    public TileElementEntity Build()
    {
        TileElementEntity te = new TileElementEntityHealthPack();
        return te;
    }
}

public class TreeEntityBuilderTileEntityObjective : ITileElementEntityBuilder
{
    public TileElementEntity Build()
    {
        TileElementEntity te = new TileElementLevelObjetive();
        return te;
    }
}

public class TreeEntityBuilderTileEntityObjectiveFlee : ITileElementEntityBuilder
{
    public TileElementEntity Build()
    {
        TileElementEntity te = new TileElementObjectiveFlee();
        return te;
    }
}
public class TreeEntityBuilderTileEntityEnemyInstantiator :
    ITileElementEntityBuilder
{
    public TileElementEntity Build()
    {
        TileElementEntity te = new TileElementSpawner();
        return te;
    }
}


public class TileElementEntityFactory
{

    /// <summary>
    /// Maps each code to the builder that creates its entity. It is filled once in the constructor
    /// and only read afterwards.
    /// </summary>
    Dictionary<string, ITileElementEntityBuilder> builders;

    public TileElementEntityFactory()
    {
        builders = new Dictionary<string, ITileElementEntityBuilder>();
        // The codes "D", "FxF", "FxI", "FxH" and "I" are also registered in TileEntityFactory,
        // where each of them gives a basic tile.
        builders.Add("D", new TreeEntityBuilderDestroyableObstacle());
        builders.Add("FxF", new TreeEntityBuilderTileEntityFire());
        builders.Add("FxI", new TreeEntityBuilderTileEntityIce());        
        builders.Add("FxH", new TreeEntityBuilderTileEntityHealthEffect());
        builders.Add("I", new TreeEntityBuilderTileEntityEnemyInstantiator());
        // An enum's ToString gives the member name, so this key is the text "DestroyObjective".
        builders.Add(RunNodeTypeCombat.ObjectiveType.DestroyObjective.ToString(), new TreeEntityBuilderTileEntityObjective());
        builders.Add(RunNodeTypeCombat.ObjectiveType.Defend.ToString(), new TreeEntityBuilderTileEntityObjective());
        builders.Add(RunNodeTypeCombat.ObjectiveType.Flee.ToString(), new TreeEntityBuilderTileEntityObjectiveFlee());
    }

    public TileElementEntity Build(string type)
    {
        // A code with no registered builder makes the dictionary indexer throw
        // KeyNotFoundException.
        return builders[type].Build();
    }
}
