/*
 * Loads per-level attack stats and defines the base class shared by the weapon and ability
 * entities. AttackModuleStats reads a float list from MasterController's dictionary, keyed by
 * module ID plus level, and keeps both a base copy and an editable copy. AttackModuleEntity loads
 * level 1 stats in its constructor, exposes them as properties, and declares virtual hooks that
 * subclasses override to supply attack, impact and range commands. A static factory maps module
 * IDs to constructors; NewInstance uses it, and so does Deserialize, which then restores the saved
 * GUID, level and projectile velocity. Serialize writes those same four fields.
 */
using System.Collections.Generic;
using UnityEngine;
using Backend;
using Characters;
using UnityEngine.Assertions;
using Modules.Enemies;

namespace Modules {
    /// <summary>
    /// The BASE_ fields keep the values as loaded. The lowercase fields start equal to them, can be
    /// changed at runtime, and are copied back from the base by the entity's reset methods.
    /// </summary>
    public class AttackModuleStats {

        public readonly int BASE_MOVEMENT_ACTION_POINTS_COST_MODIFIER;
        public readonly int BASE_DAMAGE;
        public readonly int BASE_HEAT_TO_ADD_TO_ATTACKER;
        public readonly int BASE_HEAT_TO_ADD_TO_TARGET;
        public readonly int BASE_ACTION_POINTS_COST;
        public readonly int BASE_RANGE;

        //Current stats
        public int movementActionPointsCostModifier;
        public int damage;
        public int heatToAddToAttacker;
        public int heatToAddToTarget;
        public int actionPointsCost;
        public int range;

        /// <summary>
        /// The constructor is private, so instances come only from AllModuleStats.
        /// </summary>
        private AttackModuleStats(int _movementActionPointsCostModifier, int _damage, int _heatToAddToAttacker, int _heatToAddToTarget, int _actionPointsCost, int _range) {
            BASE_MOVEMENT_ACTION_POINTS_COST_MODIFIER = _movementActionPointsCostModifier;
            BASE_DAMAGE = _damage;
            BASE_HEAT_TO_ADD_TO_ATTACKER = _heatToAddToAttacker;
            BASE_HEAT_TO_ADD_TO_TARGET = _heatToAddToTarget;
            BASE_ACTION_POINTS_COST = _actionPointsCost;
            BASE_RANGE = _range;

            movementActionPointsCostModifier = _movementActionPointsCostModifier;
            damage = _damage;
            heatToAddToAttacker = _heatToAddToAttacker;
            heatToAddToTarget = _heatToAddToTarget;
            actionPointsCost = _actionPointsCost;
            range = _range;
        }

        /// <summary>
        /// The key is the module ID with the level appended: for example, ID "X" at level 2 looks
        /// up "X2". A missing key returns null, so the entity ends up with no stats object.
        /// </summary>
        public static AttackModuleStats AllModuleStats(string _keyWeapon, int _level) {
            // The list order is: index 0 damage, 1 action point cost, 2 heat to attacker, 3
            // movement cost modifier, 4 heat to target, 5 range. The list therefore needs at least
            // six entries, and each float is truncated toward zero by the cast, so 2.9 becomes 2.
            if(TemporalSingleton<MasterController>.Instance.enemiesWeaponsSADictionary.TryGetValue(_keyWeapon + _level.ToString(), out List<float> allStats)) {
                int _movementActionPointsCostModifier = (int)allStats[3];
                int _damage = (int)allStats[0];
                int _heatToAddToAttacker = (int)allStats[2];
                int _heatToAddToTarget = (int)allStats[4];
                int _actionPointsCost = (int)allStats[1];
                int _range = (int)allStats[5];

                return new AttackModuleStats(_movementActionPointsCostModifier, _damage, _heatToAddToAttacker, _heatToAddToTarget, _actionPointsCost, _range);
            }
            //We should never get here
            return null;
        }
    }
}

namespace Modules {
    public abstract class AttackModuleEntity:ModuleEntity {
        /// <summary>
        /// This delegate matches the signature of GetWeaponImpactAreaCommand.
        /// </summary>
        public delegate Command WeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition);

        public AttackModuleType attackType=>_myData.AttackModuleType;

        /// <summary>
        /// This object is replaced on every level change, so edits made through Damage or
        /// HeatToAddToTarget are lost when the level is set again.
        /// </summary>
        protected AttackModuleStats currentModuleStats;

        private float _projectileVelocity;

        public float projectileVelocity => _projectileVelocity;

        public void SetProjectileVelocity( float velocity) {
            _projectileVelocity = velocity;
        }

