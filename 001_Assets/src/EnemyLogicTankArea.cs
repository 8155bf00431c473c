/*
 * Tank variant that weighs a target by how many characters stand in its weapon's effect area
 * there.
 */
using Characters;
using System.Collections.Generic;
using Characters.Enemies;

public class EnemyLogicTankArea : EnemyLogicTankBase
{
    /// <summary>
    /// Aims the active module's effect area at the objective's tile and counts occupied tiles, so
    /// three occupied tiles give 3.
    /// </summary>
    protected override int GetCharactersForWeight(IDamageable _myObjective, EnemyBehaviour _myself)
    {
        int charactersInPath = 0;

        List<TileBehaviour> area = new List<TileBehaviour>();
        area = _myself.GetActiveModuleTilesEffectPosition(_myObjective.GetTileBehaviour());

        for (int i = 0; i < area.Count; i++)
        {
            if (area[i].myEntity.CharacterInTile != null)
            {
                charactersInPath++;
            }
        }

        return charactersInPath;
    }
    public override EnemyAbstractLogicAi NewInstance()
    {
        return new EnemyLogicTankArea();
    }
}
