using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    /// <summary>
    /// Módulo de ataque del enemigo: flametrower
    /// </summary>
    public class EnemyFlamethrowerTurretWeaponEntity : AttackModuleEntity
    {
        private const float BASE_PROJECTILE_VELOCITY = 3f;
        private const int RADIUS = 2; //Radio de detección para apuntar al objetivo
        /// <summary>
        /// This value is passed to AddHeatToCharacterInAreaCommand on every attack, whatever the
        /// impact tiles hold.
        /// </summary>
        private const int HEAT_TO_ADD_WHEN_ATTACK = 100; // Cantidad de calor a agregar en el ataque


        /// <summary>
        /// `new` hides the base class _ID. Code that reads it through AttackModuleEntity gets the
        /// base value.
        /// </summary>
        public new static string _ID => "rbt_EnemyFlamethrowerTurret";

        /// <summary>
        /// Private, so instances come only from New().
        /// </summary>
        private EnemyFlamethrowerTurretWeaponEntity() : base(DATA , BASE_PROJECTILE_VELOCITY)
        {
        }

        //Datos del módulo
        public static readonly AttackModuleData DATA = new AttackModuleData(_ID, "", "", AttackModuleType.Weapon,
                                                                            RepresentationPool.RangeType.LINE, RepresentationPool.ImpactType.CONE);
        public static AttackModuleEntity New() => new EnemyFlamethrowerTurretWeaponEntity();
        
        //Retorna el efecto de la animación del proyectile del ataque, línea
        public override MovementTrail GetAttackEffectAnimation() => new NoTrail();

        //Retorna las tiles que pueden recibir daño
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The cone reuses RADIUS, the same value that sizes the cross range in
            // GetWeaponRangeAreaCommand. Changing RADIUS resizes both.
            return new ConeCommand(0,attacker, selectedTilePosition, RADIUS , false, true , false);
        }

        //Retorna la lista de comandos para ejecutar el ataque del flametrower turret
        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker , Vector2Int selectedTilePosition)
        {
            // Tiles are captured once, at build time. The paint, damage, heat, invincibility and
            // unpaint steps all use this same list.
            List<TileBehaviour> _impactTiles = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            List<Command> attackCommands = new List<Command>();
            
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, true));
            attackCommands.Add(new RotateCharacterCommand(0, attacker, selectedTilePosition));
            attackCommands.Add(new PlayAnimationCommand(0, attacker, "shoot"));
            attackCommands.Add(new CommandScreenShake(0 , 0.4f , 0.15f , 60 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            // The camera travels from the attacker's tile to the target at projectileVelocity (3).
            // Changing BASE_PROJECTILE_VELOCITY changes the camera speed.
            attackCommands.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition (), selectedTilePosition, projectileVelocity , 2.25f));
            // No movable projectile is spawned, because NoTrail is used. The flame effect starts
            // at the weapon's spawn transform, with that transform's rotation.
            attackCommands.Add(new CommandInstantiateFX(2f, attacker.transform, RepresentationPool.instance.fx_boss3FlamethrowerTurret,attacker.ActiveModuleProyectileSpawnTransform.position, attacker.ActiveModuleProyectileSpawnTransform.rotation));
            attackCommands.Add(new PlaySoundCommand(0, "modWP_Flamethrower_sound", false));
            attackCommands.Add(new CommandScreenShake(0 , 0.5f , 0.3f , 60 , true , attacker.currentLevelReferences.currentCameraBehaviour));
            attackCommands.Add(new ModuleAttackInPositionCommand(0 , _impactTiles , attacker , selectedTilePosition)); //Ataque que recibe las tiles afectadas
            // Heat is added after the damage step, to characters on the same impact tiles.
            attackCommands.Add(new AddHeatToCharacterInAreaCommand(0 ,_impactTiles , HEAT_TO_ADD_WHEN_ATTACK)); // Comando que suma calor al equipo, según las tiles afectadas
            // This stays after both the damage and heat steps.
            attackCommands.Add(new CommandDeleteInvencibility(0, _impactTiles));
            attackCommands.Add(new PaintTilesToAttackEnemiesCommand(0.25f, _impactTiles, false));
            
            return attackCommands;
        }

        //Retorna las tiles seleccionables para el ataque del flamethrower turret
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            return new CrossCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS, true, false, false, true, false);
        }
    }
}
