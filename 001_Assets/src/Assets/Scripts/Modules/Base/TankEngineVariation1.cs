/*
 * Holds shared CoreModuleData for this tank engine variation, with its own name key but the tank
 * engine's description key; New wraps it in a fresh entity.
 */
using Characters;

namespace Modules
{
    public static class TankEngineVariation1
    {
        public static string _ID => "mod_TankEngineVariation1Level";
        
        public static readonly CoreModuleData DATA = new CoreModuleData(_ID, "CO_TankEngineVariation1_name", "CO_TankEngine_description");
        
        public static CoreModuleEntity New()
        {
            return new CoreModuleEntity(DATA);
        }
    }
}
