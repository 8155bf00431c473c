/*
 * Turns a tile code into a new tile entity through builders registered in the constructor. Most
 * codes give a basic tile. "N" gives an empty tile, "O" an obstacle and "L" water. Build first
 * collapses codes that Utility.CustomStartsWith matches against "E" or "O" into that single
 * letter, then looks up the builder. An unknown code is logged and then makes the lookup throw.
 */
using System.Collections.Generic;

//Clase para crear entidades válidas de forma sencilla
public class TreeEntityBuilderTileEntityEmpty : ITileEntityBuilder
{
    public TileEntity Build()
    {
        TileEntity te = new TileEntityEmpty();
        return te;
    }
}
public class TreeEntityBuilderTileBasic : ITileEntityBuilder
{
    public TileEntity Build()
    {
        TileEntity te = new TileEntityBasic();
        return te;
    }
}

public class TreeEntityBuilderTileEntityObstacle : ITileEntityBuilder
{
    public TileEntity Build()
    {
        TileEntity te = new TileEntityObstacle();
        return te;
    }
}

public class TreeEntityBuilderTileEntityWater : ITileEntityBuilder
{
    public TileEntity Build()
    {
        TileEntity te = new TileEntityWater();
        return te;
    }
}

public class TileEntityFactory
{

    Dictionary<string, ITileEntityBuilder> builders;

    public TileEntityFactory()
    {
        builders = new Dictionary<string, ITileEntityBuilder>();
        // Every code the element factory knows, and several others, sit on a basic tile.
        builders.Add("B", new TreeEntityBuilderTileBasic());
        builders.Add("E", new TreeEntityBuilderTileBasic());
        builders.Add("S", new TreeEntityBuilderTileBasic());
        builders.Add("D", new TreeEntityBuilderTileBasic());
        builders.Add("FxF", new TreeEntityBuilderTileBasic());
        builders.Add("FxI", new TreeEntityBuilderTileBasic());
        builders.Add("FxH", new TreeEntityBuilderTileBasic());
        builders.Add("X", new TreeEntityBuilderTileBasic());
        builders.Add("I", new TreeEntityBuilderTileBasic());
        builders.Add("T", new TreeEntityBuilderTileBasic());
        builders.Add("N", new TreeEntityBuilderTileEntityEmpty());
        builders.Add("O", new TreeEntityBuilderTileEntityObstacle());
        builders.Add("L", new TreeEntityBuilderTileEntityWater());
    }

    public TileEntity Build(string type)
    {

        // Only the bare "E" and "O" are registered, so any longer code that passes these checks
        // has to be reduced before the lookup. The "E" check runs first.
        if (Utility.CustomStartsWith(type, "E"))
        {
            type = "E";
        }
        else if (Utility.CustomStartsWith(type, "O"))
        {
            type = "O";
        }

        // "R" is never registered, so after this log the lookup below still throws.
        if(type == "R")
        {
            UnityEngine.Debug.Log("Key is R. RandomGenerationFailed");
        }

        // This only logs. The indexer on the next step still throws KeyNotFoundException for the
        // missing code.
        if(!builders.ContainsKey(type))
        {
            UnityEngine.Debug.Log("builders no contiene la key: " + type);
        }

        return builders[type].Build();
    }
}
