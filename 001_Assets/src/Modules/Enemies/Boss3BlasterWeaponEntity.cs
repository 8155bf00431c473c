/*
 * Builds a boss blaster attack that fires one projectile at a chosen tile and damages the tiles
 * around it. GetWeaponRangeAreaCommand gives the rhombus of tiles the boss can target.
 * GetWeaponImpactAreaCommand gives the area hit at the chosen tile. GetCommandAttacks peeks that
 * area once and builds the ordered command list for the whole attack, reusing the same tile list
 * to highlight, damage and clear invincibility.
 */
using System.Collections.Generic;
using Characters;
using Modules.Commands;
using UnityEngine;

namespace Modules.Enemies
{
    public class Boss3BlasterWeaponEntity : AttackModuleEntity
    {
        #region CONSTRUCTORS
        /// <summary>
        /// The constructor is private, so New is the only way other code gets an instance. It hands
        /// DATA and BASE_PROJECTILE_VELOCITY to the base class.
        /// </summary>
        private Boss3BlasterWeaponEntity() : base(DATA, BASE_PROJECTILE_VELOCITY)
        {
        }
        
        public static AttackModuleEntity New()
        {
            return new Boss3BlasterWeaponEntity();
        }
        #endregion

        #region CONSTANTS
        /// <summary>
        /// _ID is a property rather than a field, so DATA can read it during static initialization
        /// whatever the declaration order.
        /// </summary>
        public static readonly AttackModuleData DATA = new AttackModuleData(
            _ID,
            "",
            "",
            AttackModuleType.Weapon,
            RepresentationPool.RangeType.DIAMOND,
            RepresentationPool.ImpactType.ONE_TILE);

        public static string _ID
        {
            get { return "rbt_Boss3Blaster"; }
        }
        
        private const float BASE_PROJECTILE_VELOCITY = 5f;
        private const int WEAPON_IMPACT_AREA = 0;
        private const int RADIUS = 4;
        #endregion

        /// <summary>
        /// The area is centred on the selected tile, not on the attacker, with radius
        /// WEAPON_IMPACT_AREA (0). DATA declares its impact type as ONE_TILE.
        /// </summary>
        public override Command GetWeaponImpactAreaCommand(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            return new RadiusCommand(0, attacker, selectedTilePosition, WEAPON_IMPACT_AREA, false, true, true);
        }

        public override List<Command> GetCommandAttacks(CharacterBehaviour attacker, Vector2Int selectedTilePosition)
        {
            // The impact area is computed once here, and every tile-based command below reuses
            // this same list.
            var gizmoTilesList = GetWeaponImpactAreaCommand(attacker, selectedTilePosition).PeekGizmo();
            var listAux = new List<Command>();

            // The list opens with this command passing true and closes with the same command
            // passing false on the same tiles, so the highlight is undone at the end.
            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, true));
            listAux.Add(new RotateCharacterTorsoCommand(0.4f, attacker, selectedTilePosition));
            listAux.Add(new CommandScreenShake(0, .3f, .1f, 50, true, attacker.currentLevelReferences.currentCameraBehaviour));
            listAux.Add(new CommandMoveCamera(attacker.currentLevelReferences.currentCameraBehaviour,attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), selectedTilePosition, projectileVelocity,2.25f));
            listAux.Add(new PlaySoundCommand(0, "modWP_AtomicRepeater_sound"));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "blaster"));
            // This class does not override GetAttackEffectAnimation, so the projectile uses the
            // trail the base class returns.
            listAux.Add(new CommandInstantiateMovableFX(attacker, RepresentationPool.instance.fx_boss3BlasterProjectile, 
            GetAttackEffectAnimation(), selectedTilePosition,  projectileVelocity));
            listAux.Add(new PlayRandomSoundFromList(0, SoundString.IMPACT_ATOMIC_LIST_SOUNDS));
            listAux.Add(new CommandScreenShake(0, .4f, .3f, 40, true, attacker.currentLevelReferences.currentCameraBehaviour));
            // Damage is queued after the projectile launches. Invincibility on the hit tiles is
            // cleared only after damage is queued.
            listAux.Add(new ModuleAttackInPositionCommand(0, gizmoTilesList, attacker, selectedTilePosition));
            listAux.Add(new CommandInstantiateFX(0, attacker.transform, RepresentationPool.instance.fx_boss3BlasterHit, new Vector3(selectedTilePosition.x, .5f, selectedTilePosition.y), Quaternion.identity));
            listAux.Add(new CommandDeleteInvencibility(0,gizmoTilesList));
            listAux.Add(new PlayAnimationCommand(0f, attacker, "idle"));
            listAux.Add(new PaintTilesToAttackEnemiesCommand(0.4f, gizmoTilesList, false));

            return listAux;
        }
        public override Command GetWeaponRangeAreaCommand(CharacterBehaviour attacker)
        {
            // Targetable tiles form a rhombus of RADIUS 4 around the attacker's current position.
            return new RhombusCommand(0, attacker, attacker.MyCharacterEntity.currentCharacterInfo.GetCharacterPosition(), RADIUS);
        }
    }
}
