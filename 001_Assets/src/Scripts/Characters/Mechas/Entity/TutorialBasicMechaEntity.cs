/*
 * Defines the tutorial mech. It reuses the basic mech's name and description keys, sounds,
 * velocity 1.75 and red colour, but has its own id and starts with a `TutorialPack`. A loaded
 * instance takes its pack from the saved pack id instead of always using `TutorialPack`. `Clone`
 * keeps copies as `TutorialBasicMechaEntity`.
 */
using Modules;
using UnityEngine;

namespace Characters.Mechas
{
    public class TutorialBasicMechaEntity : MechaEntity
    {
        public readonly static string[] soundMovementStrings = new string[9] { "mch_walk1_sound", "mch_walk2_sound", "mch_walk3_sound",
        "mch_walk4_sound", "mch_walk5_sound", "mch_walk6_sound","mch_walk7_sound", "mch_walk8_sound", "mch_walk9_sound"};

        public readonly static string[] stopMovementSoundStrings = new string[1] { "mch_legs_walkstop_sound" };

        public const string ID = "mch_tutorial";
        private const string CHARACTER_NAME = "MECH_BASIC";
        private const string CHARACTER_DESCRIPTION = "MECH_BASIC_DESCRIPTION";
        private const float CHARACTER_MOVEMENT_VELOCITY = 1.75f;

        public TutorialBasicMechaEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, false,
            "pilot_Generic", TutorialPack.New(), soundMovementStrings, stopMovementSoundStrings, RepresentationPool.CurrentMechaColor.Red))
        { }

        /// <summary>
        /// Pilot, pack and colour all come from save data.
        /// </summary>
        public TutorialBasicMechaEntity(Backend.SaveGameStruct_Mecha saveData) : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, false,
            saveData.Pilot.PilotId, PackEntity.NewInstance(saveData.PackId), soundMovementStrings, stopMovementSoundStrings, (RepresentationPool.CurrentMechaColor)saveData.CurrentMechaColor))
        { }

        protected override MechaEntity Clone(MechaEntitySpec spec)
        {
            return new TutorialBasicMechaEntity(spec);
        }

        private TutorialBasicMechaEntity(MechaEntitySpec spec) : base(spec) { }
    }
}
