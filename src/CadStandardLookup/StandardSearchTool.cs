/*
 * Looks up catalog entries by an abbreviation argument, optionally narrowed by a standard, and
 * returns the outcome as nested dictionaries. Invoke checks the arguments and normalizes the
 * abbreviation. It asks the catalog for matches and, only if none come back, runs its own
 * ordered-fragment scan over every entry. Each hit is then serialized through a wrapper object.
 * Both failures and caught exceptions return the same two-key shape. The only shared state is the
 * injected catalog and logger, and a call to Invoke keeps nothing between calls.
 */
using a;
using D;
using ModelEntry = Status.SteelSection;
using WELBETOR.MCP.Core;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Text.Lookup;

namespace CadStandardLookup
{
    internal sealed class StandardSearchTool : IMcpTool
    {
        private readonly ILogger _logger;
        private readonly ObjectFinder _catalog;

        public string Name => StringTable.GetString92();

        public StandardSearchTool(ObjectFinder catalog, ILogger logger)
        {
            // Null catalog or logger is rejected here, so the other members use both without
            // further checks.
            _catalog = catalog ?? throw new ArgumentNullException(StringTable.GetString14());
            _logger = logger ?? throw new ArgumentNullException(StringTable.GetString16());
        }

        /// <summary>
        /// Several keys built here are reused by Invoke to read arguments and by Serialize to write
        /// fields, so renaming one side means changing the other to match.
        /// </summary>
        public Dictionary<string, object> Descriptor()
        {
            return new Dictionary<string, object>
            {
                [StringTable.GetString2()] = Name,
                [StringTable.GetString3()] = StringTable.GetString93(),
                [StringTable.GetString5()] = new Dictionary<string, object>
                {
                    [StringTable.GetString6()] = StringTable.GetString7(),
                    [StringTable.GetString8()] = new Dictionary<string, object>
                    {
                        [StringTable.GetString94()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString19(),
                            [StringTable.GetString3()] = StringTable.GetString95()
                        },
                        [StringTable.GetString96()] = new Dictionary<string, object>
                        {
                            [StringTable.GetString6()] = StringTable.GetString19(),
                            [StringTable.GetString3()] = StringTable.GetString97()
                        }
                    },
                    [StringTable.GetString30()] = new object[] { StringTable.GetString94() }
                }
            };
        }

        public Dictionary<string, object> Invoke(Dictionary<string, object> arguments)
        {
            try
            {
                _logger.Info(StringTable.GetString98());
                // The arguments are read here only for logging, separately from the checks below,
                // so an absent key is logged as null.
                _logger.Debug(StringTable.GetString99(), 
                    arguments.TryGetValue(StringTable.GetString94(), out var abbr) ? abbr : null,
                    arguments.TryGetValue(StringTable.GetString96(), out var std) ? std : null);

                // A missing key and a null value give one error. A value whose text is empty or
                // whitespace gives a different error below.
                if (!arguments.TryGetValue(StringTable.GetString94(), out var abbreviationValue) || abbreviationValue == null)
                    return ErrorResponse(StringTable.GetString100());

                var abbreviation = abbreviationValue.ToString();
                if (string.IsNullOrWhiteSpace(abbreviation))
                    return ErrorResponse(StringTable.GetString101());

                string standard = null;
                // The standard is optional. An absent key or a null value leaves it null, and the
                // fallback scan then skips its standard filter.
                if (arguments.TryGetValue(StringTable.GetString96(), out var standardValue))
                    standard = standardValue?.ToString();

                var normalizedAbbreviation = NormalizeAbbreviation(abbreviation);
                // The catalog search receives the normalized text and the raw standard, with the
                // other filters left null.
                List<ModelEntry> results = _catalog.SearchLite(normalizedAbbreviation, null, standard, null, null).ToList();

                if (results.Count == 0)
                {
                    // The fallback runs only when the catalog search found nothing. If it also
                    // finds nothing, results stays empty and the not-found reply follows.
                    var partialResults = FindPartialMatches(normalizedAbbreviation, standard);
                    if (partialResults.Count > 0)
                        results = partialResults;
                }

                if (results.Count == 0)
                {
                    _logger.Info(StringTable.GetString102());
                    return new Dictionary<string, object>
                    {
                        [StringTable.GetString103()] = false,
                        [StringTable.GetString69()] = StringTable.GetString104() + abbreviation + StringTable.GetString105()
                    };
                }

                _logger.Info(StringTable.GetString106());

                var profiles = results.Select(Serialize).ToList();
                return new Dictionary<string, object>
                {
                    [StringTable.GetString103()] = true,
                    [StringTable.GetString107()] = results.Count > 1,
                    [StringTable.GetString108()] = profiles
                };
            }
            catch (Exception ex)
            {
                // Any exception, whether from the catalog, normalization or serialization, is
                // logged with its details, and the caller gets only a fixed message.
                _logger.Warn(ex, StringTable.GetString109());
                return ErrorResponse(StringTable.GetString110());
            }
        }

