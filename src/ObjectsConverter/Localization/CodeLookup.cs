/*
 * Maps string codes to status values through a fixed read-only table built once for the type and
 * shared by every instance. Find returns the stored status for a known code and 0 for any other.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using StringStore;

namespace ObjectsConverter.Localization;

public class CodeLookup
{
    /// <summary>
    /// The inner Dictionary is filled through Add, so if two StringTable entries return equal
    /// strings the static initializer throws and the type cannot be used. The ReadOnlyDictionary
    /// wrapper keeps callers from changing the table.
    /// </summary>
    static readonly IReadOnlyDictionary<string, Status.StatusCode> entries = new ReadOnlyDictionary<string, Status.StatusCode>(
        new Dictionary<string, Status.StatusCode>
        {
            { StringTable.StringAt526(), (Status.StatusCode) 99 },
            { StringTable.StringAt527(), (Status.StatusCode) 10 },
            { StringTable.StringAt528(), (Status.StatusCode) 29 },
            { StringTable.StringAt529(), (Status.StatusCode) 16 },
            { StringTable.StringAt530(), (Status.StatusCode) 18 },
            { StringTable.StringAt531(), (Status.StatusCode) 19 },
            { StringTable.StringAt532(), (Status.StatusCode) 15 },
            { StringTable.StringAt533(), (Status.StatusCode) 2 },
            { StringTable.StringAt534(), (Status.StatusCode) 12 },
            { StringTable.StringAt535(), (Status.StatusCode) 1 },
            { StringTable.StringAt536(), (Status.StatusCode) 0 },
            { StringTable.StringAt537(), (Status.StatusCode) 14 },
            { StringTable.StringAt538(), (Status.StatusCode) 20 },
            { StringTable.StringAt539(), (Status.StatusCode) 13 },
            { StringTable.StringAt540(), (Status.StatusCode) 11 },
            { StringTable.StringAt541(), (Status.StatusCode) 27 },
            { StringTable.StringAt542(), (Status.StatusCode) 21 },
            { StringTable.StringAt543(), (Status.StatusCode) 8 },
            { StringTable.StringAt544(), (Status.StatusCode) 22 },
            { StringTable.StringAt545(), (Status.StatusCode) 24 },
            { StringTable.StringAt546(), (Status.StatusCode) 25 },
            { StringTable.StringAt547(), (Status.StatusCode) 26 },
            { StringTable.StringAt548(), (Status.StatusCode) 9 },
        }
    );

    public Status.StatusCode Find(string code)
    {
        // Keys are compared with the default ordinal, case-sensitive string comparer, and a null
        // code makes TryGetValue throw ArgumentNullException.
        if (entries.TryGetValue(code, out var kind))
        {
            return kind;
        }

        // The key from StringAt536 is also mapped to 0, so the result alone does not tell that
        // code apart from an unknown one.
        return 0;
    }
}
