/*
 * Holds the light engine's shared CoreModuleData, built once from its id and localization keys;
 * New wraps it in a fresh CoreModuleEntity.
 */
using Characters;

namespace Modules
{
    public static class LightEngine
    {
        public static string _ID => "mod_LightEngineLevel";
        
        public static readonly CoreModuleData DATA = new CoreModuleData(_ID, "CO_LightEngine_name", "CO_LightEngine_description");
        
        public static CoreModuleEntity New()
        {
            return new CoreModuleEntity(DATA);
        }
    }
}