        private string NormalizeAbbreviation(string abbreviation)
        {
            // The input is trimmed and uppercased before the pattern replacement, so " ipe 200 "
            // becomes "IPE 200" first. Stored abbreviations pass through the same steps, so both
            // sides compare in one form.
            return Regex.Replace(abbreviation.Trim().ToUpperInvariant(), StringTable.GetString111(), StringTable.GetString112());
        }

        private List<ModelEntry> FindPartialMatches(string normalizedAbbreviation, string standard)
        {
            var parts = normalizedAbbreviation.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Every catalog entry is loaded through an always-true predicate, so each fallback
            // costs time in proportion to the whole catalog.
            var allProfiles = _catalog.SearchLite(p => true).ToList();

            return allProfiles.Where(p => 
            {
                var normalizedStored = NormalizeAbbreviation(p.Description.Abbreviation);
                
                // The standard filter ignores case.
                if (!string.IsNullOrEmpty(standard) && !string.Equals(p.Description.Standard, standard, StringComparison.OrdinalIgnoreCase))
                    return false;

                // Parts must appear in order and must not overlap. For "IPE 200" against "IPE 200
                // A", IPE is found at 0, so the search moves to 3 and finds 200 at 4, which is a
                // match. Against "200 IPE", IPE is found at 4, and 200 is then searched from 7 and
                // is missing, so the entry is rejected. If normalization leaves no parts, the loop
                // is skipped and every entry that passes the standard filter matches.
                int currentPos = 0;
                foreach (var part in parts)
                {
                    int foundPos = normalizedStored.IndexOf(part, currentPos, StringComparison.OrdinalIgnoreCase);
                    if (foundPos < 0)
                        return false;
                    
                    currentPos = foundPos + part.Length;
                }
                return true;
            }).ToList();
        }

        private Dictionary<string, object> Serialize(ModelEntry profile)
        {
            // The entry is wrapped with two null arguments and a table string. The other overload
            // then reads all values through that wrapper.
            return Serialize(new ObjectHandle(profile, null, null, StringTable.GetString34()));
        }

        private Dictionary<string, object> Serialize(ObjectReference description)
        {
            var result = new Dictionary<string, object>
            {
                [StringTable.GetString113()] = description.Profile.Guid.ToString(),
                [StringTable.GetString94()] = description.Profile.Description.Abbreviation,
                [StringTable.GetString2()] = description.Profile.Description.Name,
                [StringTable.GetString96()] = description.Profile.Description.Standard ?? StringTable.GetString34(),
                [StringTable.GetString6()] = description.Profile.Description.Type.ToString(),
                [StringTable.GetString114()] = description.Profile.FilePath ?? StringTable.GetString34()
            };

            // The dimensions block is added only when the entry has Dimensions. Its values come
            // from the wrapper's properties, not straight from Dimensions.
            if (description.Profile.Dimensions != null)
            {
                var d = new Dictionary<string, object>
                {
                    [StringTable.GetString115()] = description.A,
                    [StringTable.GetString116()] = description.Weight,
                    [StringTable.GetString117()] = description.B,
                    [StringTable.GetString118()] = description.Bz,
                    [StringTable.GetString119()] = description.Radius,
                    [StringTable.GetString120()] = description.S,
                    [StringTable.GetString121()] = description.H,
                    [StringTable.GetString122()] = description.Hz,
                    [StringTable.GetString123()] = description.Area
                };
                result[StringTable.GetString124()] = d;
            }

            return result;
        }

        private Dictionary<string, object> ErrorResponse(string message)
        {
            // This has the same keys and false flag as the not-found reply, so callers can handle
            // every failure one way.
            return new Dictionary<string, object>
            {
                [StringTable.GetString103()] = false,
                [StringTable.GetString69()] = message
            };
        }
    }
}
