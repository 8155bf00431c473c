/*
 * Defines a pilot's fixed profile and its per-run state: stat modifiers read from the shared stat
 * table, level and experience, learned perks and an optional custom name. Experience goes into
 * AddExperiencePoints, which levels up through AddLevels up to a cap and records reaching the cap
 * in run statistics. RemoveLevel goes the other way. Pilots are created by id from a static
 * constructor map, and Serialize and Deserialize move level, experience, custom name and perk ids
 * to and from save data.
 */
using System.Collections.Generic;
using Backend;
using UnityEngine;
using TMPro;
using Entities.LevelUpPerks;

namespace Modules
{
    /// <summary>
    /// Display and unlock data for a pilot; unlike a pack, GetName returns pilotName rather than
    /// the id.
    /// </summary>
    public class PilotData : IUnlockable
    {
        public readonly string ID;
        public readonly string pilotName;
        public readonly string description;
        public readonly string backstory;
        public readonly string howToUnlockText;
        
        public readonly string age;
        public readonly string origin;
        public readonly string civilState;
        public readonly string work;
        public readonly string traits;

        private readonly int achievementHowToUnlock;
        private readonly int permanentUpgradeQuantitativeEffect;

        public IgnitedSteelUnlocks.UnlockType UnlockableType => IgnitedSteelUnlocks.UnlockType.Pilot;

        public PilotData(string id, string pilotName, string description, string backstory, string howToUnlockText, 
            string age, string origin, string civilState, string work, string traits,
             int achievementHowToUnlock , int permanentUpgradeQuantitativeEffect)
        {
            ID = id;
            this.pilotName = pilotName;
            this.description = description;
            this.backstory = backstory;
            this.howToUnlockText = howToUnlockText;
            
            this.age = age;
            this.origin = origin;
            this.civilState = civilState;
            this.work = work;
            this.traits = traits;

            this.achievementHowToUnlock = achievementHowToUnlock;
            this.permanentUpgradeQuantitativeEffect = permanentUpgradeQuantitativeEffect;
        }

        public string GetID()
        {
            return ID;
        }
        public string GetName()
        {
            return pilotName;
        }

        public int PilotAchievementHowToUnlock()
        {
            return achievementHowToUnlock;
        }

        public int GetPermanentUpgradeQuantitativeEffect()
        {
            return permanentUpgradeQuantitativeEffect;
        }
    }
    
    public class PilotEntity
    {
        // BaseStats
        private readonly float _baseMaxHealthModifier;
        /// <summary>
        /// All base stats are read once in the constructor and never change; the properties below
        /// only expose them.
        /// </summary>
        private readonly float _baseMaxHeatModifier;
        private readonly int _baseMaxActionPointsModifier;
        private readonly int _baseMovementActionPointsCostModifier; //Weight

        private readonly int _baseHeatLostPerTurnModifier; //HeatDissipation
        private readonly float _baseHeatEfficencyModifier; //HeatEfficency
        private readonly float _baseHeatPowerModifier;     //HeatPower

        private Achievement achievementThatUnlocksThisCharacter;

        public readonly string ID;
        public readonly PilotData Data;
        /// <summary>
        /// ResetPerkList replaces this with an empty list, and the constructor calls it, so it is
        /// not null after construction; Deserialize appends to it.
        /// </summary>
        private List<LevelUpPerk> _knownPerks;

        public float MaxHealthModifier => _baseMaxHealthModifier;
        public float MaxHeatModifier => _baseMaxHeatModifier;
        public int MaxActionPointsModifier => _baseMaxActionPointsModifier;
        public int MovementActionPointsCostModifier => _baseMovementActionPointsCostModifier;
        public int HeatLostPerTurnModifier => _baseHeatLostPerTurnModifier;
        public float HeatEfficency => _baseHeatEfficencyModifier;
        public float HeatPowerModifier => _baseHeatPowerModifier;

        public void ResetPerkList()
        {
            _knownPerks = new List<LevelUpPerk>();
        }

