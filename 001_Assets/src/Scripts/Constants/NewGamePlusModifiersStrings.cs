/// <summary>
/// Identifiers for five New Game+ modifiers as const strings; each value has the ngp_modifier_
/// prefix and a snake_case suffix that matches the constant name.
/// </summary>
public static class NewGamePlusModifiersStrings
{
    //NewGame+ modifiers
    public const string NEW_GAME_PLUS_MODIFIER_DOUBLE_HEAT_ID = "ngp_modifier_double_heat";
    public const string NEW_GAME_PLUS_MODIFIER_HIGHER_PRICE_ID = "ngp_modifier_higher_price";
    public const string NEW_GAME_PLUS_MODIFIER_MORE_ENEMIES_ID = "ngp_modifier_more_enemies";
    public const string NEW_GAME_PLUS_MODIFIER_LESS_END_COMBAT_REPAIR_ID = "ngp_modifier_less_end_combat_repair";
    public const string NEW_GAME_PLUS_MODIFIER_EXTRA_ENEMY_HEALTH_ID = "ngp_modifier_extra_enemy_health";
}
