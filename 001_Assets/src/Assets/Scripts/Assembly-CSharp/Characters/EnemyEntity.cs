/*
 * Holds the state shared by every enemy and the factory that builds them by ID. A concrete enemy's
 * constructor calls GenerateSpecs, which fills an EnemySpecs from the master controller's table
 * row for that ID, and then passes it with its weapon, AI logic, overheat effect and sounds to the
 * protected constructor. Unlike mechas, enemies take their heat and action point stats straight
 * from that row with no equipment modifiers. The static constructor fills the ID-to-constructor
 * table once, and NewInstance uses it to create fresh enemies. The AI reads and writes the public
 * turn fields (alert state, movement flags, path, objective) while it plays the enemy's turn.
 */
using System.Collections.Generic;
using Characters.Enemies;

namespace Characters
{
    public class EnemyEntity : CharacterEntity
    {
        public string overheatedDescription;

        /// <summary>
        /// Taken from table index 1 through EnemySpecs; MaxActionPoints returns it unchanged.
        /// </summary>
        protected int baseMaxActionPoints;

        public bool shouldStartWithoutActing = false;
        
        public override int MaxHealth
        {
            get { return baseMaxHealth; }
        }

        public override int MaxActionPoints
        {
            get
            {
                return baseMaxActionPoints;
            }
        }

        public override int MovementActionPointsCost
        {
            get
            {
                return baseMovementActionPointsCost;
            }
        }

        /// <summary>
        /// Enemies gain no heat from moving; MechaEntity adds 20 per tile instead.
        /// </summary>
        public override int MovementHeatToAddPerTile
        {
            get { return 0; }
        }

        public override int MaxHeat
        {
            get
            {
                return baseMaxHeat;
            }
        }

        public override int HeatLostPerTurn
        {
            get
            {
                // While overheated, the loss equals the whole MaxHeat, so one turn is enough to
                // clear the full heat range; otherwise it uses the table value (index 4).
                if (IsOverheated)
                    return MaxHeat;
                else
                    return baseHeatLostPerTurn;
            }
        }

        /// <summary>
        /// Heat efficiency, power and damage multiplier are fixed values for every enemy rather
        /// than being derived from equipment.
        /// </summary>
        public override float HeatEfficency
        {
            get
            {
                return 0f;
            }
        }

        public override float HeatPower
        {
            get
            {
                return 2;
            }
        }

        public override float HeatDamageMultiplier
        {
            get { return 1; }
        }

        /// <summary>
        /// Sets the multiplier's upper end on the heated ramp computed below, and nothing else
        /// reads it.
        /// </summary>
        private float HeatUnpower
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// The result is 1 when the enemy is cool, 2 when it is overheated (actually or in
        /// preview), and for a previewed heated state it rises linearly from 1 at
        /// HeatToStartHeatedState to HeatUnpower at MaxHeat.
        /// </summary>
        public override float HeatedStateExtraDamageReceivedMultiplier
        {
            get
            {
                float result = 1;

                if (IsOverheated || IsOverheatedInPreview)
                {
                    result = 2;
                }
                else if (IsHeatedInPreview)
                {
                    float currentHeatPreview = CurrentHeatPreview;
                    float overheatingStart = HeatToStartHeatedState;
                    float maxOverheat = MaxHeat;

                    float heatPowerModifier = HeatUnpower - 1;
                    // Example: heated state starting at 50, MaxHeat 100 and preview heat 75 give 1
                    // + (25 / 50) * 1 = 1.5.
                    result = 1 + ((currentHeatPreview - overheatingStart) / (maxOverheat - overheatingStart)) * heatPowerModifier;
                }
                
                return result;
            }
        }
                    
        /// <summary>
        /// Comes from table index 5 through the constructor.
        /// </summary>
        public int alertRange;

        public bool haveIBeenAlerted = false;

        public bool canMoveThroughObstacleTiles = false;

        private IOverheatEffect currentOverheatEffect;

        /// <summary>
        /// Delegates to the effect object that the concrete enemy passed to the constructor, such
        /// as ScorpionOverheatEffects or TankOverheatEffects.
        /// </summary>
        public List<Command> GetOverheatedEffectCommands(EnemyBehaviour _overheatedEnemy)
        {
            return currentOverheatEffect.GetOverheatedEffectsCommands(_overheatedEnemy);
        }

        public CompoState currentEnemyAIState;
        public EnemyAbstractLogicAi myLogicAi;

        public bool haveIMovedThisTurn = false;
        public bool hasEndedTheTurn = false;
        public bool canAttackMultipleTimes = false;