        public void AddPerk(LevelUpPerk perk)
        {
            _knownPerks.Add(perk);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when index is outside 0 to CountPerks() - 1.
        /// </summary>
        public LevelUpPerk GetPerk(int index)
        {
            return _knownPerks[index];
        }
        
        public int CountPerks()
        {
            return _knownPerks.Count;
        }

        public void FillNewPerksChoice(ref LevelUpPerk[] result)
        {
            // PerksManager receives the known perks and fills the caller's array; the choice logic
            // lives there.
            PerksManager.FillNewPerksChoiceForPilot(_knownPerks, ref result);
        }

        /// <summary>
        /// Starts as Data.pilotName; any other value is a custom name, which GetPilotName returns
        /// unlocalized and Serialize saves.
        /// </summary>
        public string currentPilotName;

        public string GetPilotName(ref TMP_Text _text)
        {
            // A direct cast, so a TMP_Text that isn't a TextMeshProUGUI throws
            // InvalidCastException.
            TextMeshProUGUI textMeshPro = (TextMeshProUGUI)_text;
            return GetPilotName(ref textMeshPro);
        }

        public string GetPilotName(ref TextMeshProUGUI _text)
        {
            // A name equal to the default is used as a localization key; a custom name is shown as
            // typed.
            if (currentPilotName != Data.pilotName)
                return currentPilotName;

            return LocalizationManager.GetLocalizedValue(currentPilotName, _text);
        }

        public const int PILOT_MAX_LEVEL = 4;

        public int pilotLevel => _pilotLevel;
        private int _pilotLevel = 1; //This means level 1 by default.

        public int currentLevelPilotExperiencePoints;
        /// <summary>
        /// Not written by Serialize, so it doesn't survive a save round trip.
        /// </summary>
        public int enemiesKilledInLastCombat;

        /// <summary>
        /// The threshold grows with level: 100 at level 1, 200 at 2, 300 at 3 and 400 at the cap of
        /// 4.
        /// </summary>
        public int CurrentLevelPilotLevelUpPoints => Mathf.FloorToInt(pilotLevel * 100);

        public PilotEntity(PilotData data)
        {
            ID = data.ID;
            Data = data;
            // Read from the same shared table as core modules, but keyed by the pilot id alone,
            // using columns 1 to 7; the int casts truncate.
            Dictionary<string, List<float>> _characterStatsFromExcelDictionary =
                TemporalSingleton<MasterController>.Instance.corePilotMechsDictionary;
            _baseMaxHealthModifier =
                ExcelCSVParser.RetrieveValueFromStatDictionary(_characterStatsFromExcelDictionary, ID, 1);
            _baseMaxHeatModifier =
                ExcelCSVParser.RetrieveValueFromStatDictionary(_characterStatsFromExcelDictionary, ID, 2);
            _baseMaxActionPointsModifier = (int)
                ExcelCSVParser.RetrieveValueFromStatDictionary(_characterStatsFromExcelDictionary, ID, 3);
            _baseMovementActionPointsCostModifier = (int)
                ExcelCSVParser.RetrieveValueFromStatDictionary(_characterStatsFromExcelDictionary, ID, 4);
            _baseHeatLostPerTurnModifier = (int)
                ExcelCSVParser.RetrieveValueFromStatDictionary(_characterStatsFromExcelDictionary, ID, 5);
            _baseHeatEfficencyModifier =
                ExcelCSVParser.RetrieveValueFromStatDictionary(_characterStatsFromExcelDictionary, ID, 6);
            _baseHeatPowerModifier =
                ExcelCSVParser.RetrieveValueFromStatDictionary(_characterStatsFromExcelDictionary, ID, 7);

            currentPilotName = Data.pilotName;
            ResetPerkList();
        }

        public int PilotAchievementHowToUnlock()
        {
            return Data.PilotAchievementHowToUnlock();
        }

        public int GetPermanentUpgradeCuantitativeEffect()
        {
            return Data.GetPermanentUpgradeQuantitativeEffect();
        }

        public void AddExperiencePoints(int experiencePointsToAdd, out int levelsAdded)
        {
            currentLevelPilotExperiencePoints += experiencePointsToAdd;
            levelsAdded = 0;
            // Experience carries over between levels. At level 1 with 0 points, adding 350 spends
            // 100 to reach level 2, then 200 to reach level 3, leaving 50 of the 300 needed and
            // reporting 2 levels.
            while (currentLevelPilotExperiencePoints >= CurrentLevelPilotLevelUpPoints)
            {
                currentLevelPilotExperiencePoints -= CurrentLevelPilotLevelUpPoints;
                // At the cap the loop still spends experience in 400-point chunks without
                // levelling, so the points end below 400.
                if (pilotLevel < PILOT_MAX_LEVEL)
                {
                    levelsAdded += AddLevels(1);
                }
            }
        }

        public int AddLevels(int _levelsToAdd)
        {
            int prevLevel = pilotLevel;
            // Clamps at PILOT_MAX_LEVEL and returns the levels actually gained: from level 3,
            // adding 2 sets level 4 and returns 1; at the cap it returns 0.
            if (pilotLevel < PILOT_MAX_LEVEL)
            {
                _pilotLevel += _levelsToAdd;
                if (pilotLevel >= PILOT_MAX_LEVEL)
                {
                    int levelsAdded = PILOT_MAX_LEVEL - prevLevel;
                    _pilotLevel = PILOT_MAX_LEVEL;
                    // Reaching the cap counts toward the run's max-level pilot statistic for every
                    // pilot except pilot_Generic.
                    if (ID != "pilot_Generic")
                        TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity
                            .playerRunStatistics.AddOneMaxLevelPilot();
                    return levelsAdded;
                }

                return _levelsToAdd;
            }

            return 0;
        }
        public virtual int RemoveLevel(int _levelsRemoved)
        {
            int prevLevel = pilotLevel;
            int levelsRemoved = 0;

            // Being at the cap when this is called decrements the run's max-level count.
            if (pilotLevel == PILOT_MAX_LEVEL)
                TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity
                                    .playerRunStatistics.RemoveOneMaxLevelPilot();

            _pilotLevel -= _levelsRemoved;

            // The level never falls below 1, and the return is then the levels actually lost: from
            // level 3, removing 5 leaves level 1 and returns 2.
            if (pilotLevel <= 0)
            {
                levelsRemoved = prevLevel - 1;
                if (levelsRemoved < 0)
                    levelsRemoved = 0;
                _pilotLevel = 1;
                
                return levelsRemoved;
            }

            return _levelsRemoved;
        }

        private delegate PilotEntity ConstructorMethod();

        static readonly Dictionary<string, ConstructorMethod> _factory = new Dictionary<string, ConstructorMethod>
        {
            {"pilot_Generic", GenericPilotEntity.New},
            {"pilot_SamJehuty", SamJehutyPilotEntity.New},
            {"pilot_Igret", IgretPilotEntity.New},
            {"pilot_MarcoAznable", MarcoAznablePilotEntity.New},
            {"pilot_Aaliyah", AaliyahPilotEntity.New},
            {"pilot_NoahBaker", NoahBakerPilotEntity.New},
            {"pilot_LiuMin", LiuMinPilotEntity.New},
            {"pilot_ADA", ADAPilotEntity.New},
            {"pilot_SilverDingo", SilverDingoPilotEntity.New},
            {"pilot_Hayase", HayasePilotEntity.New},
            {"pilot_EdiAsaju", EdiAsajuPilotEntity.New},
            {"pilot_Isaac", IsaacPilotEntity.New},
            {"pilot_Hidachi", HidachiPilotEntity.New}
        };

        /// <summary>
        /// Ten of the factory ids; pilot_Generic, pilot_Isaac and pilot_Hidachi are not included.
        /// </summary>
        public static readonly string[] PILOTS_AVAILABLE_TO_REQUEST_JOINING ={
            "pilot_SamJehuty", 
            "pilot_Igret", 
            "pilot_MarcoAznable", 
            "pilot_Aaliyah", 
            "pilot_NoahBaker", 
            "pilot_LiuMin", 
            "pilot_ADA", 
            "pilot_SilverDingo",
            "pilot_Hayase",
            "pilot_EdiAsaju"
        };
        
        public static PilotEntity NewInstance(string pilotId)
        {
            // An unknown id throws KeyNotFoundException.
            return _factory[pilotId]();
        }

        public static PilotEntity Deserialize(SaveGameStruct_MechaPilot saveData)
        {
            // Level and experience are copied as saved, without clamping or running the level-up
            // logic.
            var pilot = _factory[saveData.PilotId]();
            pilot._pilotLevel = saveData.PilotLevel;
            pilot.currentLevelPilotExperiencePoints = saveData.ExperiencePoints;
            
            // Null or empty means the default name was kept, matching what Serialize writes.
            if(!string.IsNullOrEmpty(saveData.CustomizedPilotName))
                pilot.currentPilotName = saveData.CustomizedPilotName;
            
            if (saveData.PilotPerks != null)
            {
                for (int i = 0; i < saveData.PilotPerks.Length; i++)
                {
                    // Perk ids that PerksManager can't resolve are skipped without error.
                    if (PerksManager.TryGetPerk(saveData.PilotPerks[i], out var perk))
                    {
                        pilot._knownPerks.Add(perk);
                    }
                }
            }
            return pilot;
        }

        public SaveGameStruct_MechaPilot Serialize()
        {
            // Perks are stored by Id in list order.
            string[] perks = new string[_knownPerks.Count];
            for (int i = 0; i < _knownPerks.Count; i++)
            {
                perks[i] = _knownPerks[i].Id;
            }
            // The custom name is saved only when it differs from the default; otherwise it is
            // null, which Deserialize reads as keeping the default.
            return new SaveGameStruct_MechaPilot()
            {
                PilotId = ID,
                CustomizedPilotName = currentPilotName != Data.pilotName ? currentPilotName : null,
                PilotLevel = pilotLevel,
                ExperiencePoints = currentLevelPilotExperiencePoints,
                PilotPerks = perks
            };
        }
    }
}
