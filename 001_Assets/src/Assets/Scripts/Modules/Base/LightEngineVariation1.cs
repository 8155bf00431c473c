/*
 * Holds shared CoreModuleData for this light engine variation, with its own name key but the light
 * engine's description key; New wraps it in a fresh entity.
 */
using Characters;

namespace Modules
{
    public static class LightEngineVariation1
    {
        public static string _ID => "mod_LightEngineVariation1Level";
        
        public static readonly CoreModuleData DATA = new CoreModuleData(_ID, "CO_LightEngineVariation1_name", "CO_LightEngine_description");
        
        public static CoreModuleEntity New()
        {
            return new CoreModuleEntity(DATA);
        }
    }
}