        /// <summary>
        /// Comes from table index 9.
        /// </summary>
        public int orderInTurn;
        public List<TileBehaviour> pathToCurrentObjective;
        public IDamageable objectiveChosen;

        /// <summary>
        /// Holds three entries built by GenerateSpecs, for 2, 1 and 0 attacks, each paired with the
        /// tiles of movement allowed. It is null when the ID has no table row.
        /// </summary>
        public List<EnemyMovementAttackRanges> enemyMovementAttackRangesList;

        /// <summary>
        /// Builds the shared character specs from the passed identity values, then fills health,
        /// heat, costs, ranges and turn order from the row of enemiesWeaponsSADictionary keyed by
        /// id. Column map: 0 max health, 1 max action points, 2 movement cost, 3 max heat, 4 heat
        /// lost per turn, 5 alert range, 6 to 8 movement tiles, 9 order in turn.
        /// </summary>
        protected static EnemySpecs GenerateSpecs(string id, 
                                                string characterName, 
                                                string characterDescription, 
                                                float characterMovementVelocity, 
                                                bool usesLoopSoundsMovement)
        {
            var specs = new EnemySpecs();

            var baseSpecs = new CharacterEntitySpecs();
            baseSpecs.Id = id;
            baseSpecs.CharacterName = characterName;
            baseSpecs.CharacterDescription = characterDescription;
            baseSpecs.CharacterMovementVelocity = characterMovementVelocity;
            baseSpecs.UsesLoopsSounds = usesLoopSoundsMovement;

            // If the id has no row, every stat keeps its default value: zero for the numbers and
            // null for MovementAttackRanges.
            if (TemporalSingleton<MasterController>.Instance.enemiesWeaponsSADictionary.TryGetValue(id, out var res))
            {
                // New stats.
                baseSpecs.BaseMaxHealth = (int)res[0];
                baseSpecs.BaseMaxHeat = (int)res[3];
                baseSpecs.BaseMovementActionPointsCost = (int)res[2];
                baseSpecs.BaseHeatLostPerTurn = (int)res[4];
                specs.BaseMaxActionPoints = (int)res[1];
                List<EnemyEntity.EnemyMovementAttackRanges> movementAttackRanges = new List<EnemyEntity.EnemyMovementAttackRanges>();
                // The entries run from most attacks to none, with columns 6, 7 and 8 giving the
                // movement for 2, 1 and 0 attacks.
                movementAttackRanges.Add(new EnemyMovementAttackRanges(2,(int)res[6])); // 2 attacks movement
                movementAttackRanges.Add(new EnemyMovementAttackRanges(1,(int)res[7])); // 1 attack movement
                movementAttackRanges.Add(new EnemyMovementAttackRanges(0,(int)res[8])); // 0 attack movement
                specs.MovementAttackRanges = movementAttackRanges;
                specs.AlertRange = (int)res[5];
                specs.OrderInTurn = (int)res[9];
            }
            
            specs.Base = baseSpecs;

            return specs;
        }

        /// <summary>
        /// Copies the table-derived values out of the spec and stores the collaborators chosen by
        /// the concrete enemy. SetCurrentHealthToMaxHealth runs last so that the enemy starts at
        /// full health under the stats that were just set.
        /// </summary>
        protected EnemyEntity(EnemySpecs spec, 
                                string _overheatedDescription, 
                                Modules.AttackModuleEntity _equippedWeaponEntity,
                                bool _canIMoveThroughTiles,
                                EnemyAbstractLogicAi _myEnemyLogic,
                                bool _canAttackMultipleTimes,
                                IOverheatEffect _currentOverheatEffect,
                                string[] _soundsMovement,
                                string[] _StopMovementSounds) 
            : base(spec.Base)
        {
            baseMaxActionPoints = spec.BaseMaxActionPoints;

            enemyMovementAttackRangesList = spec.MovementAttackRanges;
            alertRange = spec.AlertRange;
            orderInTurn = spec.OrderInTurn;

            // Builds new lists from the arrays, so that changes to an instance's lists leave the
            // static arrays shared by every instance of a kind untouched.
            MovementSoundStringID = new List<string>(_soundsMovement);
            StopMovementSoundStringID = new List<string>(_StopMovementSounds);

            myLogicAi = _myEnemyLogic;
            overheatedDescription = _overheatedDescription;
            equippedWeaponEntity = _equippedWeaponEntity;
            
            canAttackMultipleTimes = _canAttackMultipleTimes;

            currentOverheatEffect = _currentOverheatEffect;
            canMoveThroughObstacleTiles = _canIMoveThroughTiles;

            SetCurrentHealthToMaxHealth();
        }

