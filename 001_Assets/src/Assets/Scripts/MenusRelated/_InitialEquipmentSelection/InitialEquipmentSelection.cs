/*
 * Holds the three mechas, the new-game-plus modifier IDs and the custom pilot names that are
 * picked before a run starts. The public constructor fills every slot from the pool's default
 * mechas. The private copy constructor chains to it and then overwrites each slot with the result
 * of that mecha's Clone call. It also copies the custom names and modifier IDs, which is what
 * Clone relies on. ApplyNewGamePlusModifiers later pushes the stored IDs into a run's contracts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Backend;
using DG.Tweening;
using System;
using Modules;

namespace UI.GameMenusBehaviours.InitialEquipmentSelectionMenu
{
    public class InitialEquipment
    { //CONTAIN THE 3 mechas
        
        /// <summary>
        /// Fixed number of slots. The constructor reads this many entries from the default list, so
        /// that list needs at least three items or indexing throws.
        /// </summary>
        public const int EQUIPED_MECHA_COUNT = 3;
        private readonly Characters.MechaEntity[] _equippedMechas;
        
        /// <summary>
        /// Modifier IDs in the order they were added. AddNewGamePlusModifier keeps duplicates out.
        /// </summary>
        private readonly List<string> _newGamePlusModifiersActiveID;

        /// <summary>
        /// Maps a pilot ID to the name the player typed for it. There is at most one entry per ID,
        /// because RegisterCustomPilotName overwrites.
        /// </summary>
        private readonly Dictionary<string, string> _customPilotNames;

        public InitialEquipment()
        {
            _equippedMechas = new Characters.MechaEntity[EQUIPED_MECHA_COUNT];
            _newGamePlusModifiersActiveID = new List<string>();
            _customPilotNames = new Dictionary<string, string>();
            // Needs RepresentationPool.instance to exist already, because every construction,
            // including each Clone, goes through here.
            List<Characters.MechaEntity> defaultMechas = RepresentationPool.instance.GetDefaultMechas();
            for (int i = 0; i < EQUIPED_MECHA_COUNT; i++)
            {
                // Default entries are assigned as they are, with no Clone call, unlike in the copy
                // constructor.
                _equippedMechas[i] = defaultMechas[i];
            }
        }

        /// <summary>
        /// Scans all three slots, including the mecha currently being edited, and returns true on
        /// the first pilot ID match.
        /// </summary>
        public bool IsPilotAlreadyEquipped(string pilotId)
        {
            for (int i = 0; i < EQUIPED_MECHA_COUNT; i++)
            {
                if (_equippedMechas[i].EquippedPilot.ID == pilotId)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// The chained this() first fills the slots with defaults and creates empty collections.
        /// The loop below then replaces the default slots.
        /// </summary>
        private InitialEquipment(InitialEquipment baseEquipment) : this()
        {
            for (var i = 0; i < EQUIPED_MECHA_COUNT; i++)
            {
                _equippedMechas[i] = baseEquipment._equippedMechas[i].Clone(null);
            }
            
            foreach (var baseCustomPilotName in baseEquipment._customPilotNames)
            {
                _customPilotNames.Add(baseCustomPilotName.Key, baseCustomPilotName.Value);
            }
            _newGamePlusModifiersActiveID.AddRange(baseEquipment._newGamePlusModifiersActiveID);
        }

        /// <summary>
        /// No bounds check here, unlike SetMecha. An index outside 0..2 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Characters.MechaEntity GetMecha(int index)
        {
            return _equippedMechas[index];
        }

        public void SetMecha(Characters.MechaEntity mecha, int index)
        {
            // Out-of-range indices are ignored silently, so no slot changes.
            if (index < 0 || index >= EQUIPED_MECHA_COUNT)
            {
                return;
            }

            _equippedMechas[index] = mecha;
        }

        /// <summary>
        /// For each stored ID, in insertion order, a fresh StoreContractEntity is created and
        /// activated on the run's contracts.
        /// </summary>
        public void ApplyNewGamePlusModifiers(RunManagerEntity runManagerEntity)
        {
            for (int i = 0; i < _newGamePlusModifiersActiveID.Count; i++)
            {
                var currentUpgradeId = _newGamePlusModifiersActiveID[i];
                runManagerEntity.Contracts.ActivateNewGamePlusModifier(currentUpgradeId, StoreContractEntity.NewInstance(currentUpgradeId));
            }
        }

        public void AddNewGamePlusModifier(string id)
        {
            // A duplicate ID returns early, so applying never activates the same modifier twice.
            if (_newGamePlusModifiersActiveID.Contains(id))
                return;
            _newGamePlusModifiersActiveID.Add(id);
        }
        
        public void RemoveNewGamePlusModifier(string id)
        {
            // Removing an ID that is not present does nothing.
            _newGamePlusModifiersActiveID.Remove(id);
        }

        /// <summary>
        /// Insert or overwrite: the newest name for a pilot ID replaces any earlier one.
        /// </summary>
        public void RegisterCustomPilotName(string pilotId, string name)
        {
            if (_customPilotNames.ContainsKey(pilotId))
            {
                _customPilotNames[pilotId] = name;
            }
            else
            {
                _customPilotNames.Add(pilotId, name);
            }
        }

        public bool TryGetCustomPilotName(string pilotId, out string customName)
        {
            return _customPilotNames.TryGetValue(pilotId, out customName);
        }

        /// <summary>
        /// Returns false when the pilot had no custom name, so it then falls back to its base name.
        /// </summary>
        public bool ClearCustomPilotName(string pilotId)
        {
            return _customPilotNames.Remove(pilotId);
        }

        public InitialEquipment Clone()
        {
            return new InitialEquipment(this);
        }
        
    }
}
