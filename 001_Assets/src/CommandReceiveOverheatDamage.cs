/*
 * Makes an overheated mecha take its overheat damage for real in Execute, or as a health preview
 * in Preview that Revert undoes. Attackers that are not a MechaBehaviour are skipped.
 */
using Characters;
using Characters.Mechas;

// Command that makes an overheated mecha take its overheat damage (OverheatedDamagePerAttack) after attacking
public class CommandReceiveOverheatDamage : Command
{
    private CharacterBehaviour attackerBehaviour;
    /// <summary>
    /// Health taken by the last Preview, given back by Revert. Zero means there is nothing to undo.
    /// </summary>
    private int damageAdded;
    /// <summary>
    /// Set by AddImpactIconPreview when Preview creates the impact or death icon, so Revert removes
    /// only the icons it created.
    /// </summary>
    private bool hasInstantiatedImpactPreview;
    private bool hasInstantiatedDeathPreview;

    public CommandReceiveOverheatDamage(float _executeTime, CharacterBehaviour _attackerBehaviour) : base(_executeTime)
    {
        attackerBehaviour = _attackerBehaviour;
    }

    public override void Execute()
    {
        if (attackerBehaviour is MechaBehaviour && attackerBehaviour.MyCharacterEntity.IsOverheated)
        {
            attackerBehaviour.AddDamage(attackerBehaviour.MyCharacterEntity.OverheatedDamagePerAttack, attackerBehaviour);
        }
    }

    public override void Preview()
    {
        // Checks the preview overheat flag rather than IsOverheated, so the preview is based on
        // the previewed state.
        if (attackerBehaviour is MechaBehaviour && attackerBehaviour.MyCharacterEntity.IsOverheatedInPreview)
        {
            attackerBehaviour.AddDamagePreview(attackerBehaviour.MyCharacterEntity.OverheatedDamagePerAttack, out damageAdded);
            attackerBehaviour.AddImpactIconPreview(ref hasInstantiatedImpactPreview, ref hasInstantiatedDeathPreview);
        }
    }

    public override void Revert()
    {
        if (damageAdded != 0)
        {
            // Gives back exactly what was taken: a preview health of 3 after taking 2 goes back to
            // 5.
            attackerBehaviour.SetHealthPreview(attackerBehaviour.GetHealthPreview() + damageAdded);
            damageAdded = 0;
        }
        if (hasInstantiatedDeathPreview)
        {
            attackerBehaviour.RemoveDeathIconPreview();
            hasInstantiatedDeathPreview = false;
        }
        if (hasInstantiatedImpactPreview)
        {
            attackerBehaviour.RemoveImpactIconPreview();
            hasInstantiatedImpactPreview = false;
        }
    }
}
