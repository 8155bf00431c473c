/*
 * Holds the basic engine's shared CoreModuleData, built once from its id and localization keys;
 * New wraps it in a fresh CoreModuleEntity.
 */
using Characters;

namespace Modules
{
    public static class BasicEngine
    {
        public static string _ID => "mod_BasicEngineLevel";
        
        public static readonly CoreModuleData DATA = new CoreModuleData(_ID, "CO_BasicEngine_name", "CO_BasicEngine_description");
        
        public static CoreModuleEntity New()
        {
            return new CoreModuleEntity(DATA);
        }
    }
}