        public int MovementActionPointsCostModifier => currentModuleStats.movementActionPointsCostModifier;

        /// <summary>
        /// Damage and HeatToAddToTarget are the only stats with setters. Their reset methods
        /// restore the values loaded for the current level.
        /// </summary>
        public int Damage {
            get => currentModuleStats.damage;
            set => currentModuleStats.damage = value;
        }

        public void ResetDamageToBase() {
            currentModuleStats.damage = currentModuleStats.BASE_DAMAGE;
        }

        public int HeatToAddToAttacker => currentModuleStats.heatToAddToAttacker;

        public int HeatToAddToTarget {
            get => currentModuleStats.heatToAddToTarget;
            set => currentModuleStats.heatToAddToTarget = value;
        }

        public void ResetHeatToAddToTargetToBase() {
            currentModuleStats.heatToAddToTarget = currentModuleStats.BASE_HEAT_TO_ADD_TO_TARGET;
        }

        public int ActionPointsCost => currentModuleStats.actionPointsCost;
        public int Range => currentModuleStats.range;
        public override int ModuleLevel => moduleLevel;

        public RepresentationPool.RangeType RangeType => _myData.rangeType;
        public RepresentationPool.ImpactType ImpactType => _myData.impactType;

        /// <summary>
        /// The field initializer runs before the constructor body, so the constructor loads level 1
        /// stats.
        /// </summary>
        protected int moduleLevel = 1;
        
        /// <summary>
        /// The base constructor assigns ID first, and SetModuleLevel needs that ID to build the
        /// lookup key.
        /// </summary>
        protected AttackModuleEntity(AttackModuleData data, float projectileVelocity) : base(data) {
            // The data is kept here as AttackModuleData for typed access to AttackModuleType,
            // range and impact types; the base class holds the same object as ModuleData.
            this._myData = data;
            this._projectileVelocity = projectileVelocity;
            SetModuleLevel(moduleLevel);
        }

        public override void SetModuleLevel(int value) {
            // Any value up to 3 is accepted, including zero and negative values. Larger values are
            // ignored, leaving both the level and the stats unchanged; for example,
            // SetModuleLevel(4) does nothing.
            if(value is <= 3) {
                moduleLevel = value;
                currentModuleStats = AttackModuleStats.AllModuleStats(ID, moduleLevel);
            }
        }

        /// <summary>
        /// Returns a movement trail to simulate the movement of the attack
        /// </summary>
        public virtual MovementTrail GetAttackEffectAnimation() {
            // Subclasses that do not override this get a MaintainHeightLineTrail.
            return new MaintainHeightLineTrail();
        }

