/// <summary>
/// Per-pilot string constants. Each region gives a pilot_ id plus Name, Description, Backstory and
/// five Bio keys, and every pilot except the generic one also has a HowToUnlock key. Name,
/// Description and Backstory values use a PT_ prefix, and Description values end in Skill. Many Bio
/// constants share one value across pilots, so a value cannot be traced back to a single pilot. All
/// members are const, so their values are compiled into referencing code, and keys are matched as
/// exact text whose spelling often differs from the C# names.
/// </summary>
public static class PilotsStrings 
{
    #region Pilot Generic

    /// <summary>
    /// Generic pilot: all five Bio constants hold the same PT_GenericBio value, and there is no
    /// HowToUnlock constant.
    /// </summary>
    public const string GenericPilotID = "pilot_Generic";
    public const string GenericPilotName = "PT_GenericName";
    public const string GenericPilotDescription = "PT_GenericSkill";
    public const string GenericPilotBackstory = "PT_GenericBackstory";
    public const string GenericPilotBioAge = "PT_GenericBio";
    /// <summary>
    /// Because Age, Origin, Work, CivilState and Traits share one value here, editing that string
    /// changes what all five constants yield.
    /// </summary>
    public const string GenericPilotBioOrigin = "PT_GenericBio";
    public const string GenericPilotBioWork = "PT_GenericBio";
    public const string GenericPilotBioCivilState = "PT_GenericBio";
    public const string GenericPilotBioTraits= "PT_GenericBio";

    #endregion Pilot Generic

    #region Pilot SamJehuty

    /// <summary>
    /// The unlock key is ach_firstRunLost_description, and the Bio keys use the shorter PT_SamBio_
    /// prefix rather than SamJehuty.
    /// </summary>
    public const string SamJehutyPilotID = "pilot_SamJehuty";
    public const string SamJehutyPilotName = "PT_SamJehutyName";
    public const string SamJehutyPilotDescription = "PT_SamJehutySkill";
    public const string SamJehutyPilotBackstory = "PT_SamJehutyBackstory";
    /// <summary>
    /// HowToUnlock values from here on are ach_ plus a condition word plus _description, with one
    /// exception in the Hidachi block.
    /// </summary>
    public const string SamJehutyPilotHowToUnlock = "ach_firstRunLost_description";
    public const string SamJehutyPilotBioAge = "PT_SamBio_Age";
    public const string SamJehutyPilotBioOrigin = "PT_SamBio_Origin";
    public const string SamJehutyPilotBioWork = "PT_SamBio_Work";
    public const string SamJehutyPilotBioCivilState = "PT_SamBio_CivilState";
    public const string SamJehutyPilotBioTraits = "PT_SamBio_Traits";
    #endregion Pilot SamJehuty

    #region Pilot Igret

    /// <summary>
    /// The ID is pilot_Igret, while the Name, Description and Backstory keys use IgretSoryu, so the
    /// two spellings are not interchangeable.
    /// </summary>
    public const string IgretPilotID = "pilot_Igret";
    public const string IgretPilotName = "PT_IgretSoryuName";
    public const string IgretPilotDescription = "PT_IgretSoryuSkill";
    public const string IgretPilotBackstory = "PT_IgretSoryuBackstory";
    public const string IgretPilotHowToUnlock = "ach_noAttackFlee_description";
    public const string IgretPilotBioAge = "PT_IgretBio_Age";
    public const string IgretPilotBioOrigin = "PT_IgretBio_Origin";
    public const string IgretPilotBioWork = "PT_IgretBio_Work";
    /// <summary>
    /// PT_Single_CivilState is shared by the Igret, LiuMin, ADA, SilverDingo, Hayase, EdiAsaju and
    /// Hidachi civil-state constants, seven in all.
    /// </summary>
    public const string IgretPilotBioCivilState = "PT_Single_CivilState";
    public const string IgretPilotBioTraits = "PT_IgretBio_Traits";
    #endregion Pilot Igret

