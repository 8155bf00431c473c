/*
 * Defines the light mech: id, keys, movement velocity 4, flying movement sounds and blue colour. A
 * new instance gets the generic pilot and a fresh `PyroPack`. A loaded one takes its pilot, pack
 * and colour from save data. `Clone` builds a `LightMechaEntity` from a spec, so copies keep this
 * concrete type.
 */
using Modules;
using UnityEngine;

namespace Characters.Mechas
{
    public class LightMechaEntity : MechaEntity
    {
        public readonly static string[] soundMovementStrings = new string[1] { "mch_flying_walk_sound" };

        public readonly static string[] stopMovementSoundStrings = new string[1] { "mch_flying_walkstop_sound" };

        public const string ID = "mch_light";
        private const string CHARACTER_NAME = "MECH_LIGHT";
        private const string CHARACTER_DESCRIPTION = "MECH_LIGHT_DESCRIPTION";
        private const float CHARACTER_MOVEMENT_VELOCITY = 4f;

        public LightMechaEntity() : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true, "pilot_Generic", PyroPack.New(),
            soundMovementStrings, stopMovementSoundStrings, RepresentationPool.CurrentMechaColor.Blue))
        { }

        /// <summary>
        /// Only the pilot, pack and colour come from save data. The enum cast accepts any stored
        /// integer.
        /// </summary>
        public LightMechaEntity(Backend.SaveGameStruct_Mecha saveData) : base(GenerateSpecs(ID, CHARACTER_NAME, CHARACTER_DESCRIPTION, CHARACTER_MOVEMENT_VELOCITY, true,
            saveData.Pilot.PilotId, PackEntity.NewInstance(saveData.PackId), soundMovementStrings, stopMovementSoundStrings, (RepresentationPool.CurrentMechaColor)saveData.CurrentMechaColor))
        { }

        protected override MechaEntity Clone(MechaEntitySpec spec)
        {
            return new LightMechaEntity(spec);
        }

        private LightMechaEntity(MechaEntitySpec spec) : base(spec) { }
    }
}
