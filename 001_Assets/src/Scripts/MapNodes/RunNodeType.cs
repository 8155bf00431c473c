/*
 * Defines the shared base for run-map nodes: each concrete node type keeps its map node, the run
 * manager and an optional event, and implements Init, ShowInfo, StartNodeFunctionality and
 * Serialize. The base also gives every node a random planet name, generated on first request and
 * then cached. ModuleStruct pairs a module with a base and modified price and turns it into save
 * data.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class RunNodeType
{
    public RunNode myRunNode;
    protected RunManagerBehaviour currentRunManagerBehaviour;
    public EventInfo myEvent;

    string myNodePlanetName;

    public bool hasBeenInitStoreOrEvent = false;
    public abstract void Init(RunNode _myRunNode, RunManagerBehaviour _currentRunManagerBehaviour);
    public abstract void ShowInfo();
    public abstract void StartNodeFunctionality();
    public abstract void Serialize(ref Backend.SaveGameStruct_RunNode result);

    /// <summary>
    /// The name is generated on the first call only, so later calls return the same string for this
    /// node.
    /// </summary>
    public string GetNodeName()
    {
        if(myNodePlanetName == null)
        {
            myNodePlanetName = GeneratePlanetName();
        }

        return myNodePlanetName;
    }

    private List<string> firstColumnPlanetnames = new List<string>();
    private List<string> secondColumnPlanetnames = new List<string>();

    /// <summary>
    /// Builds "&lt;first&gt; &lt;second&gt; &lt;suffix&gt;": one random entry from each of the
    /// first two CSV columns, plus a suffix of zero to four random characters.
    /// </summary>
    public string GeneratePlanetName()
    {
        string[] planetName = new string[3];

        // Each line must hold at least two ';'-separated fields, or indexing field [1] below
        // throws.
        string[] matrix = Regex.Split(((TextAsset)Resources.Load("PlanetNamesCSV")).text, "\r\n");


        for (int i = 0; i < matrix.Length; i++)
        {
            firstColumnPlanetnames.Add(Regex.Split(matrix[i], ";")[0]);
            secondColumnPlanetnames.Add(Regex.Split(matrix[i], ";")[1]);
        }

        planetName[0] = firstColumnPlanetnames[Random.Range(0, firstColumnPlanetnames.Count)];
        planetName[1] = secondColumnPlanetnames[Random.Range(0, secondColumnPlanetnames.Count)];
        // Range(0, 5) excludes 5, so the suffix has 0 to 4 characters, each a digit or a letter
        // with even odds.
        int target = Random.Range(0, 5);
        for (int i = 0; i < target; i++)
        {
            if (Random.Range(0, 2) == 0)
            {
                // planetName[2] starts as null; string += on null treats it as empty, so the first
                // character starts the suffix.
                planetName[2] += Random.Range(0, 10);
            }
            else
            {
                var c = ("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ")[Random.Range(0, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ".Length )];
                planetName[2] += c.ToString();
            }
        }

        string name = string.Join(" ", planetName);

        return name;
    }


    public struct ModuleStruct
    {
        public int basePrice;
        public int modifiedPrice;

        public Modules.ModuleEntity module;

        public ModuleStruct(int _originalPrice, int _modifiedPrice, Modules.ModuleEntity _module)
        {
            basePrice = _originalPrice;
            modifiedPrice = _modifiedPrice;
            module = _module;
        }

        /// <summary>
        /// Only basePrice is saved; modifiedPrice is not part of the save data.
        /// </summary>
        public Backend.SaveGameStruct_StoreModuleInfo Serialize()
        {
            return new Backend.SaveGameStruct_StoreModuleInfo
            {
                ModuleID = module.ID,
                Price = this.basePrice,
                Level = this.module.ModuleLevel
            };
        }
    }
}
