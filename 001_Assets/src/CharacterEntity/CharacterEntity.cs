/*
 * Holds a combat character's base stats and derives from them the action point, heat and damage
 * figures the game uses, with subclasses supplying the abstract getters. Per-combat values such as
 * action points, heat, heat preview, position and effects live in a CharacterInfo object that
 * ResetCharacterInfo replaces, while health is stored on the entity itself. Health and heat each
 * have a preview twin that shows the outcome of a planned action, and setting the real value
 * resets the preview to match. currentCharacterInfo must exist before heat preview or action point
 * methods run; only the CurrentActionPoints and CurrentHeat getters fall back to 0 when it does
 * not.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BraraVio.Unity.Runtime.Utils;
using Characters.Mechas;
using Characters.Enemies;

namespace Characters
{
	public abstract class CharacterEntity
	{
		//PROPERTIES
		public string iD;
		public string characterName;
		public string characterDescription;
		public float characterMovementVelocity;
		public bool UsesLoopsSounds;
		protected int baseMaxHealth;
		protected int baseMovementActionPointsCost;
		protected int baseMaxHeat;
		protected int baseHeatLostPerTurn;
		/// <summary>
		/// Fraction taken off overheat self-damage in OverheatedDamagePerAttack, so 0.25 means a
		/// quarter less. The copy constructor sets it back to 0 rather than copying it.
		/// </summary>
		public float ExtraOverheatDamagePerAttackReductionFromPerk;
		//-------
		//VARIABLES
		private int currentHealth;
		/// <summary>
		/// Kept within 0..MaxHealth by its setter and overwritten whenever CurrentHealth is set.
		/// </summary>
		private int currentHealthPreview;
		[NonSerialized] public List<string> MovementSoundStringID;
		[NonSerialized] public List<string> StopMovementSoundStringID;
		[NonSerialized] public CharacterInfo currentCharacterInfo;
		[NonSerialized] public CompoState currentCharacterState;
		[NonSerialized] public Modules.AttackModuleEntity equippedWeaponEntity;
		
		public bool HasAvernusPerk = false;
		public bool HasFimbulwinterPerk = false;
		public bool HasHackerPerk = false;
		public bool HasResearcherPerk = false;
		//-------

		// GETTERS
		public abstract int MaxHealth { get; }
		public abstract int MaxActionPoints { get; }
		public abstract int MovementActionPointsCost { get; }
		public abstract int MovementHeatToAddPerTile { get; }
		public abstract int MaxHeat { get; }
		public abstract int HeatLostPerTurn { get; }
		public abstract float HeatEfficency { get; }
		public abstract float HeatPower { get; }
		public abstract float HeatedStateExtraDamageReceivedMultiplier { get; }
		public abstract int CurrentCharacterAttackActionPointsCost { get; }
		public int BaseMaxHealth { get { return baseMaxHealth; } }
		public int BaseMovementActionPointsCost { get { return baseMovementActionPointsCost; } }
		public int BaseMaxHeat { get { return baseMaxHeat; } }
		public int BaseHeatLostPerTurn { get { return baseHeatLostPerTurn; } }
		/// <summary>
		/// Both methods change only the base value, and a negative argument lowers it. Current
		/// health is not re-clamped here.
		/// </summary>
		public void AddRemoveMaxHealth(int _ExtraMaxHealth) { baseMaxHealth += _ExtraMaxHealth; }
		public void AddRemoveMaxHeat(int _ExtraMaxHeat) { baseMaxHeat += _ExtraMaxHeat; }

		//SPECIAL VALUES GETTERS
		public int MaxMovementsInTurn { get { return MaxActionPoints / MovementActionPointsCost; } }

		/// <summary>
		/// Scales damage by planned (preview) heat from the heated threshold up to MaxHeat. For
		/// example, with MaxHeat 10 the threshold is 5; with HeatPower 1.5 and preview heat 8, the
		/// result is 1 + 3/5 * 0.5 = 1.3. At preview heat 10 it is 1.5 + 0.30 = 1.8, and below 5 it
		/// stays 1.
		/// </summary>
		public virtual float HeatDamageMultiplier
		{
			get 
			{
				float heatMultiplier = 1;
				if (IsHeatedInPreview || IsOverheatedInPreview)
				{
					float normalizedCurrentHeatPreview = CurrentHeatPreview - HeatToStartHeatedState;
					float normalizedMaxHeat = MaxHeat - HeatToStartHeatedState;
					float heatPowerLessOne = HeatPower - 1;
					heatMultiplier = 1 + (normalizedCurrentHeatPreview / normalizedMaxHeat) * heatPowerLessOne;
				}
				if (IsOverheatedInPreview)
				{
					heatMultiplier += 0.30f;
				}
				return heatMultiplier;
			}
		}
		
		/// <summary>
		/// One tenth of current health, scaled by (1 - perk reduction), is rounded by
		/// RoundToTheNearestX to a step of 5 and then cast to int. For example, health 80 with
		/// reduction 0.25 gives 6 before rounding.
		/// </summary>
		public int OverheatedDamagePerAttack { get { return (int)MbsMath.RoundToTheNearestX((float)CurrentHealth / 10 * (1 - ExtraOverheatDamagePerAttackReductionFromPerk), 5); } }
		/// <summary>
		/// Half of MaxHeat, rounded down, so MaxHeat 9 gives 4.
		/// </summary>
		public virtual int HeatToStartHeatedState { get { return Mathf.FloorToInt(MaxHeat * 0.50f); } }
		/// <summary>
		/// Integer half of preview heat, so 7 gives 3.
		/// </summary>
		public int HeatLostWithCoolingAction { get { return CurrentHeatPreview / 2; } }
		public int CoolingActionPointsCost { get { return MaxActionPoints / 3; } }
		/// <summary>
		/// The "&gt; 0" test stops a threshold of 0 (MaxHeat 0 or 1) from marking a cold character
		/// as heated.
		/// </summary>
		public bool IsHeated { get { return CurrentHeat >= HeatToStartHeatedState && CurrentHeat > 0; } }
		public bool IsHeatedInPreview { get { return CurrentHeatPreview >= HeatToStartHeatedState && CurrentHeatPreview > 0; } }
		/// <summary>
		/// Counts only when heat equals MaxHeat exactly.
		/// </summary>
		public bool IsOverheated { get { return CurrentHeat == MaxHeat; } }
		public bool IsOverheatedInPreview { get { return CurrentHeatPreview == MaxHeat; } }
		public bool HasEnoughActionPointsToAttackWithCurrentWeapon 
		{
			get 
			{
				// For this one module ID, a planned overheat also forbids attacking.
				if (ActiveModuleEntity.ID == "mod_EmergencyDron")
				{
					return CurrentActionPoints >= CurrentCharacterAttackActionPointsCost && !IsOverheatedInPreview;
				}
				return CurrentActionPoints >= CurrentCharacterAttackActionPointsCost;
			}
		}
		private bool HasEnoughtActionPointsToUseCoolingAction { get { return CurrentActionPoints >= CoolingActionPointsCost; } }
		public bool CanUseCoolingAction { get { return HasEnoughtActionPointsToUseCoolingAction && CurrentHeatPreview > 0; } }
		public int RemainingMovementsInTurn 
		{
			get 
			{
				// Any effect stored under key 0 stops all movement. Otherwise the count uses
				// integer division, so 7 points at cost 2 give 3 moves.
				if (currentCharacterInfo.effectsOnCharacter.ContainsKey(0))
				{
					return 0;
				} else
				{
				return CurrentActionPoints / MovementActionPointsCost;
				}
			} 
		}
		public virtual int CurrentCharacterDamage
		{
			get 
			{
				// Module damage 20 with a 1.3 multiplier gives floor(26.0) = 26.
				int characterDamage = Mathf.FloorToInt(ActiveModuleEntity.Damage * HeatDamageMultiplier);
				return characterDamage;
			}
		}

		//Gets y sets las diferenciamos que characeterInfo y characterEntity no se inicializan a la vez.
		public int CurrentActionPoints
		{
			get 
			{
				// If currentCharacterInfo is null, the thrown exception is caught and 0 is
				// returned.
				try
				{
					return currentCharacterInfo.currentActionPoints;
				}
				catch
				{
					return 0;
				}
			}
		}
		//Gets y sets las diferenciamos que characeterInfo y characterEntity no se inicializan a la vez.
		public int CurrentHealth 
		{ 
			get
			{
				return currentHealth;
			} 
			// Only the upper bound is enforced, so negative health stays stored, which
			// ResetHealthAtCharacterDeath checks with <= 0. The preview clamps to 0, so -5 gives
			// preview 0.
			set
			{
				currentHealth = value;
				if (currentHealth > MaxHealth)
				{
					currentHealth = MaxHealth;
				}
				CurrentHealthPreview = currentHealth;
			}
		}
		public int CurrentHealthPreview 
		{ 
			get
			{
				return currentHealthPreview;
			} 
			set
			{
				value = Mathf.Clamp(value,0,MaxHealth);
				currentHealthPreview = value;
			}
		}
		public int CurrentHeat 
		{ 
			get
			{
				try
				{
					return currentCharacterInfo.currentHeat;
				}
				catch
				{
					return 0;
				}
			} 
			// Unlike the getter there is no catch, and the value is not clamped. The preview is
			// reset to the new heat.
			set
			{
				currentCharacterInfo.currentHeat = value;
				CurrentHeatPreview = currentCharacterInfo.currentHeat;
			}
		}
		public int CurrentHeatPreview 
		{ 
			get
			{
				// There is no fallback here, so every *InPreview check and HeatDamageMultiplier
				// need currentCharacterInfo.
				return currentCharacterInfo.currentHeatPreview;
			} 
			set
			{
				currentCharacterInfo.currentHeatPreview = value;
			}
		}	

		
		//METODOS
		public int GetHealthToRestoreWhenDeath()
		{
			// Returns an absolute health value, not an increment. The base percentage comes from
			// the act settings table keyed by currentRunAct+1, and an active contract upgrade adds
			// to it; then MaxHealth*pct/100 is computed in integers. For example, 150 at 30% gives
			// 45.
			RunManagerEntity currRunManager = TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity;
			
			//calculamos la vida a restaurar por defecto
			int numberPercentageRestored = (int)ExcelCSVParser.RetrieveValueFromStatDictionary
			(TemporalSingleton<MasterController>.Instance.mapSettingsActsDictionary, "lifePercentageRestoredAfterCombat", 
				TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.currentRunAct+1);
			

			//aplicamos las mejoras de contrato
			if(currRunManager.Contracts.IsStoreContractRewardActive("upg_combatEndRepair"))
			{
				numberPercentageRestored += currRunManager.Contracts.GetPermanentUpgradeQuantitativeEffect("upg_combatEndRepair");
			}

			//calculamos el número a restaurar
			int extraLife = (MaxHealth  * numberPercentageRestored) / 100;

			// On the act's last node the percentage result is discarded in favour of full or half
			// health.
			if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.IsLastNodeInAct)
			{
				//Si acabamos de completar la segunda mitad (nodos elite o boss), restaura 100% de vida.
				if (TemporalSingleton<MasterController>.Instance.MyMasterControllerEntity.currentRunManagerEntity.Contracts.IsStoreContractRewardActive("ngp_modifier_less_end_combat_repair"))
				{ 
					// Integer division, so 151 gives 75.
					extraLife = MaxHealth / 2;
				}
				else
				{
					extraLife = MaxHealth;
				}
				
			}
			return extraLife;
		}
		public void ResetHealthAtCharacterDeath()
		{
			// Health is replaced by the restore amount, not increased by it.
			if (CurrentHealth <= 0)
			{
				CurrentHealth = GetHealthToRestoreWhenDeath();
			}
			
		}
		public void SetCurrentHealthToMaxHealth()
		{
			CurrentHealth = MaxHealth;
		}
		public void MovementRemoveActionPoints(int pathLenght)
		{
			// No lower bound, so a 3-tile path at cost 2 removes 6 and can push points negative.
			// HasEndedTheTurn treats <= 0 as finished.
			currentCharacterInfo.currentActionPoints -= pathLenght * MovementActionPointsCost;
		}
		public void AttackRemoveActionPoints()
		{
			currentCharacterInfo.currentActionPoints -= CurrentCharacterAttackActionPointsCost;
		}
		public void CoolingActionRemoveActionPoints()
		{
			currentCharacterInfo.currentActionPoints -= CoolingActionPointsCost;
		}
		public void AddActionPoints(int actionPointsToAdd)
		{
			currentCharacterInfo.currentActionPoints += actionPointsToAdd;
		}
		public void ResetActionPoints()
		{
			currentCharacterInfo.currentActionPoints = MaxActionPoints;
		}
		public void SetActionPointsToZero()
		{
			currentCharacterInfo.currentActionPoints = 0;
		}
		public static float GetBiomeHeatMultiplier(RepresentationPool.BiomeType biomeType)
		{
			// Any biome not listed uses 1.
			switch (biomeType)
			{
				case RepresentationPool.BiomeType.Snow:
				return 0.5f;
				case RepresentationPool.BiomeType.Desert:
				return 1.5f;
				case RepresentationPool.BiomeType.Lava:
				return 1.2f;
				default:
				return 1f;
			}	
		}
		public static float GetBiomeDAMAGEMultiplier(RepresentationPool.BiomeType biomeType)
		{
			switch (biomeType)
			{
				case RepresentationPool.BiomeType.Acid:
				return 1.20f;
				default:
				return 1f;
			}	
		}
		/// <summary>
		/// Damage and the attack point check both read this, so an override changes which module
		/// they use.
		/// </summary>
		public virtual Modules.AttackModuleEntity ActiveModuleEntity 
		{ 
			get 
			{ 
				return equippedWeaponEntity; 
			} 
		} 
		//CONSTRUCTORS
		protected CharacterEntity(CharacterEntity newCharacter)
		{
			// Copies base stats, sound flag, weapon reference and health, with preview health
			// taken from the source's current health. currentCharacterInfo, perk flags and sound
			// lists are not copied.
			iD = newCharacter.iD;
			characterName = newCharacter.characterName;
			characterDescription = newCharacter.characterDescription;
			characterMovementVelocity = newCharacter.characterMovementVelocity;
			baseMaxHealth = newCharacter.baseMaxHealth;
			baseMovementActionPointsCost = newCharacter.baseMovementActionPointsCost;
			baseMaxHeat = newCharacter.baseMaxHeat;
			baseHeatLostPerTurn = newCharacter.baseHeatLostPerTurn;

			equippedWeaponEntity = newCharacter.equippedWeaponEntity;
			currentHealth = newCharacter.currentHealth;
			currentHealthPreview = newCharacter.currentHealth;

			UsesLoopsSounds = newCharacter.UsesLoopsSounds;

			ExtraOverheatDamagePerAttackReductionFromPerk = 0f;
		}
		public CharacterEntity(CharacterEntitySpecs spec)
		{
			// Current health stays at 0 and currentCharacterInfo stays null until they are set
			// afterwards.
			iD = spec.Id;
			characterName = spec.CharacterName;
			characterDescription = spec.CharacterDescription;
			characterMovementVelocity = spec.CharacterMovementVelocity;
			baseMaxHealth = spec.BaseMaxHealth;
			baseMovementActionPointsCost = spec.BaseMovementActionPointsCost;
			baseMaxHeat = spec.BaseMaxHeat;
			baseHeatLostPerTurn = spec.BaseHeatLostPerTurn;
			UsesLoopsSounds = spec.UsesLoopsSounds;
		}
		public void ResetCharacterInfo()
		{
			// Discards all per-combat state: points become MaxActionPoints, heat and preview heat
			// 0, and path, effects and position are emptied.
			currentCharacterInfo = new CharacterInfo(this);
		}

	}
	/// <summary>
	/// Mutable per-combat state of one character, shared through CharacterEntity's current*
	/// properties.
	/// </summary>
	public class CharacterInfo
	{
		//VARIABLES
		public int xPosition;
		public int zPosition;
		public List<TileBehaviour> movementPathTiles = new List<TileBehaviour>();
		/// <summary>
		/// Effects keyed by integer ID; RemainingMovementsInTurn checks key 0.
		/// </summary>
		public Dictionary<int, CharacterEffectState> effectsOnCharacter = new Dictionary<int, CharacterEffectState>();
		public int resetedTurnTimes;
		public bool hasToUseNoActionMaterial;
		public bool hasPilotDiedInCombat;
		public int currentActionPoints;
		public int currentHeat;
		public int currentHeatPreview;
		public TileBehaviour currentTileDestination;
		public TileBehaviour currentTile;
		public List<CommandAttack> standbyAttackCommand = new List<CommandAttack>();
		public GameObject instantiatedMovementPhantom;
		public bool isInvincible;
		public bool isInHologramMode;
		//-------
		
		//PROPRIEDADES
		public bool HasEndedTheTurn { get { return currentActionPoints <= 0;}}
		//-------

		// CONSTRUCTORS
		public CharacterInfo(CharacterEntity _characterEntity)
		{
			// Calls the entity's abstract MaxActionPoints, so the subclass must be able to answer
			// it during construction.
			currentActionPoints = _characterEntity.MaxActionPoints;
			currentHeat = 0;
		}
		//-------
		
		public void SetCharacterCurrentPosition(Vector2Int newPosition)
		{
			// Grid y is stored as world z.
			xPosition = newPosition.x;
			zPosition = newPosition.y;
		}
		public Vector2Int GetCharacterPosition()
		{
			return new Vector2Int(xPosition,zPosition);
		}
		public Vector3 GetCharacterPositionInVector3()
		{
			return new Vector3(xPosition, 0, zPosition);
		}
	}
}
