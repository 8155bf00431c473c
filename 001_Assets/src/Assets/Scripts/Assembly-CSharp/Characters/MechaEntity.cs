/*
 * Models a player mecha, whose stats are the sum of a base row from the master controller's mecha
 * table, its pack's weapon, ability and core modules, its pilot, perk extras and active store
 * contract upgrades. GenerateSpecs builds a MechaEntitySpec; the protected constructor then
 * instantiates the pack and pilot and applies perk effects. Clone, Serialize and Deserialize carry
 * a mecha through copies and save data. Every operation that changes pilot or modules follows the
 * same sequence: clear perk effects, make the change, then apply perk effects again. Health, heat
 * and action point costs are computed on each read, so they always reflect the current equipment
 * and contracts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using States;

namespace Characters
{
    public abstract class MechaEntity : CharacterEntity
    {
        /// <summary>
        /// Set from table column 5 and added to the core and pilot values in HeatEfficency.
        /// </summary>
        protected float baseHeatEfficencyModifier;

        public float BaseHeatModifier
        {
            get { return baseHeatEfficencyModifier; }
        }
        
        /// <summary>
        /// Adds the given amount to baseHeatPowerModifier, and a negative value lowers it; the
        /// value persists through Serialize and Deserialize.
        /// </summary>
        public void AddRemoveMaxDamageModifier(int _ExtraMaxDamageModifier)
        {
            baseHeatPowerModifier = baseHeatPowerModifier + _ExtraMaxDamageModifier;
        }

        protected float baseHeatPowerModifier;

        public float BaseHeatPowerModifier { 
            get { return baseHeatPowerModifier; }
        }

        #region Perk variables.

        public int ExtraMaxHealthFromPerk { get; set; }
        public float ExtraHealthPercentageRepairedAtBattleEndFromPerk { get; set; }
        public override int MaxHealth
        {
            get
            {
               return GetMaxHealth();
            }
        }

        public int ExtraMaxActionPointsFromPerk { get; set; }
        /// <summary>
        /// Has no base value: the total is only the core modifier plus the pilot modifier plus the
        /// perk extra, for example 2 + 1 + 0 = 3.
        /// </summary>
        public override int MaxActionPoints
        {
            get
            {
                return equippedCoreModuleEntity.MaxActionPointsModifier + EquippedPilot.MaxActionPointsModifier + ExtraMaxActionPointsFromPerk;
            }
        }

        /// <summary>
        /// Scales the base plus core health by the pilot's percentage modifier and adds the
        /// "upg_health" contract bonus and the perk extra, then passes the total to
        /// RoundToTheNearestX with 50. The contract is skipped when there is no current run.
        /// </summary>
        private int GetMaxHealth()
        {
            var runManager = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

            
            // Example: base 400, core +100 and pilot 0.1 give (500) * 1.1 = 550; with an
            // "upg_health" effect of 10 the bonus is 550 * 10 / 100 = 55.
            int mechaMaxHealthAfterPerks = (int)((baseMaxHealth + equippedCoreModuleEntity.MaxHealthModifier) * (1 + EquippedPilot.MaxHealthModifier));
            
            int mechaMaxHealthBonus = 0;
            
            if (runManager!=null && runManager.Contracts.IsStoreContractRewardActive("upg_health"))
            {
                int quantitativeEffect = runManager.Contracts.GetPermanentUpgradeQuantitativeEffect("upg_health");

                // The effect is a whole percentage, and the integer division truncates it.
                mechaMaxHealthBonus = mechaMaxHealthAfterPerks * quantitativeEffect / 100;
            }
            
            return (int)BraraVio.Unity.Runtime.Utils.MbsMath.RoundToTheNearestX(mechaMaxHealthAfterPerks+mechaMaxHealthBonus+ExtraMaxHealthFromPerk, 50);
        }

        public override int MovementActionPointsCost
        {
            get
            {
                return GetMovementActionPointsCost();
            }
        }
        /// <summary>
        /// Each tile moved adds this much heat; enemies use 0.
        /// </summary>
        public override int MovementHeatToAddPerTile
        {
            get { return 20; }
        }


        /// <summary>
        /// Adds the base movement cost to the movement modifiers of the weapon, ability, core and
        /// pilot, then subtracts the "upg_movementCostLessAP" percentage.
        /// </summary>
        private int GetMovementActionPointsCost()
        {
            var runManager = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;
            int movementActionPointsCost = baseMovementActionPointsCost + equippedWeaponEntity.MovementActionPointsCostModifier + equippedAbilityEntity.MovementActionPointsCostModifier + equippedCoreModuleEntity.MovementActionPointsCostModifier + EquippedPilot.MovementActionPointsCostModifier;
            
            int movementActionPointsCostBonus = 0;
            if (runManager!=null && runManager.Contracts.IsStoreContractRewardActive("upg_movementCostLessAP"))
            {
                int quantitativeEffect = runManager.Contracts.GetPermanentUpgradeQuantitativeEffect("upg_movementCostLessAP");

                // Example: cost 3 with effect 50 gives 3 * 50 / 100 = 1, so the cost becomes 2;
                // with effect 20 the discount is 60 / 100 = 0 and the cost stays 3.
                movementActionPointsCostBonus = movementActionPointsCost * quantitativeEffect / 100;
            }

            return movementActionPointsCost - movementActionPointsCostBonus;
        }

        public override int MaxHeat
        {
            get
            {            
                // Scales base heat by the pilot's modifier, adds the perk extra, and passes the
                // result to RoundToTheNearestX with 50.
                return (int)BraraVio.Unity.Runtime.Utils.MbsMath.RoundToTheNearestX(baseMaxHeat * (1 + EquippedPilot.MaxHeatModifier) + ExtraMaxHeatFromPerk, 50);
            }
        }

        public int ExtraMaxHeatFromPerk { get; set; }
        public override int HeatLostPerTurn
        {
            get
            {
                // Heat lost per turn, efficiency and power are each the sum of a core modifier, a
                // base value and a pilot value, with no perk term.
                return equippedCoreModuleEntity.HeatLostPerTurnModifier + baseHeatLostPerTurn + EquippedPilot.HeatLostPerTurnModifier;
            }
        }

        public override float HeatEfficency
        {
            get
            {
                return equippedCoreModuleEntity.HeatEfficencyModifier + baseHeatEfficencyModifier + EquippedPilot.HeatEfficency;
            }
        }

        public override float HeatPower
        {
            get
            {
                return equippedCoreModuleEntity.HeatPowerModifier + baseHeatPowerModifier + EquippedPilot.HeatPowerModifier;
            }
        }

        public Modules.PilotEntity EquippedPilot
        {
            get
            {
                return equippedPilot;
            }
        }
        #endregion

        /// <summary>
        /// Returns the floored product of MaxHeat and the upgrade value for the pilot with ID
        /// "pilot_Igret", and half of MaxHeat otherwise; for example, 300 gives 150, or 120 for
        /// that pilot with an upgrade value of 0.4.
        /// </summary>
        public override int HeatToStartHeatedState
        {
            get
            {
                if (equippedPilot.ID == "pilot_Igret")
                {
                    return Mathf.FloorToInt((float)((MaxHeat) * equippedPilot.GetPermanentUpgradeCuantitativeEffect()));
                }
                else
                {
                    return Mathf.FloorToInt((MaxHeat) * .5f);
                }
            }
        }

        /// <summary>
        /// Adds the "upg_damage" contract percentage to the base damage; for example, 40 damage
        /// with effect 25 gives 40 + 10 = 50. The bonus is skipped when there is no run.
        /// </summary>
        public override int CurrentCharacterDamage
        {
            get
            {
                RunManagerEntity runManager = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

                int mechaAttackDamageAfterPerks = base.CurrentCharacterDamage;
                
                int mechaAttackBonus=0;

                if (runManager!=null && runManager.Contracts.IsStoreContractRewardActive("upg_damage"))
                {
                    var quantitativeEffect = runManager.Contracts.GetPermanentUpgradeQuantitativeEffect("upg_damage");
                    mechaAttackBonus = mechaAttackDamageAfterPerks * quantitativeEffect / 100;
                }
                
                return mechaAttackDamageAfterPerks+mechaAttackBonus;
            }
        }

        public override float HeatDamageMultiplier
        {
            get
            {
                return base.HeatDamageMultiplier;
            }                
        }

        /// <summary>
        /// Mechas take the base class heat multiplier directly, without the preview ramp that
        /// EnemyEntity uses.
        /// </summary>
        public override float HeatedStateExtraDamageReceivedMultiplier
        {
            get
            {
                return HeatDamageMultiplier;
            }
        }

        /// <summary>
        /// Multiplies the active module's heat by HeatEfficency and the biome multiplier, rounds
        /// the result, then adds a percentage taken from the "ngp_modifier_double_heat" contract.
        /// This reads the current run directly, so it needs a run to exist.
        /// </summary>
        public int CurrentCharacterAttackHeatToAdd(RepresentationPool.BiomeType currentBiomeType)
        {
            // The default of 1 still adds 1 percent after integer division: 36 adds 0 and stays
            // 36, while 150 becomes 151.
            int frostbiteContractNumber = 1;
            if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_double_heat"))
            {
                frostbiteContractNumber = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.GetPermanentUpgradeQuantitativeEffect("ngp_modifier_double_heat");
            }
            var baseHeat = Mathf.RoundToInt(ActiveModuleEntity.HeatToAddToAttacker * HeatEfficency * GetBiomeHeatMultiplier(currentBiomeType));
            // Example: module heat 30, efficiency 1.2 and biome multiplier 1 give 36; a contract
            // effect of 100 gives 36 + 36 = 72.
            return baseHeat + (baseHeat * frostbiteContractNumber / 100);
        }

        public override int CurrentCharacterAttackActionPointsCost
        {
            get
            {
                return GetCurrentCharacterAttackActionPointsCost();
            }
        }

        /// <summary>
        /// Takes the selected module's action point cost and subtracts the "upg_attackCostLessAP"
        /// percentage, truncated; for example, 4 with effect 25 gives 4 - 1 = 3.
        /// </summary>
        private int GetCurrentCharacterAttackActionPointsCost()
        {
            var runManager = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;

            int attackActionPointsCost = ActiveModuleEntity.ActionPointsCost;
            
            int attackActionPointsCostBonus = 0;
            if (runManager!=null && runManager.Contracts.IsStoreContractRewardActive("upg_attackCostLessAP"))
            {
                int quantitativeEffect = runManager.Contracts.GetPermanentUpgradeQuantitativeEffect("upg_attackCostLessAP");

                attackActionPointsCostBonus = attackActionPointsCost * quantitativeEffect / 100;
            }
            
            return attackActionPointsCost - attackActionPointsCostBonus;
        }

        #region Perk variables

        public float ExtraPercentageDiscountInStoresFromPerk { get; set; }

        #endregion
        public int enemiesKilledThisTurn;
        
        #region Customize Mecha
        
        public string customizedMechaName;
        public Portrait myPortrait;
        
        public RepresentationPool.CurrentMechaColor currentMechaColorSelected;

        #endregion
        
        public Modules.AttackModuleEntity equippedAbilityEntity;
        public Modules.CoreModuleEntity equippedCoreModuleEntity;
        /// <summary>
        /// 0 selects the weapon, and any other value selects the ability (see ActiveModuleEntity).
        /// </summary>
        public int selectedModule = 0;

        /// <summary>
        /// The pilot is replaced only through SetPilot, ReplaceOldModules, the pilot-death methods
        /// and Deserialize, and each of these brackets the change with a perk clear and a perk
        /// apply.
        /// </summary>
        private Modules.PilotEntity equippedPilot;

        private Modules.PackEntity myPackEntity;

        public bool noMovementForPilot = true;
        
        #region New Struct.
        
        /// <summary>
        /// Carries everything the protected constructor and the subclasses' Clone need to build a
        /// mecha: the shared character stats, base heat modifiers, pilot ID, pack template, sounds
        /// and color.
        /// </summary>
        protected struct MechaEntitySpec
        {
            public CharacterEntitySpecs Base;
            
            public float BaseHeatEfficiencyModifier;
            public float BaseHeatPowerModifier;

            public string EquippedPilotId;
            
            public Modules.PackEntity MyPack;

            public string[] SoundMovementString;
            public string[] StopMovementSoundString;

            public RepresentationPool.CurrentMechaColor Color;
        }
        
        #endregion

        #region Getters

        public Modules.AttackModuleEntity EquippedWeapon {
            get
            {
                return equippedWeaponEntity;
            }
        }

        public Modules.AttackModuleEntity EquippedAbility {
            get
            {
                return equippedAbilityEntity;
            }
        }

        /// <summary>
        /// The weapon is returned when selectedModule is 0, and the ability for any other value.
        /// </summary>
        public override Modules.AttackModuleEntity ActiveModuleEntity
        {
            get
            {
                if (selectedModule == 0)
                    return equippedWeaponEntity;
                else
                    return equippedAbilityEntity;
            }
        }

        public Modules.PackEntity MyPackEntity
        {
            get
            {
                return myPackEntity;
            }
        }

        #endregion
        
        /// <summary>
        /// Like the enemy version, but it reads corePilotMechsDictionary: column 0 is health, 1 max
        /// heat, 3 movement cost, 4 heat lost per turn, 5 heat efficiency and 6 heat power. If the
        /// key has no row, those stats stay at zero.
        /// </summary>
        protected static MechaEntitySpec GenerateSpecs(string id, 
                                                       string characterName, 
                                                       string characterDescription, 
                                                       float characterMovementVelocity, 
                                                       bool usesLoopSoundsMovement, 
                                                       string equippedPilotId,
                                                       Modules.PackEntity myPack,
                                                       string[] soundMovementString,
                                                       string[] _stopMovementSoundString,
                                                       RepresentationPool.CurrentMechaColor color)
        {
            var specs = new MechaEntitySpec();
            
            var baseSpecs = new CharacterEntitySpecs();
            baseSpecs.Id = id;
            baseSpecs.CharacterName = characterName;
            baseSpecs.CharacterDescription = characterDescription;
            baseSpecs.CharacterMovementVelocity = characterMovementVelocity;
            baseSpecs.UsesLoopsSounds = usesLoopSoundsMovement;

            string key = id;
            // The tutorial mecha shares the basic mecha's stat row.
            if (key == "mch_tutorial")
            {
                key = "mch_basic";
            }

            if (TemporalSingleton<MasterController>.Instance.corePilotMechsDictionary.TryGetValue(key, out var res))
            {
                // New stats.
                baseSpecs.BaseMaxHealth = (int)res[0];
                baseSpecs.BaseMaxHeat = (int)res[1];
                baseSpecs.BaseMovementActionPointsCost = (int)res[3];
                baseSpecs.BaseHeatLostPerTurn = (int)res[4];

                specs.BaseHeatEfficiencyModifier = res[5];
                specs.BaseHeatPowerModifier = res[6];
            }

            specs.EquippedPilotId = equippedPilotId;
            specs.MyPack = myPack;

            specs.SoundMovementString = soundMovementString;
            specs.StopMovementSoundString = _stopMovementSoundString;

            specs.Color = color;

            specs.Base = baseSpecs;

            return specs;
        }

        /// <summary>
        /// The sound arrays are copied into new lists, and the pack is instantiated anew, so this
        /// mecha's modules are separate objects from the template's. The perk extras are zeroed
        /// before health is set to max; perk effects are then cleared and applied last.
        /// </summary>
        protected MechaEntity(MechaEntitySpec specs) :
            base(specs.Base)
        {
            baseHeatEfficencyModifier = specs.BaseHeatEfficiencyModifier;
            baseHeatPowerModifier = specs.BaseHeatPowerModifier;

            MovementSoundStringID = new List<string>(specs.SoundMovementString);
            StopMovementSoundStringID = new List<string>(specs.StopMovementSoundString);

            // Weapon, ability and core are all taken from this new pack instance, so SetPack and
            // this constructor always leave all three in step with myPackEntity.
            myPackEntity = specs.MyPack.NewInstance();
            equippedWeaponEntity = myPackEntity.weaponPack;
            equippedAbilityEntity = myPackEntity.abilityPack;
            equippedCoreModuleEntity = myPackEntity.corePack;

            equippedPilot = Modules.PilotEntity.NewInstance(specs.EquippedPilotId);
            currentMechaColorSelected = specs.Color;

            #region Perk vars.

            ExtraMaxHealthFromPerk = 0;
            ExtraHealthPercentageRepairedAtBattleEndFromPerk = 0f;
            ExtraMaxHeatFromPerk = 0;
            ExtraMaxActionPointsFromPerk = 0;

            ExtraPercentageDiscountInStoresFromPerk = 0f;

            #endregion

            SetCurrentHealthToMaxHealth();
            new Entities.LevelUpPerks.Visitors.ClearPerksVisitor().ClearPerkEffects(this);
            new Entities.LevelUpPerks.Visitors.ApplyPerksVisitor().ApplyPerkEffects(this);
        }

        protected abstract MechaEntity Clone(MechaEntitySpec spec);

        /// <summary>
        /// Copies this mecha's identity and base stats into a spec and hands it to the subclass's
        /// Clone. When baseMecha is given, its pilot ID and pack are used instead of this mecha's.
        /// The spec holds no current health, custom name or saved module state.
        /// </summary>
        public MechaEntity Clone(MechaEntity baseMecha = null)
        {
            var pilotId = EquippedPilot.ID;
            var pack = MyPackEntity;

            if (baseMecha != null)
            {
                pilotId = baseMecha.EquippedPilot.ID;
                pack = baseMecha.MyPackEntity;
            }
            
            var specs = new MechaEntitySpec
            {
                Base = new CharacterEntitySpecs
                {
                    Id = iD,
                    CharacterName = characterName,
                    CharacterDescription = characterDescription,
                    CharacterMovementVelocity = characterMovementVelocity,
                    UsesLoopsSounds = UsesLoopsSounds,
                    BaseMaxHealth = baseMaxHealth,
                    BaseMaxHeat = baseMaxHeat,
                    BaseMovementActionPointsCost = baseMovementActionPointsCost,
                    BaseHeatLostPerTurn = baseHeatLostPerTurn
                },
                BaseHeatEfficiencyModifier = baseHeatEfficencyModifier,
                BaseHeatPowerModifier = baseHeatPowerModifier,
                EquippedPilotId = pilotId,
                MyPack = pack,
                SoundMovementString = MovementSoundStringID.ToArray(),
                StopMovementSoundString = StopMovementSoundStringID.ToArray(),
                Color = currentMechaColorSelected
            };

            return Clone(specs);
        }
        
        public Backend.SaveGameStruct_Mecha Serialize()
        {
            // Always writes hasSavedHealth as true. The pack is stored by ID, while each module
            // and the pilot are serialized in full, so module state is saved separately from the
            // pack.
            return new Backend.SaveGameStruct_Mecha
            {
                MechaId = iD,
                CustomizedMechaName = customizedMechaName,
                CurrentMechaColor = (uint)currentMechaColorSelected,
                hasSavedHealth = true,
                CurrentHealth = CurrentHealth,
                BaseHeatPowerModifier = baseHeatPowerModifier,
                
                Pilot = equippedPilot.Serialize(),
                PackId = myPackEntity.ID,
                ModuleWeapon = equippedWeaponEntity.Serialize(),
                ModuleAbility = equippedAbilityEntity.Serialize(),
                ModuleCore = equippedCoreModuleEntity.Serialize(),
            };
        }

        /// <summary>
        /// Builds the subclass chosen by MechaId and returns null for an unknown ID. Perk effects
        /// are cleared first, the saved pilot, modules and heat power are put in, and perks are
        /// applied again at the end.
        /// </summary>
        public static MechaEntity Deserialize(Backend.SaveGameStruct_Mecha saveData)
        {
            MechaEntity mechaEntity;

            switch (saveData.MechaId)
            {
                case "mch_basic":
                    mechaEntity = new Characters.Mechas.BasicMechaEntity(saveData);
                    break;
                case "mch_light":
                    mechaEntity = new Characters.Mechas.LightMechaEntity(saveData);
                    break;
                case "mch_advanced":
                    mechaEntity = new Characters.Mechas.AdvancedMechaEntity(saveData);
                    break;
                case "mch_tutorial":
                    mechaEntity = new Characters.Mechas.TutorialBasicMechaEntity(saveData);
                    break;
                default:
                    return null;
            }

            new Entities.LevelUpPerks.Visitors.ClearPerksVisitor().ClearPerkEffects(mechaEntity);

            // A null or empty saved name leaves whatever name the constructor set.
            if (saveData.CustomizedMechaName != "" && saveData.CustomizedMechaName != null)
            {
                mechaEntity.customizedMechaName = saveData.CustomizedMechaName;
            }

            if (saveData.hasSavedHealth)
            {
                mechaEntity.CurrentHealth = saveData.CurrentHealth;
            }
            else
            {
                // Used only when the flag is false. MaxHealth here reflects the pilot and modules
                // installed by the constructor, because the saved ones replace them afterwards.
                mechaEntity.CurrentHealth = mechaEntity.MaxHealth;
            }

            mechaEntity.baseHeatPowerModifier = saveData.BaseHeatPowerModifier;

            mechaEntity.equippedPilot = Modules.PilotEntity.Deserialize(saveData.Pilot);

            mechaEntity.equippedWeaponEntity = Modules.AttackModuleEntity.Deserialize(saveData.ModuleWeapon);
            mechaEntity.equippedAbilityEntity = Modules.AttackModuleEntity.Deserialize(saveData.ModuleAbility);
            mechaEntity.equippedCoreModuleEntity = Modules.CoreModuleEntity.Deserialize(saveData.ModuleCore);

            new Entities.LevelUpPerks.Visitors.ApplyPerksVisitor().ApplyPerkEffects(mechaEntity);
            
            return mechaEntity;
        }

        /// <summary>
        /// Gives the mecha a fresh copy of the pack's three modules and resets health to the new
        /// maximum. Unlike the pilot and module setters, it does not clear or reapply perk effects.
        /// </summary>
        public void SetPack(Modules.PackEntity _packToSet)
        {
            myPackEntity = _packToSet.NewInstance();
            equippedWeaponEntity = myPackEntity.weaponPack;
            equippedAbilityEntity = myPackEntity.abilityPack;
            equippedCoreModuleEntity = myPackEntity.corePack;

            SetCurrentHealthToMaxHealth();
        }

        /// <summary>
        /// Swaps all three modules and the pilot in one step, with perk effects cleared before and
        /// applied after, the same sequence used by SetPilot and the pilot-death methods.
        /// </summary>
        public void ReplaceOldModules(
                                    Modules.AttackModuleEntity _weaponEntity,
                                    Modules.AttackModuleEntity _specialAbility,
                                    Modules.CoreModuleEntity _coreEntity,
                                    Modules.PilotEntity _pilotEntity)
                                    {
                                        new Entities.LevelUpPerks.Visitors.ClearPerksVisitor().ClearPerkEffects(this);

                                        this.equippedWeaponEntity = _weaponEntity;
                                        this.equippedAbilityEntity = _specialAbility;
                                        this.equippedCoreModuleEntity = _coreEntity;
                                        this.equippedPilot = _pilotEntity;

                                        new Entities.LevelUpPerks.Visitors.ApplyPerksVisitor().ApplyPerkEffects(this);
                                    }
        
        public void SetPilot(string pilotId)
        {
            SetPilot(Modules.PilotEntity.NewInstance(pilotId));
        }

        /// <summary>
        /// Keeps the health fraction across the pilot change: 300 of 600 gives 0.5, so a new
        /// MaxHealth of 700 gives 350, which is then passed to RoundToTheNearestX with 10. When no
        /// pilot was set before, the fraction is 1 and the mecha starts at full health.
        /// </summary>
        public void SetPilot(Modules.PilotEntity pilot)
        {
            var healthPercentage = 1f;
            if (equippedPilot != null) 
            {
                // The fraction is read before the perk effects are cleared, so it uses the maximum
                // that was in effect with those perks.
                healthPercentage = (CurrentHealth / (float)MaxHealth);
                new Entities.LevelUpPerks.Visitors.ClearPerksVisitor().ClearPerkEffects(this);
            }

            equippedPilot = pilot;
            // MaxHealth here includes the new pilot but not yet the perk effects, which are
            // reapplied on the next line.
            CurrentHealth = (int)BraraVio.Unity.Runtime.Utils.MbsMath.RoundToTheNearestX(MaxHealth * healthPercentage, 10);
            new Entities.LevelUpPerks.Visitors.ApplyPerksVisitor().ApplyPerkEffects(this);
        }

        /// <summary>
        /// Replaces the pilot with a new "pilot_Generic" after resetting the old pilot's perk list,
        /// and counts one pilot killed in the run statistics.
        /// </summary>
        public void KillPilotInNodeMap()
        {
            new Entities.LevelUpPerks.Visitors.ClearPerksVisitor().ClearPerkEffects(this);
            equippedPilot.ResetPerkList();
            equippedPilot = Modules.PilotEntity.NewInstance("pilot_Generic");
            
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOnePilotKilled();

            new Entities.LevelUpPerks.Visitors.ApplyPerksVisitor().ApplyPerkEffects(this);
        }

        /// <summary>
        /// Only marks the combat flag and counts the death; the pilot stays equipped.
        /// </summary>
        public void KillPilotInLevel()
        {
            currentCharacterInfo.hasPilotDiedInCombat = true;
            TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.playerRunStatistics.AddOnePilotKilled();
        }

        /// <summary>
        /// Like KillPilotInNodeMap, but it does not add to the run statistics.
        /// </summary>
        public void SetDefaultPilotAtMechaDeath()
        {
            new Entities.LevelUpPerks.Visitors.ClearPerksVisitor().ClearPerkEffects(this);
            equippedPilot.ResetPerkList();
            equippedPilot = Modules.PilotEntity.NewInstance("pilot_Generic");
            new Entities.LevelUpPerks.Visitors.ApplyPerksVisitor().ApplyPerkEffects(this);
        }
    }
}