    #region Pilot Marco Aznable

    /// <summary>
    /// From the Bio constants onward, the C# names drop Aznable and start with MarcoPilotBio, while
    /// the ID and the first keys keep MarcoAznable.
    /// </summary>
    public const string MarcoAznablePilotID = "pilot_MarcoAznable";
    public const string MarcoAznablePilotName = "PT_MarcoAznableName";
    public const string MarcoAznablePilotDescription = "PT_MarcoAznableSkill";
    public const string MarcoAznablePilotBackstory = "PT_MarcoAznableBackstory";
    public const string MarcoAznablePilotHowToUnlock = "ach_maxLevelPilot_description";
    public const string MarcoPilotBioAge = "PT_MarcoBio_Age";
    /// <summary>
    /// PT_MarcoADABio_Origin is also the value of ADAPilotBioOrigin.
    /// </summary>
    public const string MarcoPilotBioOrigin = "PT_MarcoADABio_Origin";
    public const string MarcoPilotBioWork= "PT_MarcoBio_Work";
    /// <summary>
    /// PT_MarcoNoah_CivilState is also the value of NoahBakerPilotBioCivilState.
    /// </summary>
    public const string MarcoPilotBioCivilState = "PT_MarcoNoah_CivilState";
    public const string MarcoPilotBioTraits = "PT_MarcoBio_Traits";
    #endregion Pilot Marco Aznable

    #region Pilot Aaliyah

    public const string AaliyahPilotID = "pilot_Aaliyah";
    /// <summary>
    /// The Name, Description and Backstory keys use AaliyahK, and the Bio keys use PT_AaliyahBio_
    /// apart from the shared Work key.
    /// </summary>
    public const string AaliyahPilotName = "PT_AaliyahKName";
    public const string AaliyahPilotDescription = "PT_AaliyahKSkill";
    public const string AaliyahPilotBackstory = "PT_AaliyahKBackstory";
    public const string AaliyahPilotHowToUnlock = "ach_killFirstBossNoDeaths_description";
    public const string AaliyahPilotBioAge = "PT_AaliyahBio_Age";
    public const string AaliyahPilotBioOrigin = "PT_AaliyahBio_Origin";
    /// <summary>
    /// PT_AaliyahHayaseSilverBio_Work is shared with SilverDingoPilotBioWork and
    /// HayasePilotBioWork.
    /// </summary>
    public const string AaliyahPilotBioWork = "PT_AaliyahHayaseSilverBio_Work";
    public const string AaliyahPilotBioCivilState = "PT_AaliyahBio_CivilState";
    public const string AaliyahPilotBioTraits = "PT_AaliyahBio_Traits";
    #endregion Pilot Aaliyah

    #region Pilot Noah Baker

    public const string NoahBakerPilotID = "pilot_NoahBaker";
    /// <summary>
    /// This pilot's own keys are spelled NoahBakker with a double k, unlike the ID pilot_NoahBaker
    /// and the C# names.
    /// </summary>
    public const string NoahBakerPilotName = "PT_NoahBakkerName";
    public const string NoahBakerPilotDescription = "PT_NoahBakkerSkill";
    public const string NoahBakerPilotBackstory = "PT_NoahBakkerBackstory";
    public const string NoahBakerPilotHowToUnlock = "ach_50Events_description";
    public const string NoahBakerPilotBioAge = "PT_NoahBakkerBio_Age";
    /// <summary>
    /// PT_NoahSilverBio_Origin is shared with SilverDingoPilotBioOrigin.
    /// </summary>
    public const string NoahBakerPilotBioOrigin = "PT_NoahSilverBio_Origin";
    public const string NoahBakerPilotBioWork = "PT_NoahBakkerBio_Work";
    public const string NoahBakerPilotBioCivilState = "PT_MarcoNoah_CivilState";
    public const string NoahBakerPilotBioTraits = "PT_NoahBakkerBio_Traits";
    #endregion Pilot Noah Baker

