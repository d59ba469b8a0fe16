/*
 * Read-only map from nine StringTable keys to OperationAttributes values, built once for the type
 * and shared by every instance.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ObjectsConverter.Localization;

/// <summary>
/// Словарь, описывающий соответствия реквизитов
/// </summary>
internal class GeometryNameMap : ReadOnlyDictionary<string, string>
{
    /// <summary>
    /// The constructor wraps this one static dictionary instead of copying it. Duplicate keys would
    /// make the type initializer throw, since the initializer adds entries one by one.
    /// </summary>
    static readonly Dictionary<string, string> entries = new()
    {
        { StringStore.StringTable.StringAt46(), g.OperationAttributes.aHZ   },
        { StringStore.StringTable.StringAt47(), g.OperationAttributes.aHz   },

        { StringStore.StringTable.StringAt48(), g.OperationAttributes.ahA   },
        { StringStore.StringTable.StringAt49(), g.OperationAttributes.aha   },

        { StringStore.StringTable.StringAt50(), g.OperationAttributes.ahB  },
        { StringStore.StringTable.StringAt51(), g.OperationAttributes.ahb  },

        { StringStore.StringTable.StringAt52(), g.OperationAttributes.ahC  },
        { StringStore.StringTable.StringAt53(), g.OperationAttributes.ahc  },

        { StringStore.StringTable.StringAt54(), g.OperationAttributes.ahD },
    };

    public GeometryNameMap() : base(entries) { }
}