        protected struct EnemySpecs
        {
            public CharacterEntitySpecs Base;
            public int BaseMaxActionPoints;
            public int AlertRange;

            public List<EnemyMovementAttackRanges> MovementAttackRanges;

            public int OrderInTurn;
        }

        /// <summary>
        /// Matches the parameterless static New methods stored in the factory table.
        /// </summary>
        private delegate EnemyEntity ConstructorMethod();

        #region Preview

        /// <summary>
        /// Enemies pay the active module's raw action point cost, whereas MechaEntity subtracts a
        /// store contract discount.
        /// </summary>
        public override int CurrentCharacterAttackActionPointsCost
        {
            get
            {
                return ActiveModuleEntity.ActionPointsCost;
            }
        }

        #endregion

        #region New struct.

            /// <summary>
            /// Pairs a number of attacks with the tiles the enemy may move when it makes that many
            /// attacks in a turn.
            /// </summary>
            public class EnemyMovementAttackRanges
            {
                public int numberOfAttacks;
                public int numberOfTilesMovement;

                public EnemyMovementAttackRanges(int _numberOfAttacks, int _numberOfTilesMovement)
                {
                    numberOfAttacks = _numberOfAttacks;
                    numberOfTilesMovement = _numberOfTilesMovement;
                }
            }

        #endregion
        #region Factory

        /// <summary>
        /// Each call creates a new enemy. An ID that is not in the table makes the Dictionary
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public static EnemyEntity NewInstance(string enemyId)
        {
            return _factory[enemyId]();
        }
        
        private static readonly Dictionary<string, ConstructorMethod> _factory;

        /// <summary>
        /// Runs once before EnemyEntity is first used. Dictionary.Add throws on a repeated key, so
        /// every ID listed here must be distinct.
        /// </summary>
        static EnemyEntity()
        {
            // Tutorial Tank
            var enemyIdList = new Dictionary<string, ConstructorMethod> {
                {"rbt_TankTutorial", TankBaseEnemyTutorial.New}
            };
            // Scorpions
            enemyIdList.Add("rbt_ScorpionBase", ScorpionBaseEnemyEntity.New);
            enemyIdList.Add("rbt_ScorpionAttract", ScorpionAttractEnemyEntity.New);
            enemyIdList.Add("rbt_ScorpionWide", ScorpionWideEnemyEntity.New);
            // tanks
            enemyIdList.Add("rbt_TankShotBase", TankBaseEnemyEntity.New);
            enemyIdList.Add("rbt_TankShotArea", TankAreaEnemyEntity.New);
            enemyIdList.Add("rbt_TankShotPush", TankPushEnemyEntity.New);
            // charges
            enemyIdList.Add("rbt_ChargeLaser", ChargerLaserEnemyEntity.New);
            enemyIdList.Add("rbt_ChargeArea", ChargeAreaEnemyEntity.New);
            enemyIdList.Add("rbt_ChargeFlameThrower", ChargeFlameThrowerEnemyEntity.New);
             // jets
            enemyIdList.Add("rbt_JetDash", JetDashEnemyEntity.New);
            enemyIdList.Add("rbt_JetBomber", JetBomberEnemyEntity.New);
            enemyIdList.Add("rbt_JetKamikaze", JetKamikazeEnemyEntity.New);
            //spiders
            enemyIdList.Add("rbt_SpiderHeal", SpiderHealEntity.New);
            enemyIdList.Add("rbt_SpiderHeatCold", SpiderHeatOrColdEntity.New);
            enemyIdList.Add("rbt_SpiderRoot", SpiderRootEntity.New);
            //Dummy turret
            enemyIdList.Add("rbt_PlayerTurret", PlayerTurretEntity.New);
            //Turrets
            enemyIdList.Add("rbt_EnemyBasicTurret", EnemyBasicTurretEntity.New);
            enemyIdList.Add("rbt_EnemyFlamethrowerTurret", EnemyFlamethrowerTurretEntity.New);
            enemyIdList.Add("rbt_EnemyMorterTurret", EnemyMorterTurretEntity.New);
            //Boss 
            enemyIdList.Add("rbt_Boss1", Boss1Entity.New);
            enemyIdList.Add("rbt_Boss2Cold", Boss2ColdEntity.New);
            enemyIdList.Add("rbt_Boss2Hot", Boss2HotEntity.New);
            enemyIdList.Add("rbt_Boss3", Boss3Entity.New);
            // The factory is assigned only after the table is complete, so no other static code
            // ever sees a partly filled table.
            _factory = enemyIdList;
        }
        
        #endregion
    }
}
