/*
 * Read-only lookup from 75 StringTable keys to StringTable values, fixed when the type is first
 * used and shared by every instance. The mapping is many-to-one: 16 keys map to StringAt60, so
 * reverse lookup is not unique. For example, StringAt59, StringAt63 and StringAt183 all yield
 * StringAt60. The keys StringAt119, StringAt120 and StringAt141 also appear in ResourceAliasMap,
 * where they map to other entries, so the two maps give different results for them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using StringStore;

namespace ObjectsConverter.Localization;

/// <summary>
/// Словарь, описывающий соответствия реквизитов
/// </summary>
internal class ParameterAliasMap : ReadOnlyDictionary<string, string>
{
    /// <summary>
    /// Entries go in through the collection initializer, which calls Add. If any two key entries
    /// return equal strings, the static initializer throws ArgumentException, and every later use
    /// of ParameterAliasMap fails with TypeInitializationException. Keys are compared ordinally and
    /// case-sensitively, so keys that differ only in case stay distinct. Adding an entry means
    /// picking a key not already present; values may repeat freely.
    /// </summary>
    static readonly Dictionary<string, string> entries = new()
    {
        { StringTable.StringAt55(), StringTable.StringAt56() },
        { StringTable.StringAt57(), StringTable.StringAt58() },
        { StringTable.StringAt59(), StringTable.StringAt60() },
        { StringTable.StringAt61(), StringTable.StringAt62() },
        { StringTable.StringAt63(), StringTable.StringAt60() },
        { StringTable.StringAt64(), StringTable.StringAt65() },
        { StringTable.StringAt66(), StringTable.StringAt67() },
        { StringTable.StringAt68(), StringTable.StringAt69() },
        { StringTable.StringAt70(), StringTable.StringAt71() },
        { StringTable.StringAt72(), StringTable.StringAt73() },
        { StringTable.StringAt74(), StringTable.StringAt60() },
        { StringTable.StringAt75(), StringTable.StringAt76() },
        { StringTable.StringAt77(), StringTable.StringAt78() },
        { StringTable.StringAt79(), StringTable.StringAt80() },
        { StringTable.StringAt81(), StringTable.StringAt82() },
        { StringTable.StringAt83(), StringTable.StringAt84() },
        { StringTable.StringAt85(), StringTable.StringAt86() },
        { StringTable.StringAt87(), StringTable.StringAt88() },
        { StringTable.StringAt89(), StringTable.StringAt90() },
        { StringTable.StringAt91(), StringTable.StringAt92() },
        { StringTable.StringAt93(), StringTable.StringAt94() },
        { StringTable.StringAt95(), StringTable.StringAt96() },
        { StringTable.StringAt97(), StringTable.StringAt98() },
        { StringTable.StringAt99(), StringTable.StringAt100() },
        { StringTable.StringAt101(), StringTable.StringAt102() },
        { StringTable.StringAt103(), StringTable.StringAt104() },
        { StringTable.StringAt105(), StringTable.StringAt106() },
        { StringTable.StringAt107(), StringTable.StringAt108() },
        { StringTable.StringAt109(), StringTable.StringAt110() },
        { StringTable.StringAt111(), StringTable.StringAt112() },
        { StringTable.StringAt113(), StringTable.StringAt114() },
        { StringTable.StringAt115(), StringTable.StringAt116() },
        { StringTable.StringAt117(), StringTable.StringAt118() },
        { StringTable.StringAt119(), StringTable.StringAt60() },
        { StringTable.StringAt120(), StringTable.StringAt60() },
        { StringTable.StringAt121(), StringTable.StringAt122() },
        { StringTable.StringAt123(), StringTable.StringAt124() },
        { StringTable.StringAt125(), StringTable.StringAt126() },
        { StringTable.StringAt127(), StringTable.StringAt128() },
        { StringTable.StringAt129(), StringTable.StringAt60() },
        { StringTable.StringAt130(), StringTable.StringAt131() },
        { StringTable.StringAt132(), StringTable.StringAt133() },
        { StringTable.StringAt134(), StringTable.StringAt135() },
        { StringTable.StringAt136(), StringTable.StringAt60() },
        { StringTable.StringAt137(), StringTable.StringAt60() },
        { StringTable.StringAt138(), StringTable.StringAt139() },
        { StringTable.StringAt140(), StringTable.StringAt60() },
        { StringTable.StringAt141(), StringTable.StringAt60() },
        { StringTable.StringAt142(), StringTable.StringAt60() },
        { StringTable.StringAt143(), StringTable.StringAt144() },
        { StringTable.StringAt145(), StringTable.StringAt146() },
        { StringTable.StringAt147(), StringTable.StringAt148() },
        { StringTable.StringAt149(), StringTable.StringAt150() },
        { StringTable.StringAt151(), StringTable.StringAt152() },
        { StringTable.StringAt153(), StringTable.StringAt154() },
        { StringTable.StringAt155(), StringTable.StringAt156() },
        { StringTable.StringAt157(), StringTable.StringAt158() },
        { StringTable.StringAt159(), StringTable.StringAt160() },
        { StringTable.StringAt161(), StringTable.StringAt162() },
        { StringTable.StringAt163(), StringTable.StringAt164() },
        { StringTable.StringAt165(), StringTable.StringAt166() },
        { StringTable.StringAt167(), StringTable.StringAt168() },
        { StringTable.StringAt169(), StringTable.StringAt170() },
        { StringTable.StringAt171(), StringTable.StringAt172() },
        { StringTable.StringAt173(), StringTable.StringAt174() },
        { StringTable.StringAt175(), StringTable.StringAt60() },
        { StringTable.StringAt176(), StringTable.StringAt60() },
        { StringTable.StringAt177(), StringTable.StringAt60() },
        { StringTable.StringAt178(), StringTable.StringAt60() },
        { StringTable.StringAt179(), StringTable.StringAt180() },
        { StringTable.StringAt181(), StringTable.StringAt182() },
        { StringTable.StringAt183(), StringTable.StringAt60()},
        { StringTable.StringAt184(), StringTable.StringAt185()},
        { StringTable.StringAt186(), StringTable.StringAt187() },
        { StringTable.StringAt188(), StringTable.StringAt189() }
    };

    /// <summary>
    /// Every instance wraps the same static dictionary, so all instances always agree. The indexer
    /// throws KeyNotFoundException for a missing key, while TryGetValue returns false. Because the
    /// wrapper is read-only, the shared table cannot be changed through any instance.
    /// </summary>
    public ParameterAliasMap() : base(entries)
    {
    }
}
