/*
 * A tool with no arguments: its descriptor declares an empty property set, and Invoke always
 * returns the same two fixed key-value pairs taken from StringTable.
 */
using System.Collections.Generic;
using WELBETOR.MCP.Core;
using TFlex;
using Text.Lookup;

namespace McpIntegration
{
    public class McpStatusTool : IMcpTool
    {
        public string Name => StringTable.GetString1();

        /// <summary>
        /// Uses the same schema keys as the other tools, but the property dictionary is empty, so
        /// callers are told to send nothing.
        /// </summary>
        public Dictionary<string, object> Descriptor()
        {
            return new Dictionary<string, object>
            {
                [StringTable.GetString2()] = Name,
                [StringTable.GetString3()] = StringTable.GetString4(),
                [StringTable.GetString5()] = new Dictionary<string, object>
                {
                    [StringTable.GetString6()] = StringTable.GetString7(),
                    [StringTable.GetString8()] = new Dictionary<string, object>()
                }
            };
        }

        /// <summary>
        /// Never reads arguments, so any input, including a null dictionary, gives the same answer,
        /// and no document is touched.
        /// </summary>
        public Dictionary<string, object> Invoke(Dictionary<string, object> arguments)
        {
            return new Dictionary<string, object>
            {
                [StringTable.GetString9()] = StringTable.GetString10(),
                [StringTable.GetString11()] = StringTable.GetString12(),
            };
        }
    }
}
