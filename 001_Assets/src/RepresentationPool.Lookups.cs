/*
 * Turns string IDs, biome values and enum keys into prefabs, sprites, video clips and volume
 * profiles held in this MonoBehaviour's dictionary fields. It also hands out the level-name lists
 * that Start fills in. Most getters follow one pattern: TryGetValue, return the hit, otherwise log
 * an error and return null, so callers must be ready for null. Tile, decoration, obstacle,
 * destroyable-obstacle and planet lookups store a list of variants per key and pick one with
 * UnityEngine.Random, so repeated calls with the same key can yield different objects. Decoration
 * misses fall back to another entry instead of null, and the mecha color lookups pick one of three
 * tables by mecha ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Video;
using Characters;
using Characters.Mechas;
using UnityEngine.Rendering;

public partial class RepresentationPool : MonoBehaviour
{
    
    /// <summary>
    /// Unity calls Start once, before the object's first Update, so the level lists below are
    /// assigned only from then on; calls to GetLevelLayoutList made earlier get whatever those
    /// fields held before. Each list is a new instance, and GetLevelLayoutList returns the
    /// objective/act lists by reference.
    /// </summary>
    void Start()
    {
        //---------------------------
        //      Levels name
        //---------------------------

            //Combat Node Level -> Boss
            this.boss1Levels = new List<string>()
            {
                "BossFight1_01",
                "BossFight1_02",
                "BossFight1_03"
            };

            // Second boss group; its position in bossesLevels below is index 1.
            this.boss2Levels = new List<string>()
            {
                "BossFight2_01",
                "BossFight2_02",
                "BossFight2_03"
            };

            // Third boss group; index 2 in bossesLevels.
            this.boss3Levels = new List<string>()
            {
                "BossFight3_01",
                "BossFight3_02",
                "BossFight3_03"
            };

            // Holds references to the three boss lists, not copies, so an edit made through
            // bossesLevels[0] also shows in boss1Levels, and the other way round. Index 0, 1 and 2
            // match boss groups 1, 2 and 3. GetLevelLayoutList never returns any of these lists.
            this.bossesLevels = new List<List<string>>() {
                boss1Levels,
                boss2Levels,
                boss3Levels
            };

            //Combat Node Level -> Destroy All Enemies
            this.destroyAllEnemiesLevelsAct1 = new List<string>()
            {
                "LevelDeAll_Sm01",
                "LevelDeAll_Sm02",
                "LevelDeAll_Sm03",
                "LevelDeAll_Sm04",
                "LevelDeAll_Sm05",
                "LevelDeAll_Sm06"
            };

            // Returned by GetLevelLayoutList for DestroyAll when act is 1; the act-0 list is the
            // one just above.
            this.destroyAllEnemiesLevelsAct2 = new List<string>()
            {
                "LevelDeAll_Md01",
                "LevelDeAll_Md02",
                "LevelDeAll_Md03",
                "LevelDeAll_Md04"
            };

            // Returned for DestroyAll for any act other than 0 or 1, including negative values and
            // values above 2.
            this.destroyAllEnemiesLevelsAct3 = new List<string>()
            {
                "LevelDeAll_Big01",
                "LevelDeAll_Big02",
                "LevelDeAll_Big03",
                "LevelDeAll_Big04"
            };

            //Combat Node Level -> Defend
            this.defendLevelsAct1 = new List<string>()
            {
                "LevelDef_Sm01",
                "LevelDef_Sm02",
                "LevelDef_Sm03",
                "LevelDef_Sm04"
            };

            // Defend list for act 1; the act-0 list sits just above and the catch-all act list
            // follows.
            this.defendLevelsAct2 = new List<string>()
            {
                "LevelDef_Md01",
                "LevelDef_Md02",
                "LevelDef_Md03"
            };

            // Defend list for any act that is not 0 or 1.
            this.defendLevelsAct3 = new List<string>()
            {
                "LevelDef_Big01",
                "LevelDef_Big02",
                "LevelDef_Big03"
            };

            //Combat Node Level -> Destroy Objective
            this.destroyObjectiveLevelsAct1 = new List<string>()
            {
                "LevelDeObj_Sm01",
                "LevelDeObj_Sm02",
                "LevelDeObj_Sm03",
                "LevelDeObj_Sm04",
                "LevelDeObj_Md02",
                "LevelDeObj_Md03"
            };

            // DestroyObjective list for act 1.
            this.destroyObjectiveLevelsAct2 = new List<string>()
            {
                "LevelDeObj_Md01",
                "LevelDeObj_Md04",
                "LevelDeObj_Md05",
                "LevelDeObj_Md06",
                "LevelDeObj_Md07",
                "LevelDeObj_Md08"
            };

            // DestroyObjective list for any act other than 0 or 1.
            this.destroyObjectiveLevelsAct3 = new List<string>()
            {
                "LevelDeObj_Big01",
                "LevelDeObj_Big02",
                "LevelDeObj_Big03",
                "LevelDeObj_Big04"
            };

            //Combat Node Level -> Flee
            this.fleeObjectiveLevelsAct1 = new List<string>()
            {
                "LevelFlee_Sm01",
                "LevelFlee_Sm02",
                "LevelFlee_Md03"
            };


            // Flee list for act 1. GetLevelLayoutList also returns the flee lists for any
            // objective value it does not test explicitly.
            this.fleeObjectiveLevelsAct2 = new List<string>()
            {
                "LevelFlee_Md01",
                "LevelFlee_Md02",
                "LevelFlee_Md03",
                "LevelFlee_Md04"
            };

            // Flee list for any act other than 0 or 1; it holds five names, against four for act
            // 1's successor above.
            this.fleeObjectiveLevelsAct3 = new List<string>()
            {
                "LevelFlee_Big01",
                "LevelFlee_Big02",
                "LevelFlee_Big03",
                "LevelFlee_Big04",
                "LevelFlee_Big05"
            };


    }

    /// <summary>
    /// Returns the single prefab stored for the mecha ID, with no random variant. An unknown ID
    /// logs an error naming the ID and yields null. A null mechaId makes Dictionary.TryGetValue
    /// throw ArgumentNullException before the log is reached, and the same holds for every
    /// string-keyed getter here.
    /// </summary>
    public GameObject GetMechaRepresentation(string mechaId)
    {
        GameObject output;
        if (
            this.mechaRepresentationDictionary.TryGetValue(
                mechaId,
                out output
            )
        )
        {
            return output;
        }
        // The ID is wrapped in quotes in the log, so an empty or whitespace ID is still visible in
        // the message.
        Debug.LogError("RepresentationPool/GetMechaRepresentation(): Unknown mecha ID: \"" + mechaId + "\"");
        return null;
    }

    /// <summary>
    /// Same lookup as GetMechaRepresentation, but against the dummies dictionary, so the two can
    /// hold different prefabs for one mecha ID.
    /// </summary>
    public GameObject GetMechaDummyRepresentation(string mechaId)
    {
        GameObject output;
        if (
            this.mechaDummiesRepresentationDictionary.TryGetValue(
                mechaId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetMechaDummyRepresentation(): Unknown mecha ID: \"" + mechaId + "\"");
        return null;
    }

    /// <summary>
    /// Chooses a color table by mecha ID first, then looks up the color in it. Unlike most getters
    /// here, a known mecha with an unlisted color returns null silently: TryGetValue leaves result
    /// null and its bool is ignored. Only an unrecognized mecha ID is logged.
    /// </summary>
    public List<GameObject> GetMechaColorRepresentation(string _mechaId, CurrentMechaColor _currentColor)
    {
        List<GameObject> result;

        // MechasString.IsBasic is checked before the two literal comparisons, so any ID it accepts
        // goes to the basic table even if it also equals one of the strings tested below.
        if (MechasString.IsBasic(_mechaId))
        {
            this.mechaBasicColorsRepresentationDictionary.TryGetValue(_currentColor, out result);
            return result;
        }

        // Exact, case-sensitive string match; for example "MCH_LIGHT" does not match and falls
        // through to the error log.
        if (_mechaId == "mch_light")
        {
            this.mechaLightColorsRepresentationDictionary.TryGetValue(_currentColor, out result);
            return result;
        }

        if (_mechaId == "mch_advanced")
        {
            this.mechaAdvancedColorsRepresentationDictionary.TryGetValue(_currentColor, out result);
            return result;
        }

        // Reached only when the ID is neither accepted by IsBasic nor equal to one of the two
        // literals.
        Debug.LogError("RepresentationPool/GetMechaColorRepresentation(): Unknown mecha ID: \"" + _mechaId + "\"");
        return null;
    }

    /// <summary>
    /// Picks one planet prefab at random from the list stored for planetID.
    /// UnityEngine.Random.Range(int, int) excludes its upper bound, so with 3 variants the index is
    /// 0, 1 or 2. An empty list gives Range(0, 0) = 0, and indexing that list throws
    /// ArgumentOutOfRangeException instead of returning null.
    /// </summary>
    public GameObject GetRunMapPlanetsRepresentation(string planetID)
    {
        List<GameObject> output;
        if (
            this.RunMapPlanetsRepresentationDictionary.TryGetValue(
                planetID,
                out output
            )
        )
        {
            // The index is drawn anew on each call, so unlike the mecha getters the same planetID
            // can return different prefabs across calls.
            return output[UnityEngine.Random.Range(0, output.Count)];
        }
        Debug.LogError("RepresentationPool/GetRunMapPlanetsRepresentation(): Unknown moduleId ID: \"" + planetID + "\"");
        return null;
    }

    /// <summary>
    /// Plain lookup of one module prefab by ID; unknown IDs log and return null.
    /// </summary>
    public GameObject GetModuleRepresentation(string moduleId)
    {
        GameObject output;
        if (
            this.moduleRepresentationDictionary.TryGetValue(
                moduleId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetModuleRepresentation(): Unknown moduleId ID: \"" + moduleId + "\"");
        return null;
    }

    /// <summary>
    /// Module video clips live in their own dictionary keyed by module ID, so a module can have a
    /// prefab without a clip, or a clip without a prefab.
    /// </summary>
    public VideoClip GetModuleVideoRepresentation(string moduleId)
    {
        VideoClip output;
        if (
            this.moduleVideoRepresentationDictionary.TryGetValue(
                moduleId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetModuleVideoRepresentation(): Unknown moduleId ID: \"" + moduleId + "\"");
        return null;
    }

    /// <summary>
    /// Enemy prefab by ID: one object per key, no variants.
    /// </summary>
    public GameObject GetEnemyRepresentation(string enemyId)
    {
        GameObject output;
        if (
            this.enemyRepresentationDictionary.TryGetValue(
                enemyId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetEnemyRepresentation(): Unknown enemyId ID: \"" + enemyId + "\"");
        return null;
    }

    /// <summary>
    /// Dummy counterpart of GetEnemyRepresentation, read from a separate dictionary, so both must
    /// hold the key for both calls to succeed.
    /// </summary>
    public GameObject GetEnemyDummiesRepresentation(string enemyId)
    {
        GameObject output;
        if (
            this.enemyDummiesRepresentationDictionary.TryGetValue(
                enemyId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetEnemyDummiesRepresentation(): Unknown enemyId ID: \"" + enemyId + "\"");
        return null;
    }

    /// <summary>
    /// The argument is used as the key of the mecha UI sprite dictionary; a miss logs an error and
    /// returns null.
    /// </summary>
    public Sprite GetMechaUISprites(string enemyId)
    {
        Sprite output;
        if (
            this.mechaUISpritesRepresentationDictionary.TryGetValue(
                enemyId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetMechaUISprites(): Unknown enemyId ID: \"" + enemyId + "\"");
        return null;
    }

    /// <summary>
    /// Same three-way dispatch as GetMechaColorRepresentation, but over the sprite icon tables. An
    /// unlisted color for a known mecha returns null without a log; only an unrecognized mecha ID
    /// is logged.
    /// </summary>
    public Sprite GetMechaUISpritesIcons(string mechaId, CurrentMechaColor _currentColor)
    {
        Sprite result;

        // IsBasic takes precedence over the literal checks below, just as in
        // GetMechaColorRepresentation.
        if (MechasString.IsBasic(mechaId))
        {
            this.uiSpr_Basic_ColorIcons.TryGetValue(_currentColor, out result);
            return result;
        }

        if (mechaId == "mch_light")
        {
            this.uiSpr_Light_ColorIcons.TryGetValue(_currentColor, out result);
            return result;
        }

        if (mechaId == "mch_advanced")
        {
            this.uiSpr_Advanced_ColorIcons.TryGetValue(_currentColor, out result);
            return result;
        }

        Debug.LogError("RepresentationPool/GetMechaUISpritesIcons(): Unknown mechaId ID: \"" + mechaId + "\"");
        return null;
    }

    /// <summary>
    /// Large pilot portrait by key; a miss logs an error and returns null.
    /// </summary>
    public Sprite GetPilotBigUISprites(string enemyId)
    {
        Sprite output;
        if (
            this.UIPilotsSpritesRepresentationDictionary.TryGetValue(
                enemyId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/ GetPilotBigUISprites(): Unknown enemyId ID: \"" + enemyId + "\"");
        return null;
    }

    /// <summary>
    /// Reads the locked-pilot sprite table, which is separate from the large portrait table above,
    /// so a key can exist in one and not the other.
    /// </summary>
    public Sprite GetLockedPilotUISprites(string enemyId)
    {
        Sprite output;
        if (
            this.UILockedPilotsSpritesRepresentationDictionary.TryGetValue(
                enemyId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/ GetLockedPilotUISprites(): Unknown enemyId ID: \"" + enemyId + "\"");
        return null;
    }

    /// <summary>
    /// Same pattern as GetLockedPilotUISprites, but against the big locked-pilot dictionary.
    /// </summary>
    public Sprite GetBigLockedPilotUISprites(string enemyId)
    {
        Sprite output;
        if (
            this.UIBigLockedPilotsSpritesRepresentationDictionary.TryGetValue(
                enemyId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/ GetLockedPilotUISprites(): Unknown enemyId ID: \"" + enemyId + "\"");
        return null;
    }

    /// <summary>
    /// Enemy UI sprite by ID, from a dictionary separate from the enemy prefabs; null with an error
    /// on a miss.
    /// </summary>
    public Sprite GetEnemyUISprites(string enemyId)
    {
        Sprite output;
        if (
            this.enemyUISpritesRepresentationDictionary.TryGetValue(
                enemyId,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetEnemyUISprites(): Unknown enemyId ID: \"" + enemyId + "\"");
        return null;
    }

    /// <summary>
    /// Picks the tile dictionary by biome, then returns a random variant from the list stored for
    /// tileId. Snow, Desert, Acid and Lava are the only biomes handled; any other value logs an
    /// unknown biome and returns null. Each branch draws its own index; for example, a list of 4
    /// variants yields index 0 to 3.
    /// </summary>
    public GameObject GetTileRepresentation(string tileId, BiomeType biome)
    {
        List<GameObject> output;
        if (biome == BiomeType.Snow)
        {
            if (
            this.tileSnowRepresentationDictionary.TryGetValue(
                tileId,
                out output
            )
            )
            {
                // An empty variant list gives Range(0, 0) = 0, and indexing it throws, so each key
                // present for a biome needs at least one prefab.
                return output[UnityEngine.Random.Range(0, output.Count)];
            }

            // An unknown tile ID is logged and null returned; no fallback variant is tried here,
            // unlike decorations.
            Debug.LogError("RepresentationPool/GetTileRepresentation(): Unknown tile ID: \"" + tileId + "\"");
            return null;
        }
        else
        {
            if (biome == BiomeType.Desert)
            {
                if (
                    this.tileDesertRepresentationDictionary.TryGetValue(
                        tileId,
                        out output
                    )
                )
                {
                    return output[UnityEngine.Random.Range(0, output.Count)];
                }

                Debug.LogError("RepresentationPool/GetTileRepresentation(): Unknown tile ID: \"" + tileId + "\"");
                return null;
            }
            else
            {
                // BiomeType.Acid reads from the grass-named dictionary; the decoration, obstacle
                // and destroyable-obstacle getters pair them the same way.
                if (biome == BiomeType.Acid)
                {
                    if (
                        this.tileGrassRepresentationDictionary.TryGetValue(
                            tileId,
                            out output
                        )
                    )
                    {
                        return output[UnityEngine.Random.Range(0, output.Count)];
                    }

                    Debug.LogError("RepresentationPool/GetTileRepresentation(): Unknown tile ID: \"" + tileId + "\"");
                    return null;
                }
                else
                {
                    if (biome == BiomeType.Lava)
                    {
                        if (
                            this.tileLavaRepresentationDictionary.TryGetValue(
                                tileId,
                                out output
                            )
                        )
                        {
                            return output[UnityEngine.Random.Range(0, output.Count)];
                        }

                        Debug.LogError("RepresentationPool/GetTileRepresentation(): Unknown tile ID: \"" + tileId + "\"");
                        return null;
                    }
                    else
                    {
                        // Reached for any BiomeType value other than the four tested above.
                        Debug.LogError("RepresentationPool/GetTileRepresentation(): Unknown Biome Type: \"" + biome + "\"");
                        return null;
                    }
                }
            }
               
        }
        
    }

    /// <summary>
    /// Same biome dispatch as GetTileRepresentation, but a missing representationID does not return
    /// null. Instead the biome's dictionary goes to GetDecorationRepresentationFallback, which
    /// still returns some decoration. Only an unhandled biome returns null here.
    /// </summary>
    public GameObject GetDecorationRepresentation(string representationID, BiomeType biome)
    {
        List<GameObject> output;
        if (biome == BiomeType.Snow)
        {
            if (
                this.decorationSnowRepresentationDictionary.TryGetValue(
                    representationID,
                    out output
                )
            )
            {
                return output[UnityEngine.Random.Range(0, output.Count)];
            }

            // Passing the dictionary that just missed keeps the fallback inside this biome's
            // decorations rather than another biome's.
            return GetDecorationRepresentationFallback(representationID, biome, this.decorationSnowRepresentationDictionary);
        }
        else
        {
            if (biome == BiomeType.Desert)
            {
                if (
                    this.decorationDesertRepresentationDictionary.TryGetValue(
                        representationID,
                        out output
                    )
                )
                {
                    return output[UnityEngine.Random.Range(0, output.Count)];
                }

                return GetDecorationRepresentationFallback(representationID, biome, this.decorationDesertRepresentationDictionary);
            }
            else
            {
                if (biome == BiomeType.Acid)
                {
                    if (
                        this.decorationGrassRepresentationDictionary.TryGetValue(
                            representationID,
                            out output
                        )
                    )
                    {
                        return output[UnityEngine.Random.Range(0, output.Count)];
                    }

                    return GetDecorationRepresentationFallback(representationID, biome, this.decorationGrassRepresentationDictionary);
                }
                else
                {
                    if (biome == BiomeType.Lava)
                    {
                        if (
                            this.decorationLavaRepresentationDictionary.TryGetValue(
                                representationID,
                                out output
                            )
                        )
                        {
                            return output[UnityEngine.Random.Range(0, output.Count)];
                        }

                        return GetDecorationRepresentationFallback(representationID, biome, this.decorationLavaRepresentationDictionary);
                    }
                    else
                    {
                        // Unhandled biome: logged and null, with no fallback, because no
                        // dictionary is chosen for it.
                        Debug.LogError("RepresentationPool/GetTileRepresentation(): Unknown Biome Type: \"" + biome + "\"");
                        return null;
                    }
                }
            }
               
        }
        
    }

    /// <summary>
    /// Logs the miss, then returns a random variant under key "B" if the dictionary has one.
    /// Otherwise it returns a random variant of the first entry the dictionary enumerates. An empty
    /// dictionary makes First() throw InvalidOperationException, and an empty variant list throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private GameObject GetDecorationRepresentationFallback(string representationID
        , BiomeType biome
        ,Dictionary<string, List<GameObject>> representations)
    {
        Debug.LogError("[RepresentationPool::GetDecorationRepresentation] "
                       + "Unknown tile ID '" + representationID + "' for biome " + biome.ToString());

        List<GameObject> output;
        // The fixed key "B" is tried before any other entry.
        if (representations.TryGetValue("B", out output))
        {
            return output[UnityEngine.Random.Range(0, output.Count)];
        }
        else
        {
            // Dictionary enumeration order is not part of its contract, so which entry counts as
            // first depends on the dictionary's contents and insertion history, not on key order.
            List<GameObject> firstValueOutput = representations.First().Value;
            return firstValueOutput[UnityEngine.Random.Range(0, firstValueOutput.Count)];
        }

    }

    /// <summary>
    /// Obstacle lookup with the tile rules: a random variant per biome, and an error plus null for
    /// an unknown ID or biome, with no fallback.
    /// </summary>
    public GameObject GetObstacleRepresentation(string obstacleId, BiomeType biome)
    {
        List<GameObject> output;
        if (biome == BiomeType.Snow)
        {
            if (
                this.obstaclesSnowRepresentationDictionary.TryGetValue(
                    obstacleId,
                    out output
                )
            )
            {
                return output[UnityEngine.Random.Range(0, output.Count)];
            }

            Debug.LogError("RepresentationPool/GetDecorationRepresentation(): Unknown tile ID: \"" + obstacleId + "\"");
            return null;
        }
        else
        {
            if (biome == BiomeType.Desert)
            {
                if (
                    this.obstaclesDesertRepresentationDictionary.TryGetValue(
                        obstacleId,
                        out output
                    )
                )
                {
                    return output[UnityEngine.Random.Range(0, output.Count)];
                }

                Debug.LogError("RepresentationPool/GetDecorationRepresentation(): Unknown tile ID: \"" + obstacleId + "\"");
                return null;
            }
            else
            {
                if (biome == BiomeType.Acid)
                {
                    if (
                        this.obstaclesGrassRepresentationDictionary.TryGetValue(
                            obstacleId,
                            out output
                        )
                    )
                    {
                        return output[UnityEngine.Random.Range(0, output.Count)];
                    }

                    Debug.LogError("RepresentationPool/GetDecorationRepresentation(): Unknown tile ID: \"" + obstacleId + "\"");
                    return null;
                }
                else
                {
                    if (biome == BiomeType.Lava)
                    {
                        if (
                            this.obstaclesLavaRepresentationDictionary.TryGetValue(
                                obstacleId,
                                out output
                            )
                        )
                        {
                            return output[UnityEngine.Random.Range(0, output.Count)];
                        }

                        Debug.LogError("RepresentationPool/GetDecorationRepresentation(): Unknown tile ID: \"" + obstacleId + "\"");
                        return null;
                    }
                    else
                    {
                        Debug.LogError("RepresentationPool/GetTileRepresentation(): Unknown Biome Type: \"" + biome + "\"");
                        return null;
                    }
                }

            }

        }
        
    }

    /// <summary>
    /// Maps an objective and act number to one of the twelve lists assigned in Start. An act of 0
    /// picks the Act1 list, 1 the Act2 list, and every other value, such as 2, -1 or 7, the Act3
    /// list. Any objective other than DestroyAll, DestroyObjective or Defend falls to the last
    /// branch and gets a flee list. The field itself is returned, not a copy, so changes a caller
    /// makes to the list persist for later calls.
    /// </summary>
    public List<string> GetLevelLayoutList(RunNodeTypeCombat.ObjectiveType _objective, int act)
    {
        if (_objective == RunNodeTypeCombat.ObjectiveType.DestroyAll)
        {
            if (act == 0)
            {
                return this.destroyAllEnemiesLevelsAct1;
            }
            else if (act == 1)
            {
                return this.destroyAllEnemiesLevelsAct2;
            }
            else
            {
                // Tier 3
                return this.destroyAllEnemiesLevelsAct3;
            }

        }
        else if (_objective == RunNodeTypeCombat.ObjectiveType.DestroyObjective)
        {
            if (act == 0)
            {
                return this.destroyObjectiveLevelsAct1;
            }
            else if (act == 1)
            {
                return this.destroyObjectiveLevelsAct2;
            }
            else
            {
                // Tier 3
                return this.destroyObjectiveLevelsAct3;
            }

        }
        else if (_objective == RunNodeTypeCombat.ObjectiveType.Defend)
        {
            // Example: (Defend, 1) fails the first two objective tests, lands here, skips act 0
            // and returns defendLevelsAct2.
            if (act == 0)
            {
                return this.defendLevelsAct1;
            }
            else if (act == 1)
            {
                return this.defendLevelsAct2;
            }
            else
            {
                // Tier 3
                return this.defendLevelsAct3;
            }

        }
        else
        {
            // Covers every objective value outside the three tested above, not only flee.
            if (act == 0)
            {
                return this.fleeObjectiveLevelsAct1;
            }
            else if (act == 1)
            {
                return this.fleeObjectiveLevelsAct2;
            }
            else
            {
                // Tier 3
                return this.fleeObjectiveLevelsAct3;
            }
        }
    }

    /// <summary>
    /// Same structure as GetObstacleRepresentation, but over the destroyable-obstacle dictionaries;
    /// a miss logs and returns null, with no fallback.
    /// </summary>
    public GameObject GetDestroyableObstacleRepresentation(string destroyableObstacleId, BiomeType biome)
    {
        List<GameObject> output;
        if (biome == BiomeType.Snow)
        {
            if (
                this.destroyableObstaclesSnowRepresentationDictionary.TryGetValue(
                    destroyableObstacleId,
                    out output
                )
            )
            {
                return output[UnityEngine.Random.Range(0, output.Count)];
            }

            Debug.LogError("RepresentationPool/GetDecorationRepresentation(): Unknown tile ID: \"" + destroyableObstacleId + "\"");
            return null;
        }
        else
        {
            if (biome == BiomeType.Desert)
            {
                if (
                    this.destroyableObstaclesDesertRepresentationDictionary.TryGetValue(
                        destroyableObstacleId,
                        out output
                    )
                )
                {
                    return output[UnityEngine.Random.Range(0, output.Count)];
                }

                Debug.LogError("RepresentationPool/GetDecorationRepresentation(): Unknown tile ID: \"" + destroyableObstacleId + "\"");
                return null;
            }
            else
            {
                if (biome == BiomeType.Acid)
                {
                    if (
                        this.destroyableObstaclesGrassRepresentationDictionary.TryGetValue(
                            destroyableObstacleId,
                            out output
                        )
                    )
                    {
                        return output[UnityEngine.Random.Range(0, output.Count)];
                    }

                    Debug.LogError("RepresentationPool/GetDecorationRepresentation(): Unknown tile ID: \"" + destroyableObstacleId + "\"");
                    return null;
                }
                else
                {
                    if (biome == BiomeType.Lava)
                    {
                        if (
                            this.destroyableObstaclesLavaRepresentationDictionary.TryGetValue(
                                destroyableObstacleId,
                                out output
                            )
                        )
                        {
                            return output[UnityEngine.Random.Range(0, output.Count)];
                        }

                        Debug.LogError("RepresentationPool/GetDecorationRepresentation(): Unknown tile ID: \"" + destroyableObstacleId + "\"");
                        return null;
                    }
                    else
                    {
                        Debug.LogError("RepresentationPool/GetTileRepresentation(): Unknown Biome Type: \"" + biome + "\"");
                        return null;
                    }
                }

            }

        }
        
    }

    /// <summary>
    /// Landmarks keep one prefab per ID and ignore biome, so every call with the same ID returns
    /// the same object.
    /// </summary>
    public GameObject GetLandmarkRepresentation(string representationID)
    {
        GameObject output;
        if (
            this.landmarkRepresentationDictionary.TryGetValue(
                representationID,
                out output
            )
        )
        {
            return output;
        }

        Debug.LogError("RepresentationPool/GetLandmarkRepresentation(): Unknown tile ID: \"" + representationID + "\"");
        return null;
    }

    /// <summary>
    /// Special tiles also ignore biome and have no variants; a miss logs and returns null.
    /// </summary>
    public GameObject GetSpecialTileRepresentation(string tileId)
    {
        GameObject output;
        if (
            this.specialTilesRepresentationDictionary.TryGetValue(
                tileId,
                out output
            )
        )
        {
            return output;
        }

        Debug.LogError("RepresentationPool/GetSpecialTileRepresentation(): Unknown tile ID: \"" + tileId + "\"");
        return null;
    }

    /// <summary>
    /// Keyed by the combat objective enum rather than a string; an objective with no entry logs its
    /// enum name and returns null.
    /// </summary>
    public GameObject GetObjectiveTileRepresentation(RunNodeTypeCombat.ObjectiveType tileId)
    {
        GameObject output;
        if (
            this.objectivesTilesRepresentationDictionary.TryGetValue(
                tileId,
                out output
            )
        )
        {
            return output;
        }

        Debug.LogError("RepresentationPool/GetObjectiveTileRepresentation(): Unknown tile ID: \"" + tileId + "\"");
        return null;
    }

    /// <summary>
    /// Returns the post-processing VolumeProfile stored for a biome; a biome with no entry logs and
    /// returns null.
    /// </summary>
    public VolumeProfile GetPostPro(BiomeType biome)
    {
        VolumeProfile output;
        if (
            this.volumePostPro.TryGetValue(
                biome,
                out output
            )
        )
        {
            return output;
        }

        Debug.LogError("RepresentationPool/GetAmbientParticles(): Unknown ID: \"" + biome + "\"");
        return null;
    }

    /// <summary>
    /// Ambient particle prefab per biome; no variants, and null on a miss.
    /// </summary>
    public GameObject GetAmbientParticles(BiomeType biome)
    {
        GameObject output;
        if (
            this.particleAmbient.TryGetValue(
                biome,
                out output
            )
        )
        {
            return output;
        }

        Debug.LogError("RepresentationPool/GetAmbientParticles(): Unknown ID: \"" + biome + "\"");
        return null;
    }

    /// <summary>
    /// Fog object per biome, from its own dictionary; null with an error on a miss.
    /// </summary>
    public GameObject GetFogBiome(BiomeType biome)
    {
        GameObject output;
        if (
            this.fogDictionary.TryGetValue(
                biome,
                out output
            )
        )
        {
            return output;
        }

        Debug.LogError("RepresentationPool/GetFogBiome(): Unknown ID: \"" + biome + "\"");
        return null;
    }

    /// <summary>
    /// Background floor plane per biome, with the same miss handling as the other biome getters.
    /// </summary>
    public GameObject GetPlaneFloorBackgroundBiome(BiomeType biome)
    {
        GameObject output;
        if (
            this.planeFloorBackgroundDictionary.TryGetValue(
                biome,
                out output
            )
        )
        {
            return output;
        }

        Debug.LogError("RepresentationPool/GetPlaneFloorBackgroundBiome(): Unknown ID: \"" + biome + "\"");
        return null;
    }

    /// <summary>
    /// General UI sprite by string key; a miss logs the key and returns null.
    /// </summary>
    public Sprite GetUISpritesRepresentation(string ID)
    {
        Sprite output;
        if (
            this.UISpritesRepresentationDictionary.TryGetValue(
                ID,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetUISpritesRepresentation(): Unknown ID: \"" + ID + "\"");
        return null;
    }

    /// <summary>
    /// Achievement sprite by string key, from a dictionary separate from the general UI sprites.
    /// </summary>
    public Sprite GetAchievementsSpritesRepresentation(string ID)
    {
        Sprite output;
        if (
            this.achievementsSpritesRepresentationDictionary.TryGetValue(
                ID,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetAchievementsSpritesRepresentation(): Unknown ID: \"" + ID + "\"");
        return null;
    }

    /// <summary>
    /// Builds a new list of three new mecha entities on every call, in the order basic, light,
    /// advanced. It reads none of the pool's dictionaries, so callers can change the result without
    /// affecting later calls.
    /// </summary>
    public List<MechaEntity> GetDefaultMechas()
    {
        List<MechaEntity> output = new List<MechaEntity>();

        output.Add(new BasicMechaEntity());
        output.Add(new LightMechaEntity());
        output.Add(new AdvancedMechaEntity());

        return output;
    }

    /// <summary>
    /// Range-type icon keyed by the RangeType enum; a missing entry logs the enum value and returns
    /// null.
    /// </summary>
    public Sprite GetRangeTypeRepresentation(RangeType rangeType)
    {
        Sprite output;
        if (
            this.ui_RangeTypeIconsRepresentationDictionary.TryGetValue(
                rangeType,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetRangeTypeRepresentation(): Unknown mecha ID: \"" + rangeType + "\"");
        return null;
    }
    /// <summary>
    /// Impact-type icon keyed by ImpactType, with the same miss handling as
    /// GetRangeTypeRepresentation.
    /// </summary>
    public Sprite GetImpactTypeRepresentation(ImpactType impactType)
    {
        Sprite output;
        if (
            this.ui_ImpactTypeIconsRepresentationDictionary.TryGetValue(
                impactType,
                out output
            )
        )
        {
            return output;
        }
        Debug.LogError("RepresentationPool/GetImpactTypeRepresentation(): Unknown mecha ID: \"" + impactType + "\"");
        return null;
    }
}
