/*
 * Separates attack modules into two kinds: weapon or ability.
 */
namespace Modules {
    public enum AttackModuleType
    {
        Weapon,
        Ability
    }
}
