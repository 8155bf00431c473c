/*
 * Holds the tank engine's shared CoreModuleData, built once from its id and localization keys; New
 * wraps it in a fresh CoreModuleEntity.
 */
using Characters;

namespace Modules
{
    public static class TankEngine
    {
        public static string _ID => "mod_TankEngineLevel";
        
        public static readonly CoreModuleData DATA = new CoreModuleData(_ID, "CO_TankEngine_name", "CO_TankEngine_description");
        
        public static CoreModuleEntity New()
        {
            return new CoreModuleEntity(DATA);
        }
    }
}
