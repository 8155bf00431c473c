namespace Effects
{
    // Keys of the effects in CharacterInfo.effectsOnCharacter
    public static class CharacterEffectId
    {
        public const int rootedEffectID = (int)CharacterEffectState.CharacterEffectID.Rooted;
    }
}
