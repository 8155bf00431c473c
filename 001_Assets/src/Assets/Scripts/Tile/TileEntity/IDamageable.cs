/*
 * Contract for targets that take damage from a CharacterBehaviour, keep a preview health with
 * impact and death icons, and sit on a TileBehaviour.
 */
using Characters;

public interface IDamageable
{
    void AddDamage(int damage, CharacterBehaviour attacker);
    void AddDamagePreview(int damageToAdd, out int damageAdded);
    void SetHealthPreview(int healthToSet);
    int GetHealthPreview();
    int GetMaxHealth();
    void AddImpactIconPreview(ref bool hasInstantiatedPreview, ref bool hasInstantiatedDeathPreview);
    void RemoveImpactIconPreview();
    void RemoveDeathIconPreview();
    TileBehaviour GetTileBehaviour();
}
