/*
 * Public read-only lookup from 37 StringTable keys to StringTable values, built once for the type
 * and shared by every instance. Unlike ParameterAliasMap, each entry takes its value from a
 * different StringTable index. StringAt119, StringAt120 and StringAt141 serve as keys here too,
 * mapping to StringAt457, StringAt458 and StringAt463 instead of StringAt60.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using StringStore;

namespace ObjectsConverter.Localization;

/// <summary>
/// Словарь, описывающий соответствия реквизитов
/// </summary>
public class ResourceAliasMap : ReadOnlyDictionary<string, string>
{
    /// <summary>
    /// Filled through Add, so a repeated key string makes the type initializer throw and leaves
    /// ResourceAliasMap unusable. Lookups compare keys ordinally and case-sensitively.
    /// </summary>
    static readonly Dictionary<string, string> entries = new()
    {
        { StringTable.StringAt455(), StringTable.StringAt456() },
        { StringTable.StringAt119(), StringTable.StringAt457() },
        { StringTable.StringAt120(), StringTable.StringAt458() },
        { StringTable.StringAt459(), StringTable.StringAt460() },
        { StringTable.StringAt461(), StringTable.StringAt462() },
        { StringTable.StringAt141(), StringTable.StringAt463() },
        { StringTable.StringAt464(), StringTable.StringAt465() },
        { StringTable.StringAt466(), StringTable.StringAt467() },
        { StringTable.StringAt468(), StringTable.StringAt469() },
        { StringTable.StringAt470(), StringTable.StringAt471() },
        { StringTable.StringAt472(), StringTable.StringAt473() },
        { StringTable.StringAt474(), StringTable.StringAt475() },
        { StringTable.StringAt476(), StringTable.StringAt477() },
        { StringTable.StringAt478(), StringTable.StringAt479() },
        { StringTable.StringAt480(), StringTable.StringAt481() },
        { StringTable.StringAt482(), StringTable.StringAt483() },
        { StringTable.StringAt484(), StringTable.StringAt485() },
        { StringTable.StringAt486(), StringTable.StringAt487() },
        { StringTable.StringAt488(), StringTable.StringAt489() },
        { StringTable.StringAt490(), StringTable.StringAt491() },
        { StringTable.StringAt492(), StringTable.StringAt493() },
        { StringTable.StringAt494(), StringTable.StringAt495() },
        { StringTable.StringAt496(), StringTable.StringAt497() },
        { StringTable.StringAt498(), StringTable.StringAt499() },
        { StringTable.StringAt500(), StringTable.StringAt501() },
        { StringTable.StringAt502(), StringTable.StringAt503() },
        { StringTable.StringAt504(), StringTable.StringAt505() },
        { StringTable.StringAt506(), StringTable.StringAt507() },
        { StringTable.StringAt508(), StringTable.StringAt509() },
        { StringTable.StringAt510(), StringTable.StringAt511() },
        { StringTable.StringAt512(), StringTable.StringAt513() },
        { StringTable.StringAt514(), StringTable.StringAt515() },
        { StringTable.StringAt516(), StringTable.StringAt517() },
        { StringTable.StringAt518(), StringTable.StringAt519() },
        { StringTable.StringAt520(), StringTable.StringAt521() },
        { StringTable.StringAt522(), StringTable.StringAt523() },
        { StringTable.StringAt524(), StringTable.StringAt525() }
    };

    /// <summary>
    /// Wraps the shared static dictionary without copying it. A missing key makes the indexer throw
    /// KeyNotFoundException, while TryGetValue returns false.
    /// </summary>
    public ResourceAliasMap() : base(entries) { }
}
