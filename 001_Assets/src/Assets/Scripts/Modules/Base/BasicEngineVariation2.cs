/*
 * Holds shared CoreModuleData for this basic engine variation, with its own name key but the basic
 * engine's description key; New wraps it in an entity.
 */
using Characters;

namespace Modules
{
    public static class BasicEngineVariation2
    {
        public static string _ID => "mod_BasicEngineVariation2Level";

        public static readonly CoreModuleData DATA = new CoreModuleData(_ID, "CO_BasicEngineVariation2_name", "CO_BasicEngine_description");
        
        public static CoreModuleEntity New()
        {
            return new CoreModuleEntity(DATA);
        }
    }
}
