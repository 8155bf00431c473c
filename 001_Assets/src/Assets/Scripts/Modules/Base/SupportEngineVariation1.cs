/*
 * Holds shared CoreModuleData for this support engine variation, with its own name key but the
 * support engine's description key; New wraps it in an entity.
 */
using Characters;

namespace Modules
{
    public static class SupportEngineVariation1
    {
        public static string _ID => "mod_SupportEngineVariation1Level";
        
        public static readonly CoreModuleData DATA = new CoreModuleData(_ID, "CO_SupportEngineVariation1_name", "CO_SupportEngine_description");
        
        public static CoreModuleEntity New()
        {
            return new CoreModuleEntity(DATA);
        }
    }
}
