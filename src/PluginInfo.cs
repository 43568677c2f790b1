/*
 * Constants that the BepInPlugin attribute on Plugin uses to identify the mod.
 */
namespace FastReset
{
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "FastReset";
        public const string PLUGIN_NAME = "FastReset";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
