/*
 * Bundles a character's identifying text and base stat numbers as public fields, with no logic.
 */
namespace Characters
{
    /// <summary>
    /// Being a struct, it is copied on assignment.
    /// </summary>
    public struct CharacterEntitySpecs
    {
        #region Values Serialized
        public string Id;
        public string CharacterName;
        public string CharacterDescription;
        public float CharacterMovementVelocity;
        public int BaseMaxHealth;
        public int BaseMaxHeat;
        public int BaseMovementActionPointsCost;
        public int BaseHeatLostPerTurn;
        public bool UsesLoopsSounds;
        #endregion
    }
}
