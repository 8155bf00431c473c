/// <summary>
/// Module and pack identifiers as const strings. Attack, special ability and core module values
/// share the mod_ prefix, and pack values follow pack_..._ID. Several packs also have an
/// achievement description key that says how to unlock them. Because the members are const, their
/// values are copied into every referencing assembly at compile time, so changing a value means
/// rebuilding those callers. Values are compared as exact, case-sensitive text by string equality.
/// </summary>
public static class ModulesString
{
    #region FinalAttackModules
    // ATTACK
    public const string AtomicCannon = "mod_AtomicCannon";
    /// <summary>
    /// Attack values are mod_ plus the weapon name; whether the C# name carries a Weapon prefix
    /// does not affect the value.
    /// </summary>
    public const string AtomicHeavyMG = "mod_AtomicHeavyMG";
    public const string AtomicRepeater = "mod_AtomicRepeater";
    public const string DoubleCannon = "mod_DoubleCannon";
    public const string WeaponFlamethrower = "mod_Flamethrower";
    public const string WeaponGrenadelauncher = "mod_Grenadelauncher";
    public const string WeaponMachineGun = "mod_MachineGun";
    public const string WeaponMissileLauncher = "mod_MissileLauncher";
    public const string WeaponProtonGun = "mod_ProtonGun";
    public const string WeaponRailGun = "mod_RailGun";
    public const string WeaponRifle = "mod_Rifle";
    public const string WeaponShotgun = "mod_Shotgun";
    public const string WeaponSniper = "mod_Sniper";
    public const string WeaponSword = "mod_Sword";
    public const string WeaponTargetRifle = "mod_TargetRifle";
    public const string WeaponLaserCanon = "mod_LaserCanon"; 

    #endregion

    #region FinalSpecialAbilityModules
    //SPECIAL ABILITY
    public const string SpecialAbilityBallisticShield = "mod_BallisticShield"; //Defensive ability
    public const string SpecialAbilityDash = "mod_Dash";
    public const string SpecialAbilityEmergencyDron = "mod_EmergencyDron";
    public const string SpecialAbilityHeatAbsorber = "mod_HeatAbsorber"; //Defensive ability
    public const string SpecialAbilityIcePiercer = "mod_IcePiercer";
    public const string SpecialAbilityJump = "mod_Jump";
    /// <summary>
    /// The value is mod_FireMonger, which differs from the constant name, so search data for the
    /// value rather than for the name.
    /// </summary>
    public const string SpecialAbilityMolotov = "mod_FireMonger";
    public const string SpecialAbilityPunch = "mod_Punch";
    public const string SpecialAbilityRemoteTurret = "mod_RemoteTurret";
    public const string SpecialAbilitySteelAttractor = "mod_SteelAttractor";
    public const string SpecialAbilityCoolCanon = "mod_CoolCanon";
    #endregion

    #region FinalCoreModules
    //CORE

    public const string CoreModuleBasicEngine = "mod_BasicEngineLevel";
    /// <summary>
    /// Every core value ends in Level, including the variations; the suffix is fixed text within
    /// the identifier, not a number.
    /// </summary>
    public const string CoreModuleBasicEngineVariation1 = "mod_BasicEngineVariation1Level";
    public const string CoreModuleBasicEngineVariation2 = "mod_BasicEngineVariation2Level";

    public const string CoreModuleLightEngine = "mod_LightEngineLevel";
    public const string CoreModuleLightEngineVariation1 = "mod_LightEngineVariation1Level";
    public const string CoreModuleLightEngineVariation2 = "mod_LightEngineVariation2Level";

    public const string CoreModuleSupportEngine = "mod_SupportEngineLevel";
    public const string CoreModuleSupportEngineVariation1 = "mod_SupportEngineVariation1Level";
    public const string CoreModuleSupportEngineVariation2 = "mod_SupportEngineVariation2Level";

    public const string CoreModuleTankEngine = "mod_TankEngineLevel";
    public const string CoreModuleTankEngineVariation1 = "mod_TankEngineVariation1Level";
    public const string CoreModuleTankEngineVariation2 = "mod_TankEngineVariation2Level";

    #endregion

    #region FinalPacks

    /// <summary>
    /// PackShock's value is pack_Basic_ID, so the constant name and the stored text differ.
    /// </summary>
    public const string PackShock = "pack_Basic_ID";
    public const string PackPyro = "pack_Pyro_ID";
    public const string PackHealer = "pack_Healer_ID";
    public const string PackRange = "pack_Range_ID";
    /// <summary>
    /// HowToUnlock values are ach_..._description keys rather than pack ids, and only some packs
    /// have one.
    /// </summary>
    public const string PackRangeHowToUnlock = "ach_completeSecondAct_description";
    public const string PackTank = "pack_Tank_ID";
    public const string PackTankHowToUnlock = "ach_completeThirdAct_description";
    public const string PackHunter = "pack_Hunter_ID"; // Support wheel pack
    public const string PackCombatSupportHowToUnlock = "ach_completeFirstAct_description";
    public const string PackCQC = "pack_CQC_ID";
    public const string PackCQCHowToUnlock = "ach_unlockSomePilots_description";
    public const string PackIceRay = "pack_IceRay_ID";
    public const string PackIceRayHowToUnlock = "ach_completeContractsMultipleRuns_description";
    /// <summary>
    /// Unlike the other pack values, tutorial is lower case here, so a case-sensitive comparison
    /// will not match pack_Tutorial_ID.
    /// </summary>
    public const string PackTutorial = "pack_tutorial_ID";
    #endregion
}
