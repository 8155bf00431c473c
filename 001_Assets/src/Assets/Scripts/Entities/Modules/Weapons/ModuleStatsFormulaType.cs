namespace Modules.FormulaSystem
{
    // Columns of the module stats table (Stats/EnemiesWeaponsSA) read through ExcelCSVParser
    public enum ModuleStatsFormulaType
    {
        BONUS_DAMAGE = 11
    }
}
