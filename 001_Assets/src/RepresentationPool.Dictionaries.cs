/*
 * Builds the lookup tables that turn the game's string IDs and enum values into the prefabs,
 * sprites, video clips, post-processing profiles and store-contract objects held in this
 * component's serialized fields. Awake first deals with the shared instance slot, then fills every
 * dictionary in a fixed order, each one reading its field values as they are at that moment. Other
 * code picks a table by category (mecha, module, enemy, biome, tile, UI) and then indexes it with
 * an ID, so the tables only exist once Awake has run. Collection initializers call Add, so a
 * repeated key in any table throws during Awake and leaves every later table unbuilt.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Rendering;
using UnityEngine.Video;
using UnityEngine.Rendering.Universal;

public partial class RepresentationPool : MonoBehaviour
{
	/// <summary>
	/// Unity calls Awake once when the component loads. The order of Awake calls across different
	/// scripts is not fixed, so another script's Awake that reads these dictionaries may find them
	/// not yet built.
	/// </summary>
	void Awake()
	{
		// If instance is still unset, this pool claims it. Otherwise logging is the only reaction:
		// the method does not return and goes on to build all of its own tables below without
		// touching instance.
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			Debug.Log("RepresentationPool duplicado");
		}

		// Mecha prefabs keyed by chassis ID: four keys for three prefabs. "mch_tutorial" points at
		// the same mch_basic object as "mch_basic", so replacing that field changes what both keys
		// return.
		mechaRepresentationDictionary = new Dictionary<string, GameObject>()
		{
			{"mch_basic", mch_basic},
			{"mch_tutorial", mch_basic},
			{"mch_light", mch_light},
			{"mch_advanced", mch_advanced}
		};

		// Dummy models keyed by the same four chassis IDs as the table above, with the same
		// tutorial-to-basic aliasing. Any ID that resolves in one of the two tables also resolves
		// in the other.
		mechaDummiesRepresentationDictionary = new Dictionary<string, GameObject>()
		{
			{"mch_basic", dmy_mch_basic},
			{"mch_tutorial", dmy_mch_basic},
			{"mch_light", dmy_mch_Light},
			{"mch_advanced", dmy_mch_advanced}
		};

		
		// One list of GameObjects per paint scheme for the basic chassis. The dictionary holds
		// references to the serialized List objects, not copies. Edits made to those lists after
		// Awake show through the dictionary, but assigning a new list to the field does not.
		mechaBasicColorsRepresentationDictionary = new Dictionary<CurrentMechaColor, List<GameObject>>()
		{
			{CurrentMechaColor.Red, mechaBasicColorRed},
			{CurrentMechaColor.Yellow, mechaBasicColorYellow},
			{CurrentMechaColor.Blue, mechaBasicColorBlue},
			{CurrentMechaColor.Green, mechaBasicColorGreen},
			{CurrentMechaColor.Orange, mechaBasicColorOrange},
			{CurrentMechaColor.LightBlue, mechaBasicColorLightBlue},
			{CurrentMechaColor.BlackGolden, mechaBasicColorBlackGolden},
			{CurrentMechaColor.WhiteRed, mechaBasicColorWhiteRed},
			{CurrentMechaColor.FullGold, mechaBasicColorFullGold},
			{CurrentMechaColor.Eva01, mechaBasicColorEva01},
			{CurrentMechaColor.JungleCamouflage, mechaBasicColorJungleCamouflage},
			{CurrentMechaColor.DesertCamouflage, mechaBasicColorDesertCamouflage},
			{CurrentMechaColor.SnowCamouflage, mechaBasicColorSnowCamouflage},
			{CurrentMechaColor.Police, mechaBasicColorPolice},
			
		};

		// Light-chassis colour lists with the same 14 CurrentMechaColor keys as the basic table. A
		// colour that resolves for one chassis therefore also resolves here.
		mechaLightColorsRepresentationDictionary = new Dictionary<CurrentMechaColor, List<GameObject>>()
		{
			{CurrentMechaColor.Red, mechaLightColorRed},
			{CurrentMechaColor.Yellow, mechaLightColorYellow},
			{CurrentMechaColor.Blue, mechaLightColorBlue},
			{CurrentMechaColor.Green, mechaLightColorGreen},
			{CurrentMechaColor.Orange, mechaLightColorOrange},
			{CurrentMechaColor.LightBlue, mechaLightColorLightBlue},
			{CurrentMechaColor.BlackGolden, mechaLightColorBlackGolden},
			{CurrentMechaColor.WhiteRed, mechaLightColorWhiteRed},
			{CurrentMechaColor.FullGold, mechaLightColorFullGold},
			{CurrentMechaColor.Eva01, mechaLightColorEva01},
			{CurrentMechaColor.JungleCamouflage, mechaLightColorJungleCamouflage},
			{CurrentMechaColor.DesertCamouflage, mechaLightColorDesertCamouflage},
			{CurrentMechaColor.SnowCamouflage, mechaLightColorSnowCamouflage},
			{CurrentMechaColor.Police, mechaLightColorPolice},
		};

		// Advanced-chassis colour lists, the third table with the same 14 colour keys. A caller
		// chooses one of the three tables by chassis and then indexes it with CurrentMechaColor. A
		// colour added to the enum but not to these tables makes the indexer throw
		// KeyNotFoundException.
		mechaAdvancedColorsRepresentationDictionary = new Dictionary<CurrentMechaColor, List<GameObject>>()
		{
			{CurrentMechaColor.Red, mechaAdvancedColorRed},
			{CurrentMechaColor.Yellow, mechaAdvancedColorYellow},
			{CurrentMechaColor.Blue, mechaAdvancedColorBlue},
			{CurrentMechaColor.Green, mechaAdvancedColorGreen},
			{CurrentMechaColor.Orange, mechaAdvancedColorOrange},
			{CurrentMechaColor.LightBlue, mechaAdvancedColorLightBlue},
			{CurrentMechaColor.BlackGolden, mechaAdvancedColorBlackGolden},
			{CurrentMechaColor.WhiteRed, mechaAdvancedColorWhiteRed},
			{CurrentMechaColor.FullGold, mechaAdvancedColorFullGold},
			{CurrentMechaColor.Eva01, mechaAdvancedColorEva01},
			{CurrentMechaColor.JungleCamouflage, mechaAdvancedColorJungleCamouflage},
			{CurrentMechaColor.DesertCamouflage, mechaAdvancedColorDesertCamouflage},
			{CurrentMechaColor.SnowCamouflage, mechaAdvancedColorSnowCamouflage},
			{CurrentMechaColor.Police, mechaAdvancedColorPolice},
		};

		// Run-map planet visuals keyed by planet ID. Asteroids, Nebula and Store each have a
		// separate "Locked" key backed by its own list, so the locked look is a distinct entry
		// rather than a variant of the plain one. Ice, Desert, Earth, Lava and Boss have no locked
		// key, and indexing with one throws.
		RunMapPlanetsRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"planet_Ice", planet_IceList},
			{"planet_Desert", planet_DesertList},
			{"planet_Earth", planet_EarthList},
			{"planet_Lava", planet_LavaList},
			{"planet_Asteroids", planet_AsteroidsList},
			{"planet_AsteroidsLocked", planet_AsteroidsLockedList},
			{"planet_Nebula", planet_NebulaList},
			{"planet_NebulaLocked", planet_NebulaLockedList},
			{"planet_Store", planet_StoreList},
			{"planet_StoreLocked", planet_StoreLockedList},
			{"planet_Boss", planet_BossList},
		};

		// Module prefabs keyed by module ID: 27 weapon or ability keys plus 12 engine keys, and
		// every value is a field named Level1. Some keys do not match their field names:
		// "mod_FireMonger" gives the Molotov prefab, "mod_CoolCanon" gives the Hook prefab and
		// "mod_SteelAttractor" gives the SteelAtracttor field. When tracing an ID, search by key.
		// The engine keys end in "Level" with no number.
		moduleRepresentationDictionary = new Dictionary<string, GameObject>()
		{
			{"mod_AtomicCannon", mod_AtomicCanonLevel1},
			{"mod_AtomicHeavyMG", mod_AtomicHeavyMGLevel1},
			{"mod_AtomicRepeater", mod_AtomicRepeaterLevel1},
			{"mod_DoubleCannon", mod_DoubleCannonLevel1},
			{"mod_Flamethrower", mod_FlamethrowerLevel1},
			{"mod_Grenadelauncher", mod_GrenadeLauncherLevel1},
			{"mod_MachineGun", mod_MachineGunLevel1},
			{"mod_MissileLauncher", mod_MissileLauncherLevel1},
			{"mod_ProtonGun", mod_ProtonGunLevel1},
			{"mod_RailGun", mod_RailGunLevel1},
			{"mod_Rifle", mod_RifleLevel1},
			{"mod_Shotgun", mod_ShotgunLevel1},
			{"mod_Sniper", mod_SniperLevel1},
			{"mod_Sword", mod_SwordLevel1},
			{"mod_TargetRifle", mod_TargetRifleLevel1},
			{"mod_LaserCanon", mod_LaserCanonLevel1},
			{"mod_BallisticShield", mod_BallisticShieldLevel1},
			{"mod_Dash", mod_DashLevel1},
			{"mod_EmergencyDron", mod_EmergencyDronLevel1},
			{"mod_HeatAbsorber", mod_HeatAbsorberLevel1},
			{"mod_IcePiercer", mod_IcePiercerLevel1},
			{"mod_Jump", mod_JumpLevel1},
			{"mod_FireMonger", mod_MolotovLevel1},
			{"mod_Punch", mod_PunchLevel1},
			{"mod_RemoteTurret", mod_RemoteTurretLevel1},
			{"mod_SteelAttractor", mod_SteelAtracttorLevel1},
			{"mod_CoolCanon", mod_HookLevel1},

			{"mod_BasicEngineLevel", mod_BasicEngineLevel1},
			{"mod_BasicEngineVariation1Level", mod_BasicEngineVariation1Level1},
			{"mod_BasicEngineVariation2Level", mod_BasicEngineVariation2Level1},
			{"mod_LightEngineLevel", mod_LightEngineLevel1},
			{"mod_LightEngineVariation1Level", mod_LightEngineVariation1Level1},
			{"mod_LightEngineVariation2Level", mod_LightEngineVariation2Level1},
			{"mod_SupportEngineLevel", mod_SupportEngineLevel1},
			{"mod_SupportEngineVariation1Level", mod_SupportEngineVariation1Level1},
			{"mod_SupportEngineVariation2Level", mod_SupportEngineVariation2Level1},
			{"mod_TankEngineLevel", mod_TankEngineLevel1},
			{"mod_TankEngineVariation1Level", mod_TankEngineVariation1Level1},
			{"mod_TankEngineVariation2Level", mod_TankEngineVariation2Level1},

		};

		// Video clips keyed like the module prefab table, but only for the 27 non-engine modules;
		// none of the twelve engine keys is present. Indexing this table with an engine ID throws
		// KeyNotFoundException, so callers that may pass engines need TryGetValue or ContainsKey.
		// Entry order differs from the prefab table, which has no effect on lookup.
		moduleVideoRepresentationDictionary = new Dictionary<string, VideoClip>()
		{
			{"mod_AtomicCannon", mod_AtomicCanonLevelVideoClip},
			{"mod_AtomicHeavyMG", mod_AtomicHeavyMGLevelVideoClip},
			{"mod_AtomicRepeater", mod_AtomicRepeaterLevelVideoClip},
			{"mod_DoubleCannon", mod_DoubleCannonLevelVideoClip},
			{"mod_FireMonger", mod_MolotovLevelVideoClip},
			{"mod_Grenadelauncher", mod_GrenadeLauncherLevelVideoClip},
			{"mod_MachineGun", mod_MachineGunLevelVideoClip},
			{"mod_MissileLauncher", mod_MissileLauncherLevelVideoClip},
			{"mod_ProtonGun", mod_ProtonGunLevelVideoClip},
			{"mod_RailGun", mod_RailGunLevelVideoClip},
			{"mod_Rifle", mod_RifleLevelVideoClip},
			{"mod_Shotgun", mod_ShotgunLevelVideoClip},
			{"mod_Sniper", mod_SniperLevelVideoClip},
			{"mod_Sword", mod_SwordLevelVideoClip},
			{"mod_LaserCanon", mod_LaserCanonLevelVideoClip},
			{"mod_BallisticShield", mod_BallisticShieldLevelVideoClip},
			{"mod_Dash", mod_DashLevelVideoClip},
			{"mod_EmergencyDron", mod_EmergencyDronLevelVideoClip},
			{"mod_HeatAbsorber", mod_HeatAbsorberLevelVideoClip},
			{"mod_Flamethrower", mod_FlamethrowerLevelVideoClip},
			{"mod_IcePiercer", mod_IcePiercerLevelVideoClip},
			{"mod_Jump", mod_JumpLevelVideoClip},
			{"mod_Punch", mod_PunchLevelVideoClip},
			{"mod_RemoteTurret", mod_RemoteTurretLevelVideoClip},
			{"mod_SteelAttractor", mod_SteelAtracttorLevelVideoClip},
			{"mod_CoolCanon", mod_HookLevelVideoClip},
			{"mod_TargetRifle", mod_TargetRifleLevelVideoClip},
		};

		// Module icons with exactly the 39 keys of the module prefab table, engines included, and
		// the same key-to-field renamings (FireMonger to Molotov, CoolCanon to Hook). An ID valid
		// for the prefab table is therefore valid here too.
		mechaUISpritesRepresentationDictionary = new Dictionary<string, Sprite>()
		{
			{"mod_AtomicCannon", uiSpr_AtomicCanon},
			{"mod_AtomicHeavyMG", uiSpr_AtomicHeavyMg},
			{"mod_AtomicRepeater", uiSpr_AtomicRepeater},
			{"mod_DoubleCannon", uiSpr_DoubleCannon},
			{"mod_Flamethrower", uiSpr_Flamethrower},
			{"mod_Grenadelauncher", uiSpr_Grenadelauncher},
			{"mod_MachineGun", uiSpr_MachineGun},
			{"mod_MissileLauncher", uiSpr_MissileLauncher},
			{"mod_ProtonGun", uiSpr_ProtonGun},
			{"mod_RailGun", uiSpr_RailGun},
			{"mod_Rifle", uiSpr_Rifle},
			{"mod_Shotgun", uiSpr_Shotgun},
			{"mod_Sniper", uiSpr_Sniper},
			{"mod_Sword", uiSpr_Sword},
			{"mod_TargetRifle", uiSpr_TargetRifle},
			{"mod_LaserCanon", uiSpr_LaserCanon},
			{"mod_BallisticShield", uiSpr_BallisticShield},
			{"mod_Dash", uiSpr_Dash},
			{"mod_EmergencyDron", uiSpr_EmergencyDron},
			{"mod_HeatAbsorber", uiSpr_HeatAbsorber},
			{"mod_IcePiercer", uiSpr_IcePiercer},
			{"mod_Jump", uiSpr_Jump},
			{"mod_FireMonger", uiSpr_Molotov},
			{"mod_Punch", uiSpr_Punch},
			{"mod_RemoteTurret", uiSpr_RemoteTurret},
			{"mod_SteelAttractor", uiSpr_SteelAttractor},
			{"mod_CoolCanon", uiSpr_Hook},

			{"mod_BasicEngineLevel", uiSpr_BasicEngine},
			{"mod_BasicEngineVariation1Level", uiSpr_BasicEngineVariation1},
			{"mod_BasicEngineVariation2Level", uiSpr_BasicEngineVariation2},
			{"mod_LightEngineLevel", uiSpr_LightEngine},
			{"mod_LightEngineVariation1Level", uiSpr_LightEngineVariation1},
			{"mod_LightEngineVariation2Level", uiSpr_LightEngineVariation2},
			{"mod_SupportEngineLevel", uiSpr_SupportEngine},
			{"mod_SupportEngineVariation1Level", uiSpr_SupportEngineVariation1},
			{"mod_SupportEngineVariation2Level", uiSpr_SupportEngineVariation2},
			{"mod_TankEngineLevel", uiSpr_TankEngine},
			{"mod_TankEngineVariation1Level", uiSpr_TankEngineVariation1},
			{"mod_TankEngineVariation2Level", uiSpr_TankEngineVariation2},
		};
		
		// Basic-chassis colour icons with the same 14 colour keys as the colour prefab tables. Any
		// scheme that can be shown as a model also has an icon.
		uiSpr_Basic_ColorIcons = new Dictionary<CurrentMechaColor, Sprite>()
        {
			{CurrentMechaColor.Red, uiSpr_basicMechRed},
			{CurrentMechaColor.Yellow, uiSpr_basicMechYellow},
			{CurrentMechaColor.Blue, uiSpr_basicMechBlue},
			{CurrentMechaColor.Green, uiSpr_basicMechGreen},
			{CurrentMechaColor.Orange, uiSpr_basicMechOrange},
			{CurrentMechaColor.LightBlue, uiSpr_basicMechLightBlue},
			{CurrentMechaColor.BlackGolden, uiSpr_basicMechBlackGolden},
			{CurrentMechaColor.WhiteRed, uiSpr_basicMechWhiteRed},
			{CurrentMechaColor.FullGold, uiSpr_basicMechFullGold},
			{CurrentMechaColor.Eva01, uiSpr_basicMechEva01},
			{CurrentMechaColor.JungleCamouflage, uiSpr_basicMechJungleCamouflage},
			{CurrentMechaColor.DesertCamouflage, uiSpr_basicMechDesertCamouflage},
			{CurrentMechaColor.SnowCamouflage, uiSpr_basicMechSnowCamouflage},
			{CurrentMechaColor.Police, uiSpr_basicMechPolice},
		};

		// Light-chassis colour icons with the same 14 keys as the basic icon table.
		uiSpr_Light_ColorIcons = new Dictionary<CurrentMechaColor, Sprite>()
		{
			{CurrentMechaColor.Red, uiSpr_LightMechRed},
			{CurrentMechaColor.Yellow, uiSpr_LightMechYellow},
			{CurrentMechaColor.Blue, uiSpr_LightMechBlue},
			{CurrentMechaColor.Green, uiSpr_LightMechGreen},
			{CurrentMechaColor.Orange, uiSpr_LightMechOrange},
			{CurrentMechaColor.LightBlue, uiSpr_LightMechLightBlue},
			{CurrentMechaColor.BlackGolden, uiSpr_LightMechBlackGolden},
			{CurrentMechaColor.WhiteRed, uiSpr_LightMechWhiteRed},
			{CurrentMechaColor.FullGold, uiSpr_LightMechFullGold},
			{CurrentMechaColor.Eva01, uiSpr_LightMechEva01},
			{CurrentMechaColor.JungleCamouflage, uiSpr_LightMechJungleCamouflage},
			{CurrentMechaColor.DesertCamouflage, uiSpr_LightMechDesertCamouflage},
			{CurrentMechaColor.SnowCamouflage, uiSpr_LightMechSnowCamouflage},
			{CurrentMechaColor.Police, uiSpr_LightMechPolice},
		};

		// Advanced-chassis colour icons. Together with the two tables above, this gives one icon
		// table per chassis, mirroring the three colour prefab tables.
		uiSpr_Advanced_ColorIcons = new Dictionary<CurrentMechaColor, Sprite>()
		{
			{CurrentMechaColor.Red, uiSpr_AdvancedMechRed},
			{CurrentMechaColor.Yellow, uiSpr_AdvancedMechYellow},
			{CurrentMechaColor.Blue, uiSpr_AdvancedMechBlue},
			{CurrentMechaColor.Green, uiSpr_AdvancedMechGreen},
			{CurrentMechaColor.Orange, uiSpr_AdvancedMechOrange},
			{CurrentMechaColor.LightBlue, uiSpr_AdvancedMechLightBlue},
			{CurrentMechaColor.BlackGolden, uiSpr_AdvancedMechBlackGolden},
			{CurrentMechaColor.WhiteRed, uiSpr_AdvancedMechWhiteRed},
			{CurrentMechaColor.FullGold, uiSpr_AdvancedMechFullGold},
			{CurrentMechaColor.Eva01, uiSpr_AdvancedMechEva01},
			{CurrentMechaColor.JungleCamouflage, uiSpr_AdvancedMechJungleCamouflage},
			{CurrentMechaColor.DesertCamouflage, uiSpr_AdvancedMechDesertCamouflage},
			{CurrentMechaColor.SnowCamouflage, uiSpr_AdvancedMechSnowCamouflage},
			{CurrentMechaColor.Police, uiSpr_AdvancedMechPolice},
		};
		// Enemy prefabs keyed by robot ID, 23 entries. "rbt_TankTutorial" and "rbt_TankShotBase"
		// share one prefab. "rbt_ScorpionAttract" maps to the ScorpionRoot field and
		// "rbt_SpiderRoot" to SpiderTeleport, so search by key, not by field name.
		// "rbt_PlayerTurret" has no entry here, although the sprite and dummy tables below have
		// one, and indexing this table with it throws.
		enemyRepresentationDictionary = new Dictionary<string, GameObject>()
		{
			{"rbt_TankTutorial", rbt_TankShotBase},
			{"rbt_ScorpionBase", rbt_ScorpionBase},
			{"rbt_ScorpionAttract", rbt_ScorpionRoot},
			{"rbt_ScorpionWide", rbt_ScorpionWide},
			{"rbt_TankShotBase", rbt_TankShotBase},
			{"rbt_TankShotArea", rbt_TankShotArea},
			{"rbt_TankShotPush", rbt_TankShotPush},
			{"rbt_ChargeLaser", rbt_ChargeLaser},
			{"rbt_ChargeArea", rbt_ChargeArea},
			{"rbt_ChargeFlameThrower", rbt_ChargeFlameThrower},
			{"rbt_JetDash", rbt_JetDash},
			{"rbt_JetBomber", rbt_JetBomber},
			{"rbt_JetKamikaze", rbt_JetKamikaze},
			{"rbt_SpiderHeal", rbt_SpiderHeal},
			{"rbt_SpiderHeatCold", rbt_SpiderHeatCold},
			{"rbt_SpiderRoot", rbt_SpiderTeleport},
			{"rbt_EnemyBasicTurret", rbt_BasicTurret},
			{"rbt_EnemyFlamethrowerTurret", rbt_FlamethrowerTurret},
			{"rbt_EnemyMorterTurret", rbt_MorterTurret},
			{"rbt_Boss1", rbt_Boss1},
			{"rbt_Boss2Cold", rbt_Boss2Cold},
			{"rbt_Boss2Hot", rbt_Boss2Hot},
			{"rbt_Boss3", rbt_Boss3},
		};

		// Enemy icons: the 23 prefab keys plus "rbt_PlayerTurret", 24 in total. The tutorial tank
		// reuses the TankShotBase sprite, and the same Root/Teleport renamings apply as in the
		// prefab table.
		enemyUISpritesRepresentationDictionary = new Dictionary<string, Sprite>()
		{
			{"rbt_TankTutorial", uiSpr_TankShotBase},
			{"rbt_ScorpionBase", uiSpr_ScorpionBase},
			{"rbt_ScorpionAttract", uiSpr_ScorpionRoot},
			{"rbt_ScorpionWide", uiSpr_ScorpionWide},
			{"rbt_TankShotBase", uiSpr_TankShotBase},
			{"rbt_TankShotArea", uiSpr_TankShotArea},
			{"rbt_TankShotPush", uiSpr_TankShotPush},
			{"rbt_ChargeLaser", uiSpr_ChargeLaser},
			{"rbt_ChargeArea", uiSpr_ChargeArea},
			{"rbt_ChargeFlameThrower", uiSpr_ChargeFlameThrower},
			{"rbt_JetDash", uiSpr_JetDash},
			{"rbt_JetBomber", uiSpr_JetBomber},
			{"rbt_JetKamikaze", uiSpr_JetKamikaze},
			{"rbt_SpiderHeal", uiSpr_SpiderHeal},
			{"rbt_SpiderHeatCold", uiSpr_SpiderHeatCold},
			{"rbt_SpiderRoot", uiSpr_SpiderTeleport},
			{"rbt_PlayerTurret", uiSpr_PlayerTurret},
			{"rbt_EnemyBasicTurret", uiSpr_BasicTurret},
			{"rbt_EnemyFlamethrowerTurret", uiSpr_FlamethrowerTurret},
			{"rbt_EnemyMorterTurret", uiSpr_MorterTurret},
			{"rbt_Boss1", uiSpr_Boss1},
			{"rbt_Boss2Cold", uiSpr_Boss2Cold},
			{"rbt_Boss2Hot", uiSpr_Boss2Hot},
			{"rbt_Boss3", uiSpr_Boss3},
		};


		// Enemy dummies with the same 24 keys as the icon table, "rbt_PlayerTurret" included.
		// "rbt_TankTutorial" and "rbt_TankShotBase" both return dmy_TankBase.
		enemyDummiesRepresentationDictionary = new Dictionary<string, GameObject>()
		{
			{"rbt_TankTutorial", dmy_TankBase},
			{"rbt_ScorpionBase", dmy_ScorpionBase},
			{"rbt_ScorpionAttract", dmy_ScorpionRoot},
			{"rbt_ScorpionWide", dmy_ScorpionWide},
			{"rbt_TankShotBase", dmy_TankBase},
			{"rbt_TankShotArea", dmy_TankArea},
			{"rbt_TankShotPush", dmy_TankPush},
			{"rbt_ChargeLaser", dmy_ChargeLaser},
			{"rbt_ChargeArea", dmy_ChargeArea},
			{"rbt_ChargeFlameThrower", dmy_ChargeFlamethrower},
			{"rbt_JetDash", dmy_JetDash},
			{"rbt_JetBomber", dmy_JetBomber},
			{"rbt_JetKamikaze", dmy_JetKamikaze},
			{"rbt_SpiderHeal", dmy_SpiderHeal},
			{"rbt_SpiderHeatCold", dmy_SpiderHeatOrCold},
			{"rbt_SpiderRoot", dmy_SpiderTeleport},
			{"rbt_EnemyBasicTurret", dmy_BasicTurret},
			{"rbt_EnemyFlamethrowerTurret", dmy_FlamethrowerTurret},
			{"rbt_EnemyMorterTurret", dmy_MorterTurret},
			{"rbt_Boss1", dmy_Boss1},
			{"rbt_Boss2Cold", dmy_Boss2Cold},
			{"rbt_Boss2Hot", dmy_Boss2Hot},
			{"rbt_Boss3", dmy_Boss3},
			{"rbt_PlayerTurret", dmy_PlayerTurret},
		};

		// Post-processing profiles per biome, six keys. Besides the four playable biomes, this
		// table also covers InitialEquipment and Default. BiomeType.Acid is paired with the
		// grass-named profile, as it is in every biome table below.
		volumePostPro = new Dictionary<BiomeType, VolumeProfile>()
		{
			{BiomeType.Snow, snowPostPro},
			{BiomeType.Desert, desertPostPro},
			{BiomeType.Acid, grassPostPro},
			{BiomeType.Lava, lavaPostPro},
			{BiomeType.InitialEquipment, initialEquipmentBlurPostPro},
			{BiomeType.Default, menuDefaultPostPro},
		};

		// Ambient particle objects per biome, five keys. Default is present but InitialEquipment
		// is not, so code that indexes this table with the same BiomeType it used for the profile
		// table throws for InitialEquipment.
		particleAmbient = new Dictionary<BiomeType, GameObject >()
        {
			{BiomeType.Snow, particlesAmbientSnow},
			{BiomeType.Desert, particlesAmbientDesert},
			{BiomeType.Acid, particlesAmbientGrass},
			{BiomeType.Lava, particlesAmbientLava},
			{BiomeType.Default, particlesAmbientMenu},
		};

		// Fog objects for the four playable biomes only. Indexing with Default or InitialEquipment
		// throws; TryGetValue returns false.
		fogDictionary = new Dictionary<BiomeType, GameObject>()
		{
			{BiomeType.Snow, snowFog },
			{BiomeType.Desert, desertFog },
			{BiomeType.Acid, grassFog },
			{BiomeType.Lava, lavaFog }
		};

		// Floor background planes with the same four biome keys as the fog table and the same gaps
		// for Default and InitialEquipment.
		planeFloorBackgroundDictionary = new Dictionary<BiomeType, GameObject>
		{
			{BiomeType.Snow, snowPlaneFloorBackgroundF },
			{BiomeType.Desert, deseretPlaneFloorBackgroundF },
			{BiomeType.Acid, grassPlaneFloorBackgroundF },
			{BiomeType.Lava, lavaPlaneFloorBackgroundF }
		};

		// Snow tile lists keyed by short codes. The same "B", "U" and "L" codes recur in every
		// biome's tile and obstacle tables, so a layout code resolves once the biome's table is
		// chosen. "L" here is the very list object that "L" returns in the snow obstacle table.
		tileSnowRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", tileSnowListPref},
			{"U", tileSnowyAsphaltListPref},
			{"L", tileIceWater}
		};

		// Snow decoration lists, 16 keys: "B" and "U", "street", two highway pieces and twelve
		// mountain-range pieces whose keys pair with the similarly named fields. "Debris" points
		// at decorationDebris, the same list object used by all four biome decoration tables, so
		// editing it affects every biome.
		decorationSnowRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", decorationSnow},
			{"U", decorationSnowyAsphalt},
			{"street", streetRoadBetweenDestObsSnow},
			{"HWS", highwayStraightSnow},
			{"HWC", highwayCornerSnow},
			{"MRSU", mountaintRangeStartingUpSnow},
			{"MRSR", mountaintRangeStartingRightSnow},
			{"MRSD", mountaintRangeStartingDownSnow},
			{"MRSL", mountaintRangeStartingLeftSnow},
			{"MRSH", mountaintRangeStraightHorizontalSnow},
			{"MRSV", mountaintRangeStraightVerticalSnow},
			{"MRCUR", mountaintRangeCornerUpRightSnow},
			{"MRCUL", mountaintRangeCornerUpLeftSnow},
			{"MRCDR", mountaintRangeCornerDownRightSnow},
			{"MRCDL", mountaintRangeCornerDownLeftSnow},
			{"Debris", decorationDebris}
		};

		// Snow obstacle lists. "L" reuses tileIceWater, so for that code the tile and obstacle
		// tables hand back the same GameObjects.
		obstaclesSnowRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", obstacleSnow},
			{"U", obstacleSnowyAsphalt},
			{"L", tileIceWater}
		};

		// Snow destroyable obstacles use "B" and three tiers "U1" to "U3" instead of a plain "U".
		// Indexing this table with "U" throws, so a tier digit has to be appended to that code.
		destroyableObstaclesSnowRepresentationDictionary = new Dictionary<string, List<GameObject>>()
        {
			{"B", destroyableObstacleSnow},
			{"U1", destroyableObstacleSnowyAsphaltTier1},
			{"U2", destroyableObstacleSnowyAsphaltTier2},
			{"U3", destroyableObstacleSnowyAsphaltTier3}
		};

		// Desert tile lists with the same three codes as the snow table. Here "L" is
		// tileDesertHole, shared with the desert obstacle table.
		tileDesertRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", tileDesertListPref},
			{"U", tileDesertAsphaltListPref},
			{"L", tileDesertHole}
		};

		// Desert decorations with the same 16 keys as the snow table, in a different order, which
		// does not affect lookup. "Debris" is again the shared decorationDebris list.
		decorationDesertRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", decorationDesert},
			{"U", decorationDesertAsphalt},
			{"Debris", decorationDebris },
			{"street", streetRoadBetweenDestObsDesert},
			{"HWS", highwayStraightDesert},
			{"HWC", highwayCornerDesert},
			{"MRSU", mountaintRangeStartingUpDesert},
			{"MRSR", mountaintRangeStartingRightDesert},
			{"MRSD", mountaintRangeStartingDownDesert},
			{"MRSL", mountaintRangeStartingLeftDesert},
			{"MRSV", mountaintRangeStraightVerticalDesert },
			{"MRSH", mountaintRangeStraightHorizontalDesert },
			{"MRCUR", mountaintRangeCornerUpRightDesert},
			{"MRCUL", mountaintRangeCornerUpLeftDesert},
			{"MRCDR", mountaintRangeCornerDownRightDesert},
			{"MRCDL", mountaintRangeCornerDownLeftDesert}
		};

		// Desert obstacles; "L" returns the same tileDesertHole list as the desert tile table.
		obstaclesDesertRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", obstacleDesert},
			{"U", obstacleDesertAsphalt},
			{"L", tileDesertHole}
		};

		// Desert destroyable obstacles, keyed "B" plus tiers "U1" to "U3" like every destroyable
		// table.
		destroyableObstaclesDesertRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", destroyableObstacleDesert},
			{"U1", destroyableObstacleDesertAsphaltTier1},
			{"U2", destroyableObstacleDesertAsphaltTier2},
			{"U3", destroyableObstacleDesertAsphaltTier3}
		};

		// Grass tile lists; the biome-keyed tables above pair BiomeType.Acid with grass-named
		// assets. "L" is tileWater, shared with the grass obstacle table.
		tileGrassRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", tileGrassListPref},
			{"U", tileGrassAsphaltListPref},
			{"L", tileWater}
		};

		// Grass decorations with the same 16 keys as the other biomes, including the shared
		// "Debris" list.
		decorationGrassRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", decorationGrass},
			{"U", decorationGrassAsphalt},
			{"Debris", decorationDebris },
			{"street", streetRoadBetweenDestObsGrass},
			{"HWS", highwayStraightGrass},
			{"HWC", highwayCornerGrass},
			{"MRSU", mountaintRangeStartingUpGrass},
			{"MRSR", mountaintRangeStartingRightGrass},
			{"MRSD", mountaintRangeStartingDownGrass},
			{"MRSL", mountaintRangeStartingLeftGrass},
			{"MRSV", mountaintRangeStraightVerticalGrass },
			{"MRSH", mountaintRangeStraightHorizontalGrass },
			{"MRCUR", mountaintRangeCornerUpRightGrass},
			{"MRCUL", mountaintRangeCornerUpLeftGrass},
			{"MRCDR", mountaintRangeCornerDownRightGrass},
			{"MRCDL", mountaintRangeCornerDownLeftGrass}
		};

		// Grass obstacles; "L" returns the same tileWater list as the grass tile table.
		obstaclesGrassRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", obstacleGrass},
			{"U", obstacleGrassAsphalt},
			{"L", tileWater}
		};

		// Grass destroyable obstacles with the "B" and "U1" to "U3" keys.
		destroyableObstaclesGrassRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", destroyableObstacleGrass},
			{"U1", destroyableObstacleGrassAsphaltTier1},
			{"U2", destroyableObstacleGrassAsphaltTier2},
			{"U3", destroyableObstacleGrassAsphaltTier3}
		};
		
		// Lava tile lists. Here "L" is tileLava, the same list object returned by "L" in the lava
		// obstacle table.
		tileLavaRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", tileLavaListPref},
			{"U", tileLavaAsphaltListPref},
			{"L", tileLava}
		};

		// Lava decorations with the same 16 keys as the other three biomes, "Debris" included.
		decorationLavaRepresentationDictionary = new Dictionary<string, List<GameObject>>()
		{
			{"B", decorationLava},
			{"U", decorationLavaAsphalt},
			{"Debris", decorationDebris },
			{"street", streetRoadBetweenDestObsLava},
			{"HWS", highwayStraightLava},
			{"HWC", highwayCornerLava},
			{"MRSU", mountaintRangeStartingUpLava},
			{"MRSR", mountaintRangeStartingRightLava},
			{"MRSD", mountaintRangeStartingDownLava},
			{"MRSL", mountaintRangeStartingLeftLava},
			{"MRSV", mountaintRangeStraightVerticalLava },
			{"MRSH", mountaintRangeStraightHorizontalLava },
			{"MRCUR", mountaintRangeCornerUpRightLava},
			{"MRCUL", mountaintRangeCornerUpLeftLava},
			{"MRCDR", mountaintRangeCornerDownRightLava},
			{"MRCDL", mountaintRangeCornerDownLeftLava}
		};

		// Lava obstacles; "L" reuses tileLava, as the lava tile table does.
		obstaclesLavaRepresentationDictionary = new Dictionary<string, List<GameObject>>
		{
			{"B", obstacleLava},
			{"U", obstacleLavaAsphalt},
			{"L", tileLava}
		};

		// Lava destroyable obstacles, completing four biome sets of four tables each (tile,
		// decoration, obstacle, destroyable) that share one code vocabulary.
		destroyableObstaclesLavaRepresentationDictionary = new Dictionary<string, List<GameObject>>
		{
			{"B", destroyableObstacleLava },
			{"U1", destroyableObstacleLavaAsphaltTier1},
			{"U2", destroyableObstacleLavaAsphaltTier2},
			{"U3", destroyableObstacleLavaAsphaltTier3}
		};

		// A single landmark entry; any other landmark ID throws on the indexer.
		landmarkRepresentationDictionary = new Dictionary<string, GameObject>()
		{
			{"Ostadium", landMarkStadium}
		};

		// Special tiles map each code to a single GameObject rather than a list, unlike the biome
		// tile tables. "FxF", "FxI", "FxH" and "IB" also appear as icon keys in the UI sprite
		// table below; "T" and "I" do not.
		specialTilesRepresentationDictionary = new Dictionary<string, GameObject>()
		{
			{"FxF", tileFireEffect},
			{"FxI", tileIceEffect},
			{"FxH", tileHealthPackEffect},
			{"T", tileTurret},
			{"I", tileEnemyInstantiator},
			{"IB", tileInstantiatorBeacon}
		};

		// One objective tile per RunNodeTypeCombat.ObjectiveType, three entries. Any other member
		// of that enum has no tile here.
		objectivesTilesRepresentationDictionary = new Dictionary<RunNodeTypeCombat.ObjectiveType, GameObject>()
        {
			{RunNodeTypeCombat.ObjectiveType.DestroyObjective, playerDestroyObjectiveTile },
			{ RunNodeTypeCombat.ObjectiveType.Defend, playerDefendObjectiveTile },
			{RunNodeTypeCombat.ObjectiveType.Flee, playerFleeObjectiveTile }
		};

		// Each contract object comes from its type's static New() and is kept in a local. This
		// lets the same instance supply its own ID as the key and be stored as the value below.
		// Every Awake creates a fresh set of 13 objects.
		StoreContractEntity storeContractMoreHealth = StoreContractMoreHealth.New();
		StoreContractEntity storeContractMoreDamage = StoreContractMoreDamage.New();
		StoreContractEntity storeContractAttackCostLessAP = StoreContractAttackCostLessAP.New();
		StoreContractEntity storeContractUpgradeTwoModules = StoreContractUpgradeTwoModules.New();
		StoreContractEntity storeContractCurrencyReward = StoreContractCurrencyReward.New();
		StoreContractEntity storeContractUpgradedModulesRewards = StoreContractUpgradedModulesLevelRewards.New();
		StoreContractEntity storeContractShopSales = StoreContractShopSales.New();
		StoreContractEntity storeContractCombatEndRepair = StoreContractCombatEndRepair.New();
		StoreContractEntity storeContractMoreCurrencyReward = StoreContractMoreCurrencyReward.New();
		StoreContractEntity storeContractPilotEjection = StoreContractPilotEjection.New();
		StoreContractEntity storeContractRandomAttackRoot = StoreContractRandomAttackRoot.New();
		StoreContractEntity storeContractInitialRandomStunt = StoreContractInitialRandomStunt.New();
		StoreContractEntity storeContractMovementCostLessAP = StoreContractMovementCostLessAP.New();


		// Keys are read from each contract's ID rather than written as literals, so each key
		// matches what its object reports when built. If two contracts report the same ID, Add
		// throws ArgumentException and the later tables in Awake are never built.
		allStoreContractsInGame = new Dictionary<string, StoreContractEntity>()
		{
			{storeContractMoreHealth.ID, storeContractMoreHealth},
			{storeContractMoreDamage.ID, storeContractMoreDamage},
			{storeContractAttackCostLessAP.ID, storeContractAttackCostLessAP},
			{storeContractUpgradeTwoModules.ID, storeContractUpgradeTwoModules},
			{storeContractCurrencyReward.ID, storeContractCurrencyReward},
			{storeContractUpgradedModulesRewards.ID, storeContractUpgradedModulesRewards},
			{storeContractShopSales.ID, storeContractShopSales},
			{storeContractCombatEndRepair.ID, storeContractCombatEndRepair},
			{storeContractMoreCurrencyReward.ID, storeContractMoreCurrencyReward},
			{storeContractPilotEjection.ID, storeContractPilotEjection},
			{storeContractRandomAttackRoot.ID, storeContractRandomAttackRoot},
			{storeContractInitialRandomStunt.ID, storeContractInitialRandomStunt},
			{storeContractMovementCostLessAP.ID, storeContractMovementCostLessAP}
		};

		// Mixed icon table whose keys come from several sources in one string space. Enum keys use
		// ToString, which yields the member name, for example UIActionButtonsTypes.move gives
		// "move" and BiomeType.Snow gives "Snow". Other keys are tile codes, pilot IDs and "upg_"
		// and "ngp_" strings. A new key must differ from all of them, or Add throws. Only Snow,
		// Desert and Acid have biome icons. The "upg_" keys are literals, and nothing here ties
		// them to the contract IDs above.
		UISpritesRepresentationDictionary = new Dictionary<string, Sprite>()
        {
			{PlayerControl.UIActionButtonsTypes.cooling.ToString(), uiSprCoolingAction},
			{PlayerControl.UIActionButtonsTypes.move.ToString(), uiSprMoveAction},
			{PlayerControl.UIActionButtonsTypes.attack.ToString(), uiSprAttackAction},
			{ BiomeType.Snow.ToString() , uiSprBiomeSnow},
			{ BiomeType.Desert.ToString() , uiSprBiomeDesert},
			{ BiomeType.Acid.ToString() , uiSprBiomeAcid},
			{ "D" , uiSprDestroyableObstacle},
			{ "FxF" , uiSprTileFire},
			{ "FxI" , uiSprTileIce},
			{ "FxH" , uiSprTileHealthPack},
			{ "IB" , uiSprInstantiatorBeacon},
			{ "X" , uiSprLevelObjectiveAttack},

			{ "pilot_Generic" , uiSprPilotGeneric},
			{ "pilot_SamJehuty" , uiSprPilotSamJehuty},
			{ "pilot_Igret" , uiSprPilotIgret},
			{ "pilot_MarcoAznable" , uiSprPilotMarcoAznable},
			{ "pilot_Aaliyah" , uiSprPilotAaliyah},
			{ "pilot_NoahBaker" , uiSprPilotNoahBaker},
			{ "pilot_LiuMin" , uiSprPilotLiuMin},
			{ "pilot_ADA" , uiSprPilotADA},
			{ "pilot_SilverDingo" , uiSprPilotSilverDingo},
			{ "pilot_Hayase" , uiSprPilotHayase},
			{ "pilot_EdiAsaju" , uiSprPilotEdiAsaju },
			{ "pilot_Isaac" , uiSprPilotIsaacInder },
			{ "pilot_Hidachi" , uiSprPilotHidachi },

			{ "upg_health", ui_Spr_Upg_Icon_MoreHealth },
			{ "upg_damage", ui_Spr_Upg_Icon_MoreDamage },
			{ "upg_attackCostLessAP", ui_Spr_Upg_Icon_MoreActionPoints },
			{ "upg_upgradedModule", ui_Spr_Upg_Icon_UpgradedModule },
			{ "upg_currencyReward", ui_Spr_Upg_Icon_InitialCurrency },
			{ "upg_upgradedModulesRewards", ui_Spr_Upg_Icon_UpgradedModulesReward },
			{ "upg_ShopSales", ui_Spr_Upg_Icon_ShopSales },
			{ "upg_combatEndRepair", ui_Spr_Upg_Icon_CombatEndRepair },
			{ "upg_moreCurrency", ui_Spr_Upg_Icon_CurrencyReward },
			{ "upg_pilotEjection", ui_Spr_Upg_Icon_PilotEjection },
			{ "upg_randomAttackRoot", ui_Spr_Upg_Icon_RandomAttackRoot },
			{ "upg_initialRandomStunt", ui_Spr_Upg_Icon_Initial_Random_Stunt },
			{ "upg_movementCostLessAP", ui_Spr_Upg_Icon_Movement_Cost_Less_AP },

			{ "ngp_modifier_double_heat", ui_Spr_Ngp_Icon_ModifierDoubleHeat },
			{ "ngp_modifier_higher_price" , ui_Spr_Ngp_Icon_HigherPrices },
			{ "ngp_modifier_more_enemies" , ui_Spr_Ngp_Icon_MoreEnemies },
			{ "ngp_modifier_extra_enemy_health" , ui_Spr_Ngp_Icon_ExtraHealth },
			{ "ngp_modifier_less_end_combat_repair" , ui_Spr_Ngp_Icon_LessHealthRepaired },
		};

		// Large pilot portraits with the same 13 pilot keys as the small pilot icons in the table
		// above. "pilot_Isaac" maps to the IsaacInder fields in this table and the next two.
		UIPilotsSpritesRepresentationDictionary = new Dictionary<string, Sprite>()
		{
			{"pilot_Generic" , uiSprPilotGenericBig},
			{"pilot_SamJehuty" , uiSprPilotSamJehutyBig},
			{"pilot_Igret" , uiSprPilotIgretBig},
			{"pilot_MarcoAznable" , uiSprPilotMarcoAznableBig},
			{"pilot_Aaliyah" , uiSprPilotAaliyahBig},
			{"pilot_NoahBaker" , uiSprPilotNoahBakerBig},
			{"pilot_LiuMin" , uiSprPilotLiuMinBig},
			{"pilot_ADA" , uiSprPilotADABig},
			{"pilot_SilverDingo" , uiSprPilotSilverDingoBig},
			{"pilot_Hayase" , uiSprPilotHayaseBig},
			{"pilot_EdiAsaju" , uiSprPilotEdiAsajuBig},
			{"pilot_Isaac" , uiSprPilotIsaacInderBig},
			{"pilot_Hidachi" , uiSprPilotHidachiBig},
		};

		// Locked-pilot icons keyed by the same 13 pilot IDs, so each pilot ID valid here is also
		// valid in the portrait tables.
		UILockedPilotsSpritesRepresentationDictionary = new Dictionary<string, Sprite>()
		{
			{"pilot_Generic" , uiSprLockedPilotGeneric},
			{"pilot_SamJehuty" , uiSprLockedPilotSamJehuty},
			{"pilot_Igret" , uiSprLockedPilotIgret},
			{"pilot_MarcoAznable" , uiSprLockedPilotMarcoAznable},
			{"pilot_Aaliyah" , uiSprLockedPilotAaliyah},
			{"pilot_NoahBaker" , uiSprLockedPilotNoahBaker},
			{"pilot_LiuMin" , uiSprLockedPilotLiuMin},
			{"pilot_ADA" , uiSprLockedPilotADA},
			{"pilot_SilverDingo" , uiSprLockedPilotSilverDingo},
			{"pilot_Hayase" , uiSprLockedPilotHayase},
			{"pilot_EdiAsaju" , uiSprLockedPilotEdiAsaju},
			{"pilot_Isaac" , uiSprLockedPilotIsaacInder},
			{"pilot_Hidachi" , uiSprLockedPilotHidachi},
		};

		// Large locked-pilot sprites. With the three tables above, this gives four sprite sets per
		// pilot, all sharing one key list, so a new pilot needs an entry in each.
		UIBigLockedPilotsSpritesRepresentationDictionary = new Dictionary<string, Sprite>()
		{
			{"pilot_Generic" , uiSprBigLockedPilotGeneric},
			{"pilot_SamJehuty" , uiSprBigLockedPilotSamJehuty},
			{"pilot_Igret" , uiSprBigLockedPilotIgret},
			{"pilot_MarcoAznable" , uiSprBigLockedPilotMarcoAznable},
			{"pilot_Aaliyah" , uiSprBigLockedPilotAaliyah},
			{"pilot_NoahBaker" , uiSprBigLockedPilotNoahBaker},
			{"pilot_LiuMin" , uiSprBigLockedPilotLiuMin},
			{"pilot_ADA" , uiSprBigLockedPilotADA},
			{"pilot_SilverDingo" , uiSprBigLockedPilotSilverDingo},
			{"pilot_Hayase" , uiSprBigLockedPilotHayase},
			{"pilot_EdiAsaju" , uiSprBigLockedPilotEdiAsaju},
			{"pilot_Isaac" , uiSprBigLockedPilotIsaacInder},
			{"pilot_Hidachi" , uiSprBigLockedPilotHidachi},
		};

		// Achievement icons keyed by "ach_..._ID" strings. Several keys differ from their field
		// names, for example "ach_kill50InRun_ID" maps to kill50InARun and "ach_4multikill_ID" to
		// 4Multikill, so search by key when tracing an achievement.
		achievementsSpritesRepresentationDictionary = new Dictionary<string, Sprite>()
        {
			{"ach_firstRunLost_ID", uiSpr_achievement_firstRunLost},
			{"ach_buyModule_ID", uiSpr_achievement_buyModule},
			{"ach_acceptContract_ID", uiSpr_achievement_acceptContract},
			{"ach_completeContract_ID", uiSpr_achievement_completeContract},
			{"ach_completeFirstAct_ID", uiSpr_achievement_completeFirstAct},
			{"ach_completeSecondAct_ID", uiSpr_achievement_completeSecondAct},
			{"ach_completeThirdAct_ID", uiSpr_achievement_completeThirdAct},
			{"ach_killFirstBoss_ID", uiSpr_achievement_killFirstBoss},
			{"ach_killSecondBoss_ID", uiSpr_achievement_killSecondBoss},
			{"ach_killFinalBoss_ID", uiSpr_achievement_killFinalBoss},
			{"ach_killFirstBossNoDeaths_ID", uiSpr_achievement_killFirstBossNoDeaths},
			{"ach_killSecondBossNoDeaths_ID", uiSpr_achievement_killSecondBossNoDeaths},
			{"ach_play5Runs_ID", uiSpr_achievement_play5Runs},
			{"ach_noAttackFlee_ID", uiSpr_achievement_noAttackFlee},
			{"ach_doublekill_ID", uiSpr_achievement_doublekill},
			{"ach_triplekill_ID", uiSpr_achievement_triplekill},
			{"ach_4multikill_ID", uiSpr_achievement_4Multikill},
			{"ach_allMechsOverheated_ID", uiSpr_achievement_allMechsOverheated},
			{"ach_massiveDamage_ID", uiSpr_achievement_massiveDamage},
			{"ach_finalBossEpicKill_ID", uiSpr_achievement_finalBossEpicKill},
			{"ach_shotgunAttract_ID", uiSpr_achievement_shotgunAttract},
			{"ach_kill50InRun_ID", uiSpr_achievement_kill50InARun},
			{"ach_maxLevelPilot_ID", uiSpr_achievement_maxLevelPilot},
			{"ach_maxLevelAllPilots_ID", uiSpr_achievement_maxLevelAllPilots},
			{"ach_3ActiveRewards_ID", uiSpr_achievement_3ActiveRewards},
			{"ach_overheatEnemies_ID", uiSpr_achievement_overheatEnemies},
			{"ach_overheatMechs_ID", uiSpr_achievement_overheatMechs},
			{"ach_thirdActNoStore_ID", uiSpr_achievement_thirdActNoStore},
			{"ach_completeRunNoDeath_ID", uiSpr_achievement_completeRunNoDeath},
			{"ach_completeContractsMultipleRuns_ID", uiSpr_achievement_completeContractsMultipleRuns},
			{"ach_completeEventChain_ID", uiSpr_achievement_completeEventChain},
			{"ach_kill100_ID", uiSpr_achievement_kill100},
			{"ach_kill500_ID", uiSpr_achievement_kill500},
			{"ach_Use30000CreditsStore_ID", uiSpr_achievement_use30000CreditsStore},
			{"ach_adjacentEnemiesSmall_ID", uiSpr_achievement_adjacentEnemiesSmall},
			{"ach_adjacentEnemiesBig_ID", uiSpr_achievement_adjacentEnemiesBig},
			{"ach_100000Credits_ID", uiSpr_achievement_100000Credits},
			{"ach_50Events_ID", uiSpr_achievement_50Events},
			{"ach_30000HeatDamage_ID", uiSpr_achievement_30000HeatDamage},
			{"ach_cool40000_ID", uiSpr_achievement_cool40000},
			{"ach_coolDown_ID", uiSpr_achievement_coolDown},
			{"ach_destroy100Cities_ID", uiSpr_achievement_destroy100Cities},
			{"ach_killAllEnemiesOnce_ID", uiSpr_achievement_killAllEnemiesOnce},
			{"ach_walkTiles_ID", uiSpr_achievement_walkTiles},
			{"ach_unlockSomePilots_ID", uiSpr_achievement_unlockSomePilots},
			{"ach_beatGameIgret_ID", uiSpr_achievement_beatGameIgret},
			{"ach_beatGameSam_ID", uiSpr_achievement_beatGameSam},
			{"ach_beatGameAliyah_ID", uiSpr_achievement_beatGameAliyah},
			{"ach_beatGameHayase_ID", uiSpr_achievement_beatGameHayase},
			{"ach_beatGameLiuMin_ID", uiSpr_achievement_beatGameLiuMin},
			{"ach_beatGameMarco_ID", uiSpr_achievement_beatGameMarco},
			{"ach_beatGameAda_ID", uiSpr_achievement_beatGameAda},
			{"ach_beatGameNoah_ID", uiSpr_achievement_beatGameNoah},
			{"ach_beatGameSilver_ID", uiSpr_achievement_beatGameSilver},
			{"ach_beatGameEdi_ID", uiSpr_achievement_beatGameEdi},
			{"ach_beatGameIsaac_ID", uiSpr_achievement_beatGameIsaac},
			{"ach_beatGameHidachi_ID", uiSpr_achievement_beatGameHidachi},
			{"ach_ngpHeatUp_ID", uiSpr_achievement_ngpHeatUp},
			{"ach_ngpShopPricesUp_ID", uiSpr_achievement_ngpShopPricesUp},
			{"ach_ngpEnemyNumberUp_ID", uiSpr_achievement_ngpEnemyNumberUp},
			{"ach_ngpEnemyHealthUp_ID", uiSpr_achievement_ngpEnemyHealthUp},
			{"ach_ngpLessRepairs_ID", uiSpr_achievement_ngpLessRepairs},
			{"ach_ngpComplete3_ID", uiSpr_achievement_ngpComplete3},
			{"ach_unlockAllPacks_ID", uiSpr_achievement_unlockAllPacks},
			{"ach_unlockAllPilots_ID", uiSpr_achievement_unlockAllPilots},
			{"ach_unlockAllModules_ID", uiSpr_achievement_unlockAllModules},
			{"ach_unlockAllAchievements_ID", uiSpr_achievement_unlockAllAchievements},
		};

		// Range-shape icons keyed by RangeType, four entries; a RangeType member outside these
		// four throws on the indexer.
		ui_RangeTypeIconsRepresentationDictionary = new Dictionary<RangeType, Sprite>()
        {
			{ RangeType.ONE_TILE, uiSprOneTileRange},
			{ RangeType.LINE, uiSprLineRange},
			{ RangeType.DIAMOND, uiSprDiamondRange},
			{ RangeType.ONLY_EVEN, uiSprOnlyEvenRange},
		};

		// Impact-shape icons keyed by ImpactType, seven entries. ONE_TILE, LINE and DIAMOND appear
		// in both enums, but RangeType and ImpactType are distinct types, so a value from one
		// cannot index the other's table.
		ui_ImpactTypeIconsRepresentationDictionary = new Dictionary<ImpactType, Sprite>()
		{
			{ ImpactType.ONE_TILE, uiSprOneTileImpact},
			{ ImpactType.LINE, uiSprLineImpact},
			{ ImpactType.DIAMOND, uiSprDiamondImpact},
			{ ImpactType.CROSS, uiSprCrossImpact},
			{ ImpactType.X_SHAPE, uiSprXShapeImpact},
			{ ImpactType.THREE_TILES, uiSprThreeTilesImpact},
			{ ImpactType.CONE, uiSprConeImpact},
		};

	}
}
