/*
 * Holds the support engine's shared CoreModuleData, built once from its id and localization keys;
 * New wraps it in a fresh CoreModuleEntity each call.
 */
using Characters;

namespace Modules
{
    public static class SupportEngine
    {
        public static string _ID => "mod_SupportEngineLevel";
        
        public static readonly CoreModuleData DATA = new CoreModuleData(_ID, "CO_SupportEngine_name", "CO_SupportEngine_description");
        
        public static CoreModuleEntity New()
        {
            return new CoreModuleEntity(DATA);
        }
    }
}