    #region Pilot Liu Min Jun

    /// <summary>
    /// The ID is pilot_LiuMin, the Name, Description and Backstory keys use LiuMinJun, and the Bio
    /// keys use only Liu, apart from the shared civil-state key.
    /// </summary>
    public const string LiuMinPilotID = "pilot_LiuMin";
    public const string LiuMinPilotName = "PT_LiuMinJunName";
    public const string LiuMinPilotDescription = "PT_LiuMinJunSkill";
    public const string LiuMinPilotBackstory = "PT_LiuMinJunBackstory";
    public const string LiuMinPilotHowToUnlock = "ach_completeRunNoDeath_description";
    public const string LiuMinPilotBioAge = "PT_LiuBio_Age";
    public const string LiuMinPilotBioOrigin = "PT_LiuBio_Origin";
    public const string LiuMinPilotBioWork = "PT_LiuBio_Work";
    public const string LiuMinPilotBioCivilState = "PT_Single_CivilState";
    public const string LiuMinPilotBioTraits = "PT_LiuBio_Traits";
    #endregion Pilot Liu Min Jun

    #region Pilot ADA

    /// <summary>
    /// ADA reuses two shared Bio values, PT_MarcoADABio_Origin and PT_Single_CivilState; its other
    /// keys are its own.
    /// </summary>
    public const string ADAPilotID = "pilot_ADA";
    public const string ADAPilotName = "PT_ADAName";
    public const string ADAPilotDescription = "PT_ADASkill";
    public const string ADAPilotBackstory = "PT_ADABackstory";
    public const string ADAPilotHowToUnlock = "ach_3ActiveRewards_description";
    public const string ADAPilotBioAge = "PT_ADABio_Age";
    public const string ADAPilotBioOrigin = "PT_MarcoADABio_Origin";
    public const string ADAPilotBioWork = "PT_ADABio_Work";
    public const string ADAPilotBioCivilState = "PT_Single_CivilState";
    public const string ADAPilotBioTraits = "PT_ADABio_Traits";
    #endregion Pilot ADA

    #region Pilot Silver Dingo

    /// <summary>
    /// SilverDingo's Origin, Work and CivilState values are shared keys; only its Age and Traits
    /// Bio keys are its own.
    /// </summary>
    public const string SilverDingoPilotID = "pilot_SilverDingo";
    public const string SilverDingoPilotName = "PT_SilverDingoName";
    public const string SilverDingoPilotDescription = "PT_SilverDingoSkill";
    public const string SilverDingoPilotBackstory = "PT_SilverDingoBackstory";
    public const string SilverDingoPilotHowToUnlock = "ach_unlockAllPacks_description";
    public const string SilverDingoPilotBioAge = "PT_SilverDingoBio_Age";
    public const string SilverDingoPilotBioOrigin = "PT_NoahSilverBio_Origin";
    public const string SilverDingoPilotBioWork = "PT_AaliyahHayaseSilverBio_Work";
    public const string SilverDingoPilotBioCivilState = "PT_Single_CivilState";
    public const string SilverDingoPilotBioTraits = "PT_SilverDingoBio_Traits";
    #endregion Pilot Silver Dingo

    #region Pilot Hayase

