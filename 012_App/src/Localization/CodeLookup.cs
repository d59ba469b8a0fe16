using System.Collections.Generic;
using System.Collections.ObjectModel;
using StringStore;

namespace ObjectsConverter.Localization;

/// <summary>
/// Maps a string code to an object kind; unknown codes fall back to kind 0.
/// </summary>
public class CodeLookup
{
    /// <summary>
    /// The kinds are numeric casts; the values are not contiguous, 99 is among them, and each value
    /// is used at most once.
    /// </summary>
    static readonly IReadOnlyDictionary<string, a.ObjectKind> entries = new ReadOnlyDictionary<string, a.ObjectKind>(
        new Dictionary<string, a.ObjectKind>
        {
            { StringTable.StringAt526(), (a.ObjectKind) 99 },
            { StringTable.StringAt527(), (a.ObjectKind) 10 },
            { StringTable.StringAt528(), (a.ObjectKind) 29 },
            { StringTable.StringAt529(), (a.ObjectKind) 16 },
            { StringTable.StringAt530(), (a.ObjectKind) 18 },
            { StringTable.StringAt531(), (a.ObjectKind) 19 },
            { StringTable.StringAt532(), (a.ObjectKind) 15 },
            { StringTable.StringAt533(), (a.ObjectKind) 2 },
            { StringTable.StringAt534(), (a.ObjectKind) 12 },
            { StringTable.StringAt535(), (a.ObjectKind) 1 },
            { StringTable.StringAt536(), (a.ObjectKind) 0 },
            { StringTable.StringAt537(), (a.ObjectKind) 14 },
            { StringTable.StringAt538(), (a.ObjectKind) 20 },
            { StringTable.StringAt539(), (a.ObjectKind) 13 },
            { StringTable.StringAt540(), (a.ObjectKind) 11 },
            { StringTable.StringAt541(), (a.ObjectKind) 27 },
            { StringTable.StringAt542(), (a.ObjectKind) 21 },
            { StringTable.StringAt543(), (a.ObjectKind) 8 },
            { StringTable.StringAt544(), (a.ObjectKind) 22 },
            { StringTable.StringAt545(), (a.ObjectKind) 24 },
            { StringTable.StringAt546(), (a.ObjectKind) 25 },
            { StringTable.StringAt547(), (a.ObjectKind) 26 },
            { StringTable.StringAt548(), (a.ObjectKind) 9 },
        }
    );

    /// <summary>
    /// A null code makes TryGetValue throw ArgumentNullException, so callers must pass a non-null
    /// code.
    /// </summary>
    public a.ObjectKind Find(string code)
    {
        if (entries.TryGetValue(code, out var kind))
        {
            return kind;
        }

        // Returning 0 means a code that is unknown cannot be told apart from the entry mapped
        // explicitly to kind 0.
        return 0;
    }
}
