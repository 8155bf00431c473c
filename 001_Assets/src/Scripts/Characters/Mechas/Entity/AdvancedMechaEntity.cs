/*
 * Defines the advanced mech: id, name and description keys, movement velocity 4, wheel movement
 * sounds and green colour. A new one gets the generic pilot and a fresh `HealerPack`. A loaded one
 * takes its pilot, pack and colour from save data. Copies go through `Clone` and the private spec
 * constructor, so they stay `AdvancedMechaEntity`.
 */
using Modules;
using UnityEngine;

namespace Characters.Mechas
{
    public class AdvancedMechaEntity : MechaEntity
    {
        /// <summary>
        /// `static readonly` shares one array across instances and stops the field being
        /// reassigned, but its elements can still be changed.
        /// </summary>
        public readonly static string[] soundMovementStrings = new string[1] { "mch_wheels_walk_sound" };

        public readonly static string[] stopMovementSoundStrings = new string[1] { "mch_wheels_walkstop_sound" };

        public const string ID = "mch_advanced";
        private const string CHARACTER_NAME = "MECH_ADVANCED";
        private const string CHARACTER_DESCRIPTION = "MECH_ADVANCED_DESCRIPTION";
        private const float CHARACTER_MOVEMENT_VELOCITY = 4f;

        public AdvancedMechaEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true, "pilot_Generic", HealerPack.New(),
            soundMovementStrings, stopMovementSoundStrings, RepresentationPool.CurrentMechaColor.Green))
        { }

        /// <summary>
        /// Only the pilot, pack and colour come from save data. The enum cast accepts any stored
        /// integer.
        /// </summary>
        public AdvancedMechaEntity(Backend.SaveGameStruct_Mecha saveData) : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true,
            saveData.Pilot.PilotId, PackEntity.NewInstance(saveData.PackId), soundMovementStrings, stopMovementSoundStrings, (RepresentationPool.CurrentMechaColor)saveData.CurrentMechaColor))
        { }

        protected override MechaEntity Clone(MechaEntitySpec spec)
        {
            return new AdvancedMechaEntity(spec);
        }

        private AdvancedMechaEntity(MechaEntitySpec spec) : base(spec) { }
    }
}
