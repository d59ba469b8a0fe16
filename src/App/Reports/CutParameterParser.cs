/*
 * Converts between Blank table rows and the StockItem list held by CutParameters. It formats and
 * parses the dialog's text fields, always with one fixed culture, and grades a CutParameters
 * against the table rows. Parsing strips the same suffixes that the Write methods append, so
 * formatted text parses back. The alias members at the end forward one-to-one to the main members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using g;
using App.Reports.Strings;

namespace App.Reports {
    public sealed class CutParameterParser {
        /// <summary>
        /// Length given to new rows, and the result of CalcMaxTableItemLengthOf when the table is
        /// empty.
        /// </summary>
        public const double STANDART_BEAM_LENGTH = 6000d;

        /// <summary>
        /// Inclusive upper bound for the small integers checked by TryParseSheetNumber and by
        /// ValidateExportSettings' last step.
        /// </summary>
        private const int SHEETS_PER_PAGE = 2;

        /// <summary>
        /// The culture name comes from the string table. Every number formatted or parsed in this
        /// class uses this culture.
        /// </summary>
        private static readonly CultureInfo FORMAT_CULTURE = CultureInfo.GetCultureInfo(StringTable.GetText238());

        /// <summary>
        /// A new row replaces null material or profile with an empty string and starts at length
        /// 6000 with amount 0.
        /// </summary>
        public Blank CreateEmptyTableItem(string material, string profile) {
            return new Blank() {
                Material = ((material ?? string.Empty)),
                Profile = ((profile ?? string.Empty)),
                Length = STANDART_BEAM_LENGTH,
                Amount = 0d
            };
        }

        public Blank GetTableItemBy(
            IEnumerable<Blank> tableItems,
            string fromMaterial,
            string fromProfile
        ) {
            // Both fields must be equal, case-sensitively, after null becomes empty. The first
            // match is returned, or null when there is none or the sequence is null.
            return (tableItems ?? Enumerable.Empty<Blank>()).FirstOrDefault(
                (itm) => itm.Material == (fromMaterial ?? string.Empty) && itm.Profile == (fromProfile ?? string.Empty)
            );
        }

        /// <summary>
        /// Throws on null parameters. A null stock list gives an empty result. ToList makes the
        /// rows exist at once.
        /// </summary>
        public IEnumerable<Blank> CreateTableItemsFrom(CutParameters parameters) {
            if ((object)parameters == null) {
                throw new ArgumentNullException(StringTable.GetText126());
            }

            return (parameters.GetStockItems() ?? Enumerable.Empty<StockItem>())
                    .Select(x => new Blank() {
                        Profile = x.Profile,
                        Material = x.Material,
                        Amount = x.Amount,
                        Length = x.Length
                    }).ToList();
        }

        /// <summary>
        /// Each pair becomes an empty row, with First as the material and Second as the profile, at
        /// the default length.
        /// </summary>
        public IEnumerable<Blank> GetTableItemsCopyOf(IEnumerable<StringPair> pairs) {
            return (pairs ?? Enumerable.Empty<StringPair>()).Select(_toTableItem).ToList();
        }

        public void ApplyItemsToDocument(CutParameters parameters, IEnumerable<Blank> tableItems) {
            if ((object)parameters == null) {
                throw new ArgumentNullException(StringTable.GetText233());
            }

            // The document's stock list is replaced by the converted rows. A null table clears it
            // to an empty list.
            parameters.SetStockItems(_toBeamFor(tableItems).ToList());
        }

        /// <summary>
        /// An empty or null table gives 6000. Otherwise the longest row wins: rows of 3000 and 7500
        /// give 7500.
        /// </summary>
        public double CalcMaxTableItemLengthOf(IEnumerable<Blank> tableItems) {
            var items = (tableItems ?? Enumerable.Empty<Blank>()).ToList();
            if (items.Count <= 0) {
                return STANDART_BEAM_LENGTH;
            }

            return items.Max(x => x.Length);
        }

        public string WriteSheetNumber(int sheetNumber) {
            return sheetNumber.ToString(FORMAT_CULTURE);
        }

        /// <summary>
        /// Produces the number, a separator text and the first suffix. RemoveSheetNumberUnit strips
        /// that suffix again.
        /// </summary>
        public string WriteFirstInBatch(int number) {
            return WriteSheetNumber(number, StringTable.GetText234());
        }

        public string WriteSubsequentInBatch(int number) {
            return WriteSheetNumber(number, StringTable.GetText235());
        }

        public string WriteLengthField(double fieldValue) {
            return fieldValue.ToString(FORMAT_CULTURE) + StringTable.GetText9();
        }

        public string WriteOther(int number) {
            return WriteSheetNumber(number, StringTable.GetText236());
        }

        /// <summary>
        /// Accepts only 0 through 2 after the suffix is stripped. "3" parses but is rejected, and
        /// empty input fails.
        /// </summary>
        public bool TryParseSheetNumber(string input, out int retval) {
            return Int32.TryParse(RemoveSheetNumberUnit(input), System.Globalization.NumberStyles.Integer, FORMAT_CULTURE, out retval) && retval >= 0 && retval <= SHEETS_PER_PAGE;
        }

        public bool TryParseField(string input, out double result) {
            if (input is null) {
                result = default;
                return false;
            }
            // Commas become dots before parsing, so "1,5" and "1.5" reach the fixed culture as the
            // same text.
            return Double.TryParse(RemoveSheetNumberUnit(input).Trim().Replace(',', '.'), NumberStyles.Float, FORMAT_CULTURE, out result);
        }

        public bool TryParseInteger(string input, out int retval) {
            // Unlike TryParseSheetNumber, this applies no range check.
            return Int32.TryParse(RemoveSheetNumberUnit(input), System.Globalization.NumberStyles.Integer, FORMAT_CULTURE, out retval);
        }

        /// <summary>
        /// The material and profile fields must parse as 0..2, the four measures as numbers, and
        /// the batch field as an integer.
        /// </summary>
        public bool TryParseTableItem(string material, string profile, string amount, string totalLength, string cutAngle, bool isTableCheckBoxChecked, string cutOffset, string batchNumber, IEnumerable<Blank> tableItems, out CutParameters result) {
            result = null;

            // Parsing stops at the first failure. The result then stays null and the method
            // returns false.
            if (!TryParseSheetNumber(material, out int parsedMaterial)
                    || !TryParseSheetNumber(profile, out int parsedProfile)
                    || !TryParseField(amount, out double parsedAmount)
                    || !TryParseField(totalLength, out double parsedTotalLength)
                    || !TryParseField(cutAngle, out double parsedCutAngle)
                    || !TryParseField(cutOffset, out double parsedCutOffset)
                    || !TryParseInteger(batchNumber, out int parsedBatchNumber)) {
                return false;
            }

            result = new CutParameters(
                    parsedMaterial,
                    parsedProfile,
                    parsedAmount,
                    parsedTotalLength,
                    parsedCutAngle,
                    isTableCheckBoxChecked,
                    parsedCutOffset,
                    parsedBatchNumber,
                    _toBeamFor(tableItems).ToList()
             );

            return true;
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure decides the mode. Any row of zero or
        /// negative length gives Second. So do values out of range, and invalid Here/Steel values.
        /// A total length under three times the amount gives Third. Otherwise the result is First.
        /// </summary>
        public ModeKind ValidateExportSettings(CutParameters tableSettings, IEnumerable<Blank> tableItems) {
            if (tableSettings is null) {
                throw new ArgumentNullException(StringTable.GetText237());
            }

            var validatingTableItems = (tableItems ?? Enumerable.Empty<Blank>()).ToList();
            // An empty table gives 6000 here, so the upper limit below becomes 3000.
            double maxLength = CalcMaxTableItemLengthOf(tableItems);
            if (validatingTableItems.Any(x => x.Length <= 0.0)) {
                return ModeKind.Second;
            }

            // Each of the four values must lie in (0, maxLength/2]. With a longest row of 6000, an
            // offset of 3001 or 0 gives Second.
            if (tableSettings.CutOffset > maxLength / 2
                    || tableSettings.CutOffset <= 0d
                    || tableSettings.BatchNumber > maxLength / 2
                    || tableSettings.BatchNumber <= 0d
                    || tableSettings.Amount > maxLength / 2
                    || tableSettings.Amount <= 0d
                    || tableSettings.TotalLength > maxLength / 2
                    || tableSettings.TotalLength <= 0d) {
                return ModeKind.Second;
            }

            // For example, an amount of 10 with a total length of 25 gives Third, because 25 < 30.
            if (tableSettings.TotalLength < tableSettings.Amount * 3) {
                return ModeKind.Third;
            }

            // The integer material setting must also lie in (0, maxLength/2].
            if (tableSettings.Material <= 0 || tableSettings.Material > maxLength / 2) {
                return ModeKind.Second;
            }

            // Here and Steel must both stay within 0..2, the same range TryParseSheetNumber
            // accepts.
            if (tableSettings.Here() > SHEETS_PER_PAGE || tableSettings.Here() < 0 || tableSettings.Steel() > SHEETS_PER_PAGE || tableSettings.Steel() < 0) {
                return ModeKind.Second;
            }

            return ModeKind.First;
        }

        private static string WriteSheetNumber(int value, string input) {
            // The value, then the separator text, then the given suffix.
            return value.ToString(FORMAT_CULTURE) + StringTable.GetText5() + input;
        }

        /// <summary>
        /// Null or whitespace input gives an empty string, which then fails every integer parse.
        /// </summary>
        private static string RemoveSheetNumberUnit(string input) {
            if (string.IsNullOrWhiteSpace(input)) {
                return string.Empty;
            }

            string retval = input.Trim();
            foreach (var state in new[] {
                StringTable.GetText234(),
                StringTable.GetText235(),
                StringTable.GetText236()
            }) {
                // The match ignores case. Only the first matching suffix is removed, and the rest
                // is trimmed again.
                if (retval.EndsWith(state, StringComparison.OrdinalIgnoreCase)) {
                    return retval.Substring(0, retval.Length - state.Length).Trim();
                }
            }
            return retval;
        }

        private static IEnumerable<StockItem> _toBeamFor(IEnumerable<Blank> tableItems) {
            // The projection is lazy, and callers materialize it with ToList when they store it.
            return (tableItems ?? Enumerable.Empty<Blank>()).Select(x => {
                var retval = new StockItem();
                retval.Profile = x.Profile;
                retval.Material = x.Material;
                retval.Amount = x.Amount;
                retval.Length = x.Length;

                return retval;
            });
        }

        // The names the cut-stock dialog's view models call: each is one of the
        // members above; the three unit texts stand for decimal places of lengths, of angles and for counts.
        public Blank CreateBlank(string material, string profile) => CreateEmptyTableItem(material, profile);

        public IEnumerable<Blank> CreateBlanks(CutParameters parameters) => CreateTableItemsFrom(parameters);

        public Blank FindBlank(IEnumerable<Blank> blanks, string material, string profile) => GetTableItemBy(blanks, material, profile);

        public string FormatDecimalPlaces(int places) => WriteFirstInBatch(places);

        public string FormatAngle(int places) => WriteSubsequentInBatch(places);

        public string FormatInteger(int number) => WriteOther(number);

        public string FormatLength(double length) => WriteLengthField(length);

        public bool TryGetDecimalPlaces(string input, out int places) => TryParseSheetNumber(input, out places);

        /// <summary>
        /// Also rejects negative numbers, while zero passes.
        /// </summary>
        public bool TryGetNonNegative(string input, out double value) => TryParseField(input, out value) && value >= 0.0;

        /// <summary>
        /// Also rejects zero and negative integers.
        /// </summary>
        public bool TryGetPositiveInt(string input, out int value) => TryParseInteger(input, out value) && value > 0;

        /// <summary>
        /// The arguments pass in the same positions, so the first two land in the 0..2 fields and
        /// the last string is the batch number.
        /// </summary>
        public bool TryBuildParameter(string decimalPlacesLen, string decimalPlacesAngles, string startOffset, string minClampLen, string bladeThickness, bool isCutPositionLeft, string distBetweenCuts, string maxAmountOfCuts, IEnumerable<Blank> blanks, out CutParameters result) =>
            TryParseTableItem(decimalPlacesLen, decimalPlacesAngles, startOffset, minClampLen, bladeThickness, isCutPositionLeft, distBetweenCuts, maxAmountOfCuts, blanks, out result);

        public ModeKind EvaluateAccept(CutParameters parameters, IEnumerable<Blank> blanks) => ValidateExportSettings(parameters, blanks);

        /// <summary>
        /// Used by GetTableItemsCopyOf, so every copied pair starts with amount 0 and length 6000.
        /// </summary>
        private Blank _toTableItem(StringPair pair) {
            return this.CreateEmptyTableItem(pair.First(), pair.Second());
        }
    }
}