        /// <summary>
        /// Returns the List of commands that must be executed when the attack is done
        /// </summary>
        /// <param name="attacker">The character that is attacking</param>
        /// <param name="selectedTilePosition">The Tile Position in which the player has dropped the attack</param>
        public virtual List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition) {
            // The base returns null, so callers receive null for any subclass that does not
            // override this.
            return null;
        }

        /// <summary>
        /// Returns the Command of the Impact area after the attack has hit
        /// </summary>
        /// <param name="attacker">The character that is attacking</param>
        /// <param name="selectedTilePosition">The Tile Position in which the player has dropped the attack</param>
        public virtual Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition) {
            return null;
        }

        /// <summary>
        /// Returns the Command of the Range area that will be shown on preview
        /// </summary>
        /// <param name="attacker">The character that is attacking</param>
        public virtual Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker) {
            return null;
        }

        /// <summary>
        /// Function that will define some logic to determine whether an Attack Module can attack a tile or not.
        /// Example usages: E.M.P. (can't attack tiles without character) , Action Points. (has not enough AP to attack)
        /// </summary>
        /// <param name="attackedTile">The tile that the player is trying to attack.</param>
        /// <returns></returns>
        public virtual bool CanAttack(TileBehaviour attackedTile) {
            return true; //returns true by default
        }

        /// <summary>
        /// Maps each subclass's _ID to its parameterless New method. It is filled once, by the
        /// static constructor.
        /// </summary>
        private static readonly Dictionary<string, ConstructorMethod> _factory;
        private readonly AttackModuleData _myData;

        private delegate AttackModuleEntity ConstructorMethod();

        /// <summary>
        /// The static constructor runs once before the class is first used. The collection
        /// initializer calls Add, so a repeated _ID would throw and make the type fail to
        /// initialize.
        /// </summary>
        static AttackModuleEntity() {
            _factory = new Dictionary<string, ConstructorMethod>{
                {AtomicCannonWeaponEntity._ID, AtomicCannonWeaponEntity.New},
                {AtomicRepeaterWeaponEntity._ID, AtomicRepeaterWeaponEntity.New},
                {AtomicHeavyMGunWeaponEntity._ID, AtomicHeavyMGunWeaponEntity.New},
                {DoubleCannonWeaponEntity._ID, DoubleCannonWeaponEntity.New},
                {FireMongerWeaponEntity._ID, FireMongerWeaponEntity.New},
                {GrenadeLauncherWeaponEntity._ID, GrenadeLauncherWeaponEntity.New},
                {MachineGunWeaponEntity._ID, MachineGunWeaponEntity.New},
                {MissileLauncherWeaponEntity._ID, MissileLauncherWeaponEntity.New},
                {ProtonGunWeaponEntity._ID, ProtonGunWeaponEntity.New},
                {RailGunWeaponEntity._ID,RailGunWeaponEntity.New},
                {SwordWeaponEntity._ID,SwordWeaponEntity.New},
                {RifleWeaponEntity._ID,RifleWeaponEntity.New},
                {ShotgunWeaponEntity._ID,ShotgunWeaponEntity.New},
                {SniperWeaponEntity._ID, SniperWeaponEntity.New},
                {LaserCannonWeaponEntity._ID, LaserCannonWeaponEntity.New},
                {IcePiercerWeaponEntity._ID, IcePiercerWeaponEntity.New},
                
                {BallisticShieldAbilityEntity._ID,BallisticShieldAbilityEntity.New},
                {SpaceWarperAbilityEntity._ID, SpaceWarperAbilityEntity.New},
                {EmergencyDronAbilityEntity._ID, EmergencyDronAbilityEntity.New},
                {HeatAbsorberAbilityEntity._ID, HeatAbsorberAbilityEntity.New},
                {PropulsionGauntletAbilityEntity._ID, PropulsionGauntletAbilityEntity.New},
                {FlameThrowerAbilityEntity._ID, FlameThrowerAbilityEntity.New},
                {CineticPunchAbilityEntity._ID, CineticPunchAbilityEntity.New},
                {RemoteTurretAbilityEntity._ID, RemoteTurretAbilityEntity.New},
                {SteelAttractorAbilityEntity._ID, SteelAttractorAbilityEntity.New},
                {TargetRifleAbilityEntity._ID, TargetRifleAbilityEntity.New},
                {CoolAbilityEntity._ID, CoolAbilityEntity.New},

                {TankTutorialWeaponEntity._ID, TankTutorialWeaponEntity.New},
                {ScorpionBaseWeaponEntity._ID, ScorpionBaseWeaponEntity.New},
                {ScorpionAttractWeaponEntity._ID, ScorpionAttractWeaponEntity.New},
                {ScorpionWideWeaponEntity._ID,ScorpionWideWeaponEntity.New},
                {TankShotBaseWeaponEntity._ID, TankShotBaseWeaponEntity.New},
                {TankShotAreaWeaponEntity._ID, TankShotAreaWeaponEntity.New},
                {TankShotPushWeaponEntity._ID, TankShotPushWeaponEntity.New},
                {ChargeLaserWeaponEntity._ID, ChargeLaserWeaponEntity.New},
                {ChargeAreaWeaponEntity._ID, ChargeAreaWeaponEntity.New},
                {ChargeFlameThrowerWeaponEntity._ID, ChargeFlameThrowerWeaponEntity.New},
                {JetDashWeaponEntity._ID, JetDashWeaponEntity.New},
                {JetBomberWeaponEntity._ID, JetBomberWeaponEntity.New},
                {JetKamikazeWeaponEntity._ID, JetKamikazeWeaponEntity.New},
                {SpiderHealWeaponEntity._ID, SpiderHealWeaponEntity.New},
                {SpiderHeatAndColdWeaponEntity._ID, SpiderHeatAndColdWeaponEntity.New},
                {SpiderRootWeaponEntity._ID, SpiderRootWeaponEntity.New},

                {PlayerTurretWeaponEntity._ID, PlayerTurretWeaponEntity.New},
                {EnemyBasicTurretWeaponEntity._ID, EnemyBasicTurretWeaponEntity.New},
                {EnemyFlamethrowerTurretWeaponEntity._ID, EnemyFlamethrowerTurretWeaponEntity.New},
                {EnemyMorterTurretWeaponEntity._ID, EnemyMorterTurretWeaponEntity.New},

                //Boss 1
                {Boss1CannonWeaponEntity._ID, Boss1CannonWeaponEntity.New },
                {Boss1LaserWeaponEntity._ID, Boss1LaserWeaponEntity.New },
                {Boss1CannonUpgradedWeaponEntity._ID, Boss1CannonUpgradedWeaponEntity.New },
                {Boss1LaserUpgradedWeaponEntity._ID, Boss1LaserUpgradedWeaponEntity.New },

                //Boss 2
                {Boss2ColdPierceShotWeaponEntity._ID, Boss2ColdPierceShotWeaponEntity.New },
                {Boss2ColdStabWeaponEntity._ID, Boss2ColdStabWeaponEntity.New },
                {Boss2ColdDriftWeaponEntity._ID, Boss2ColdDriftWeaponEntity.New },
                {Boss2ColdNovaWeaponEntity._ID, Boss2ColdNovaWeaponEntity.New },
                {Boss2ColdPierceShotUpgradedWeaponEntity._ID, Boss2ColdPierceShotUpgradedWeaponEntity.New },
                {Boss2ColdStabUpgradedWeaponEntity._ID, Boss2ColdStabUpgradedWeaponEntity.New },
                {Boss2ColdDriftUpgradedWeaponEntity._ID, Boss2ColdDriftUpgradedWeaponEntity.New },
                {Boss2ColdNovaUpgradedWeaponEntity._ID, Boss2ColdNovaUpgradedWeaponEntity.New },

                {Boss2HotBarrageWeaponEntity._ID, Boss2HotBarrageWeaponEntity.New },
                {Boss2HotFlamethrowerWeaponEntity._ID, Boss2HotFlamethrowerWeaponEntity.New },
                {Boss2HotNovaWeaponEntity._ID, Boss2HotNovaWeaponEntity.New },
                {Boss2HotBarrageUpgradedWeaponEntity._ID, Boss2HotBarrageUpgradedWeaponEntity.New },
                {Boss2HotFlamethrowerUpgradedWeaponEntity._ID, Boss2HotFlamethrowerUpgradedWeaponEntity.New },
                {Boss2HotNovaUpgradedWeaponEntity._ID, Boss2HotNovaUpgradedWeaponEntity.New },

                //Boss 3
                {Boss3LungeWeaponEntity._ID, Boss3LungeWeaponEntity.New },
                {Boss3BlasterWeaponEntity._ID, Boss3BlasterWeaponEntity.New },
                {Boss3FirePillarsWeaponEntity._ID, Boss3FirePillarsWeaponEntity.New },
                {Boss3CruiseMissileWeaponEntity._ID, Boss3CruiseMissileWeaponEntity.New },
                {Boss3OrbitalSatelliteWeaponEntity._ID, Boss3OrbitalSatelliteWeaponEntity.New },
                {Boss3LungeUpgradedWeaponEntity._ID, Boss3LungeUpgradedWeaponEntity.New },
                {Boss3BlasterUpgradedWeaponEntity._ID, Boss3BlasterUpgradedWeaponEntity.New },
                {Boss3FirePillarsUpgradedWeaponEntity._ID, Boss3FirePillarsUpgradedWeaponEntity.New },
                {Boss3CruiseMissileUpgradedWeaponEntity._ID, Boss3CruiseMissileUpgradedWeaponEntity.New },
                {Boss3OrbitalSatelliteUpgradedWeaponEntity._ID, Boss3OrbitalSatelliteUpgradedWeaponEntity.New },
            };
        }

        public static AttackModuleEntity Deserialize(SaveGameStruct_AttackModule saveData) {
            // An unregistered ModuleId throws KeyNotFoundException, and a malformed Guid string
            // makes Guid.Parse throw FormatException.
            var module = _factory[saveData.ModuleId]();
            // The GUID assigned by the constructor is replaced with the saved one, so a module
            // keeps the same GUID across save and load.
            module._guid = System.Guid.Parse(saveData.Guid);
            // SetModuleLevel reloads the stats for the saved level; a saved level above 3 is
            // ignored and the constructor's stats stay in place.
            module.SetModuleLevel(saveData.ModuleLevel);
            module._projectileVelocity = saveData.ProjectileVelocity;
            return module;
        }

        /// <summary>
        /// Writes exactly the four fields that Deserialize reads back.
        /// </summary>
        public SaveGameStruct_AttackModule Serialize() {
            return new SaveGameStruct_AttackModule() {
                Guid = this._guid.ToString(),
                ModuleId = this.ID,
                ModuleLevel = this.moduleLevel,
                ProjectileVelocity = this._projectileVelocity,
            };
        }

        public static AttackModuleEntity NewInstance(string moduleId) {
            // An unregistered moduleId throws KeyNotFoundException.
            return _factory[moduleId]();
        }
    }
}
