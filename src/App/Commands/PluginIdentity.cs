/*
 * Holds the plug-in's GUID, name and label, read once from the string table at type
 * initialization.
 */
using System;
using App.Resources;

namespace App.Commands
{
    public static class PluginIdentity
    {
        public static readonly Guid PluginGuid = new Guid(StringTable.GetString16());
        public static readonly string PluginName = StringTable.GetString17();
        public static readonly string PluginLabel = StringTable.GetString18();
    }
}