    /// <summary>
    /// Hayase's Age and Traits keys are its own, Work and CivilState reuse shared keys, and Origin
    /// holds plain text.
    /// </summary>
    public const string HayasePilotID = "pilot_Hayase";
    public const string HayasePilotName = "PT_HayaseName";
    public const string HayasePilotDescription = "PT_HayaseSkill";
    public const string HayasePilotBackstory = "PT_HayaseBackstory";
    public const string HayasePilotHowToUnlock = "ach_killSecondBossNoDeaths_description";
    public const string HayasePilotBioAge = "PT_HayaseBio_Age";
    /// <summary>
    /// Holds the plain text unknown rather than a PT_ key; HidachiPilotBioAge and
    /// HidachiPilotBioOrigin hold the same text.
    /// </summary>
    public const string HayasePilotBioOrigin = "unknown";
    public const string HayasePilotBioWork = "PT_AaliyahHayaseSilverBio_Work";
    public const string HayasePilotBioCivilState = "PT_Single_CivilState";
    public const string HayasePilotBioTraits = "PT_HayaseBio_Traits";
    #endregion Pilot Hayase

    #region Pilot Edi Asaju

    /// <summary>
    /// Keys use EdiAsaju, apart from the Work key PT_EdiBio_Work and the shared
    /// PT_Single_CivilState.
    /// </summary>
    public const string EdiAsajuPilotID = "pilot_EdiAsaju";
    public const string EdiAsajuPilotName = "PT_EdiAsajuName";
    public const string EdiAsajuPilotDescription = "PT_EdiAsajuSkill";
    public const string EdiAsajuPilotBackstory = "PT_EdiAsajuBackstory";
    public const string EdiAsajuPilotHowToUnlock = "ach_adjacentEnemiesBig_description";
    public const string EdiAsajuPilotBioAge = "PT_EdiAsajuBio_Age";
    public const string EdiAsajuPilotBioOrigin = "PT_EdiAsajuBio_Origin";
    public const string EdiAsajuPilotBioWork = "PT_EdiBio_Work";
    public const string EdiAsajuPilotBioCivilState = "PT_Single_CivilState";
    public const string EdiAsajuPilotBioTraits = "PT_EdiAsajuBio_Traits";
    #endregion Pilot Edi Asaju

    #region Pilot Isaac Inder

    /// <summary>
    /// The ID is pilot_Isaac, while every PT_ key in this block uses IsaacInder, including all five
    /// Bio keys.
    /// </summary>
    public const string IsaacPilotID = "pilot_Isaac";
    public const string IsaacPilotName = "PT_IsaacInderName";
    public const string IsaacPilotDescription = "PT_IsaacInderSkill";
    public const string IsaacPilotBackstory = "PT_IsaacInderBackstory";
    public const string IsaacPilotHowToUnlock = "ach_completeEventChain_description";
    public const string IsaacPilotBioAge = "PT_IsaacInderBio_Age";
    public const string IsaacPilotBioOrigin = "PT_IsaacInderBio_Origin";
    public const string IsaacPilotBioWork = "PT_IsaacInderBio_Work";
    public const string IsaacPilotBioCivilState = "PT_IsaacInderBio_CivilState";
    public const string IsaacPilotBioTraits = "PT_IsaacInderBio_Traits";
    #endregion Pilot Isaac Inder

    #region Pilot Hidachi
    /// <summary>
    /// Hidachi's Name, Description, Backstory, Work and Traits keys follow the PT_ pattern, and Age
    /// and Origin hold the text unknown.
    /// </summary>
    public const string HidachiPilotID = "pilot_Hidachi";
    public const string HidachiPilotName = "PT_HidachiName";
    public const string HidachiPilotDescription = "PT_HidachiSkill";
    public const string HidachiPilotBackstory = "PT_HidachiBackstory";
    /// <summary>
    /// This is the only HowToUnlock value here that is not an ach_..._description key; its value is
    /// howto_hidachi.
    /// </summary>
    public const string HidachiPilotHowToUnlock = "howto_hidachi";
    public const string HidachiPilotBioAge = "unknown";
    public const string HidachiPilotBioOrigin = "unknown";
    public const string HidachiPilotBioWork = "PT_HidachiBio_Work";
    public const string HidachiPilotBioCivilState = "PT_Single_CivilState";
    public const string HidachiPilotBioTraits = "PT_HidachiBio_Traits";
    #endregion Pilot Hidachi
}
