/*
 * Converts 3D fragments that carry a conversion request attribute into new objects built by an
 * operation factory. Run first finds the requested fragments. Save then processes them one by one
 * inside a single document change session. For each fragment, BuildSettings reads its attributes
 * into label settings and TransformFragment passes them on as a lookup request; a successful
 * result is tagged with the source fragment's id. A failure in one fragment becomes a diagnostic
 * and does not stop the loop, while a failure of the whole pass cancels the changes and is
 * reported by Run, which publishes all collected diagnostics at the end.
 */
using a;
using c;
using D;
using App.FragmentModel;
using ObjectsConverter.Localization;
using NLog;
using StringStore;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.ExternalImport
{
    internal class FragmentProcessor : ModelOperationBase, IExportNotifier, IConversionHost, IDisposable
    {
        /// <summary>
        /// Substrings searched for in attribute names to find the fragment attached at a
        /// connection's start or end; they are read once, when the type is initialised.
        /// </summary>
        private static readonly string startLinkAttribute = StringTable.StartLinkAttribute();
        private static readonly string endLinkAttribute = StringTable.EndLinkAttribute();
        /// <summary>
        /// Regular expression texts matched against attribute names to find the fragment behind a
        /// start or end link; BuildSettings builds a new Regex from them each time it needs one.
        /// </summary>
        private static readonly string startLinkPattern = StringTable.StartLinkPattern();
        private static readonly string endLinkPattern = StringTable.EndLinkPattern();
        /// <summary>
        /// Any attribute whose name contains this text turns the header's third toggle on.
        /// </summary>
        private static readonly string exportMarker = StringTable.ExportMarker();

        private readonly IDocumentContext documentContext;
        private readonly LabelWriter labelWriter;
        /// <summary>
        /// Maps attribute names back to the keys under which fragment attributes are read, through
        /// Key.
        /// </summary>
        private readonly ReverseNameMap reverseNameMap;
        /// <summary>
        /// Builds the source of the records created for linked fragments.
        /// </summary>
        private readonly FirstStep firstStep;
        /// <summary>
        /// Executes the lookup request built for each fragment.
        /// </summary>
        private readonly IOperationFactory operationFactory;

        public FragmentProcessor(
            ILogger logger,
            ConverterOptions options,
            IDocumentContext documentContext,
            LabelWriter labelWriter,
            ReverseNameMap reverseNameMap,
            FirstStep firstStep,
            IOperationFactory operationFactory) : base(logger, options)
        {
            this.documentContext = documentContext;
            this.labelWriter = labelWriter;
            this.reverseNameMap = reverseNameMap;
            this.firstStep = firstStep;
            this.operationFactory = operationFactory;
        }

        /// <summary>
        /// Returns OK only when both the search and the save pass complete. Any exception they
        /// rethrow is logged, turned into a generic error diagnostic and reported as ERROR instead
        /// of escaping.
        /// </summary>
        public override ConversionOutcome Run(Document doc)
        {
            var sw = new Stopwatch();
            sw.Start();
            try
            {
                Logger.Info(StringTable.OperationStarted());
                var fragments = FindFragmentsToConvert(doc);
                Save(doc, fragments);
                Logger.Info(StringTable.ConvertFinished());

                return ConversionOutcome.OK;
            }
            catch (Exception ex)
            {
                ErrorLogger.LogException(Logger, StringTable.OperationFailed(), ex);

                AddDiagnostic(
                    new DiagnosticsMessage(
                        DiagnosticsMessageType.Error,
                        ObjectsConverter.Localization.Messages.Message_ObjectsConverter_Failed
                    )
                );

                return ConversionOutcome.ERROR;
            }
            finally
            {
                // Ends a change session still open on any path out of the method, so the document
                // is not left in editing state; diagnostics are published last, after success and
                // failure alike.
                if (doc.IsChanging())
                    doc.EndChanges();

                sw.Stop();
                Logger.Info(StringTable.ElapsedTime(), sw.Elapsed);

                PublishDiagnostics(doc);
            }
        }

        protected override void Finish(bool completed)
        {
        }

        private Fragment3D[] FindFragmentsToConvert(Document doc)
        {
            var sw = new Stopwatch();
            sw.Start();
            try
            {
                Logger.Debug(StringTable.SearchStarted());

                // Selects every fragment of the document that carries the AttributeKeyD attribute,
                // whatever its value; ToArray takes this list once, before Save opens its change
                // session.
                var fragments = GetFragments(doc)
                    .Where(IsConvertRequested)
                    .ToArray();

                Logger.Debug(StringTable.SearchFinished());
                return fragments;
            }
            catch (Exception ex)
            {
                ErrorLogger.LogException(Logger, StringTable.SearchFailed(), ex);
                // Rethrown after logging so Run reports the failure; Save is not reached.
                throw;
            }
            finally
            {
                sw.Stop();
                Logger.Debug(StringTable.SearchElapsedTime(), sw.Elapsed);
            }
        }

        private void Save(Document doc, Fragment3D[] sourceFragments)
        {
            var sw = new Stopwatch();
            sw.Start();
            try
            {
                Logger.Debug(StringTable.OperationStarted());
                TFlex.Application.ActiveMainWindow.StatusBar.Command = ObjectsConverter.Localization.Messages.Message_StatusBarText_ObjectsConverterPlugin;

                // Opens a change session only if none is open, so all fragment edits below belong
                // to one session.
                if (!doc.IsChanging())
                    doc.BeginChanges(StringTable.EditOperationName());

                // Capacity matches the number of requested fragments, but only those that
                // transform successfully are added; for example, three requested with two
                // successes leaves two entries.
                var createdFragments = new List<Fragment3D>(sourceFragments.Length);

                foreach (var sourceFragment in sourceFragments)
                {
                    // TransformFragment catches its own errors and returns false, so a failing
                    // fragment is skipped and the loop goes on with the next one.
                    if (TransformFragment(doc, sourceFragment))
                    {
                        sourceFragment.VisibleInScene = false;

                        // The query runs over the whole document after each success, so fragments
                        // with the flag attribute, including those already found in earlier
                        // iterations, are hidden and passed to AddObjects again.
                        var relatedFragments = GetFragments(doc)
                            .Where(fragment => Fragment3DExtensions.HasFlagAttribute(fragment))
                            .ToArray();
                        foreach (var fragment in relatedFragments)
                            fragment.VisibleInScene = false;
                        AddObjects(relatedFragments);
                        createdFragments.Add(sourceFragment);
                    }
                }

                // Passes on the source fragments, now hidden, whose transformation succeeded.
                AddObjects(createdFragments);

                Logger.Debug(StringTable.SaveFinished());
            }
            catch (Exception ex)
            {
                ErrorLogger.LogException(Logger, StringTable.OperationFailed(), ex);
                // Only a ConversionException carries its own diagnostic; other exceptions are
                // reported through Run's generic error message.
                if (ex is ConversionException conversionException)
                    AddDiagnostic(conversionException.Diagnostic);

                // Cancels the session's edits before rethrowing; the finally block then ends a
                // session only if one is still open.
                if (doc.IsChanging())
                    doc.CancelChanges();

                throw;
            }
            finally
            {
                if (doc.IsChanging())
                    doc.EndChanges();
                sw.Stop();
                Logger.Debug(StringTable.ElapsedTime(), sw.Elapsed);
            }
        }

        private bool TransformFragment(Document doc, Fragment3D fragment)
        {
            try
            {
                var settings = BuildSettings(fragment);
                // The request combines the document, the settings read from the fragment's
                // attributes and the fragment's TargetLCS.
                var request = new LookupRequest(doc, settings, fragment.TargetLCS);
                var result = operationFactory.Execute(request);

                // A null result, or a result whose Result is null, counts as a plain failure:
                // false is returned with no diagnostic.
                if (result?.Result != null)
                {
                    // Tags the created Cut with the source fragment's object id as text, linking
                    // the result back to the fragment it came from.
                    result.Result.Cut.GetAttributes().SetTextAttribute(
                        AttributeKeys.AttributeKeyE,
                        fragment.ObjectId.ToString());
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // A ConversionException adds its own diagnostic without being logged. Any other
                // exception is logged with the fragment's id appended and reported with a generic
                // message tied to the fragment. Either way false is returned, so Save continues.
                if (ex is ConversionException conversionException)
                    AddDiagnostic(conversionException.Diagnostic);
                else
                {
                    ErrorLogger.LogException(Logger, StringTable.FragmentConversionError() + fragment?.ObjectId, ex);
                    AddDiagnostic(
                        new DiagnosticsMessage(
                            DiagnosticsMessageType.Error,
                            ObjectsConverter.Localization.Messages.Message_FragmentConversion_Failed,
                            fragment
                        )
                    );
                }
                return false;
            }
        }

        /// <summary>
        /// Only the presence of the attribute matters; its value is not read.
        /// </summary>
        private bool IsConvertRequested(Fragment3D fragment) =>
            fragment.GetAttributes().HaveAttribute(AttributeKeys.AttributeKeyD);

        /// <summary>
        /// Attribute names pass through this reverse lookup before they are used to read values.
        /// </summary>
        private string Key(string name) => reverseNameMap.ReverseLookup(name);

        private LabelSettings BuildSettings(Fragment3D fragment)
        {
            // Every value below is read from the fragment's own attributes into the first style
            // and the settings; First() throws if the new settings have no style.
            var settings = new LabelSettings(documentContext, null);
            var style = settings.Styles.First();

            style.Name = AttributeReader.ReadText(fragment, Key(StringTable.StringAt74()));
            ValueWriter.Assign(style.Height, AttributeReader.ReadValue(fragment, Key(StringTable.HeightKey())));
            ValueWriter.Assign(style.Width, AttributeReader.ReadValue(fragment, Key(StringTable.WidthKey())));
            // Kind is parsed before GetExportKind is called, because the export kind depends on
            // it.
            settings.Kind = ParseFragmentKind(AttributeReader.ReadText(fragment, Key(StringTable.KindKey())));
            settings.Export = GetExportKind(fragment.SourceLCSName, settings.Kind);
            ValueWriter.Assign(style.Depth, AttributeReader.ReadValue(fragment, Key(StringTable.DepthKey())));
            // Integer attributes become booleans by comparison with 1: the value 1 gives true,
            // while 0, 2 or any other value gives false.
            style.IsVisible = AttributeReader.ReadValue(fragment, Key(StringTable.VisibleKey())).IntValue == 1;
            // Read here but applied only after the rest of the style is complete, further below.
            bool shown = AttributeReader.ReadValue(fragment, Key(StringTable.ShownKey())).IntValue == 1;
            style.IsLocked = AttributeReader.ReadValue(fragment, Key(StringTable.LockedKey())).IntValue == 1;
            ValueWriter.Assign(style.Angle, AttributeReader.ReadValue(fragment, Key(StringTable.AngleKey())));
            ValueWriter.Assign(settings.FirstValue, AttributeReader.ReadValue(fragment, Key(StringTable.FirstValueKey())));
            ValueWriter.Assign(settings.SecondValue, AttributeReader.ReadValue(fragment, Key(StringTable.SecondValueKey())));
            ValueWriter.Assign(style.OffsetX, AttributeReader.ReadValue(fragment, Key(StringTable.OffsetXKey())));
            ValueWriter.Assign(style.OffsetY, AttributeReader.ReadValue(fragment, Key(StringTable.OffsetYKey())));
            ValueWriter.Assign(style.OffsetZ, AttributeReader.ReadValue(fragment, Key(StringTable.OffsetZKey())));
            ValueWriter.Assign(style.Spacing, AttributeReader.ReadValue(fragment, Key(StringTable.SpacingKey())));
            // The stored integer is cast directly to LabelAlignment, so its numbering must match
            // the enum's.
            style.Alignment = (LabelAlignment)AttributeReader.ReadValue(fragment, Key(StringTable.AlignmentKey())).IntValue;
            style.IsHighlighted = false;
            style.ShowBorder = AttributeReader.ReadValue(fragment, Key(StringTable.ShowBorderKey())).IntValue == 1;
            style.ShowLeader = AttributeReader.ReadValue(fragment, Key(StringTable.ShowLeaderKey())).IntValue == 1;

            style.Header.Primary.FirstToggle = (ToggleState)AttributeReader.ReadValue(fragment, Key(StringTable.FirstToggleKey())).IntValue;
            style.Header.Primary.SecondToggle = (ToggleState)AttributeReader.ReadValue(fragment, Key(StringTable.SecondToggleKey())).IntValue;
            // Checked by substring over all attribute names, not through Key, so any attribute
            // whose name contains the marker counts.
            style.Header.Primary.ThirdToggle = fragment.GetAttributes().Any(attribute => attribute.Name.Contains(exportMarker))
                ? ToggleState.On
                : ToggleState.Off;
            ValueWriter.Assign(style.Header.Primary.Size, AttributeReader.ReadValue(fragment, Key(StringTable.TextParameterKey())));

            LabelText headerText = style.Header.Primary;
            // The number attribute becomes the header text in decimal; for example, 12 gives "12".
            int number = AttributeReader.ReadValue(fragment, Key(StringTable.NumberKey())).IntValue;
            headerText.Value = number.ToString();
            // Copied after Size and Value are set, so the secondary header gets both.
            style.Header.Secondary.CopyFrom(style.Header.Primary);

            settings.Count = AttributeReader.ReadValue(fragment, Key(StringTable.CountKey())).IntValue;
            ValueWriter.Assign(style.LineWidth, AttributeReader.ReadValue(fragment, Key(StringTable.LineWidthKey())));
            ValueWriter.Assign(style.LineLength, AttributeReader.ReadValue(fragment, Key(StringTable.LineLengthKey())));
            style.LineStyle = AttributeReader.ReadValue(fragment, Key(StringTable.LineStyleKey()));
            ValueWriter.Assign(style.TextHeight, AttributeReader.ReadValue(fragment, Key(StringTable.TextHeightKey())));
            ValueWriter.Assign(style.TextWidth, AttributeReader.ReadValue(fragment, Key(StringTable.TextWidthKey())));
            ValueWriter.Assign(style.TextAngle, AttributeReader.ReadValue(fragment, Key(StringTable.TextAngleKey())));

            settings.StartLinkRequested = AttributeReader.ReadValue(fragment, Key(StringTable.StartLinkKey())).IntValue == 1;
            settings.EndLinkRequested = AttributeReader.ReadValue(fragment, Key(StringTable.EndLinkKey())).IntValue == 1;
            ValueWriter.Assign(settings.StartConnection.Value, AttributeReader.ReadValue(fragment, Key(StringTable.StartValueKey())));
            ValueWriter.Assign(settings.EndConnection.Value, AttributeReader.ReadValue(fragment, Key(StringTable.EndValueKey())));
            settings.StartConnection.IsEnabled = AttributeReader.ReadValue(fragment, Key(StringTable.StartEnabledKey())).IntValue == 1;
            settings.EndConnection.IsEnabled = AttributeReader.ReadValue(fragment, Key(StringTable.EndEnabledKey())).IntValue == 1;

            ValueWriter.Assign(style.Margin, AttributeReader.ReadValue(fragment, Key(StringTable.MarginKey())));
            ValueWriter.Assign(style.Padding, AttributeReader.ReadValue(fragment, Key(StringTable.PaddingKey())));
            ValueWriter.Assign(style.Gap, AttributeReader.ReadValue(fragment, Key(StringTable.GapKey())));
            // Format goes through value extraction and conversion rather than through
            // ValueWriter.Assign.
            style.Format = ValueConverter.Convert(ValueWriter.Extract(AttributeReader.ReadValue(fragment, Key(StringTable.FormatKey()))));

            // When the height or width is bound to a variable, that variable's expression is also
            // copied into the style.
            if (style.Height.Variable != null)
                style.HeightExpression = style.Height.Variable.Expression;
            if (style.Width.Variable != null)
                style.WidthExpression = style.Width.Variable.Expression;

            // Copied after the header is complete, so the footer gets the final primary header
            // text and size.
            style.Footer.Primary.CopyFrom(style.Header.Primary);

            // When shown is off, both the style's and the settings' flags are turned off; when it
            // is on, only the style's flag is set and the settings' flag is left as it was.
            if (shown)
            {
                style.Flags.Shown = ToggleState.On;
            }
            else
            {
                style.Flags.Shown = ToggleState.Off;
                settings.Flags.Shown = ToggleState.Off;
            }

            // Nothing after this call changes the style, so the link and connection data resolved
            // below do not affect what is written.
            labelWriter.Write(style);

            Fragment3D startFragment = null;
            Fragment3D endFragment = null;

            // Only the first attribute whose name contains the start marker is used. Its value is
            // converted to double and then truncated to ulong as an object id, so 4821.0 gives id
            // 4821; an object that is not a Fragment3D leaves startFragment null.
            if (settings.StartConnection.IsAttached)
            {
                foreach (ModelAttribute attribute in fragment.GetAttributes())
                {
                    if (attribute.Name.Contains(startLinkAttribute))
                    {
                        startFragment = fragment.Document.GetObjectById(ObjectId.Create((ulong)(double)attribute.Value)) as Fragment3D;
                        break;
                    }
                }
            }

            if (settings.EndConnection.IsAttached)
            {
                foreach (ModelAttribute attribute in fragment.GetAttributes())
                {
                    if (attribute.Name.Contains(endLinkAttribute))
                    {
                        endFragment = fragment.Document.GetObjectById(ObjectId.Create((ulong)(double)attribute.Value)) as Fragment3D;
                        break;
                    }
                }
            }

            // The first attribute name matching the pattern identifies the linked fragment, whose
            // id is read the same way as the attachment ids above.
            if (settings.HasStartLink)
            {
                Fragment3D linkedFragment = null;
                var pattern = new Regex(startLinkPattern);
                foreach (ModelAttribute attribute in fragment.GetAttributes())
                {
                    if (pattern.IsMatch(attribute.Name))
                    {
                        linkedFragment = fragment.Document.GetObjectById(ObjectId.Create((ulong)(double)attribute.Value)) as Fragment3D;
                        break;
                    }
                }

                if (linkedFragment != null)
                {
                    // The record's source comes from firstStep and its Guid becomes StartGuid; the
                    // name is read from the linked fragment's own attributes.
                    var record = new FragmentRecord(firstStep.Create(linkedFragment), null, null, linkedFragment.SourceLCSName);
                    settings.StartSource = record;
                    settings.StartName = AttributeReader.ReadText(linkedFragment, Key(StringTable.StringAt74()));
                    settings.StartGuid = record.Source.Guid;
                }
            }

            // Mirrors the start link, using the end pattern and the end fields.
            if (settings.HasEndLink)
            {
                Fragment3D linkedFragment = null;
                var pattern = new Regex(endLinkPattern);
                foreach (ModelAttribute attribute in fragment.GetAttributes())
                {
                    if (pattern.IsMatch(attribute.Name))
                    {
                        linkedFragment = fragment.Document.GetObjectById(ObjectId.Create((ulong)(double)attribute.Value)) as Fragment3D;
                        break;
                    }
                }

                if (linkedFragment != null)
                {
                    var record = new FragmentRecord(firstStep.Create(linkedFragment), null, null, linkedFragment.SourceLCSName);
                    settings.EndSource = record;
                    settings.EndName = AttributeReader.ReadText(linkedFragment, Key(StringTable.StringAt74()));
                    settings.EndGuid = record.Source.Guid;
                }
            }

            // Connection flags and names are read only after both link records are set, from the
            // fragments found through the attachment attributes.
            if (startFragment != null)
            {
                ApplyConnection(settings, startFragment, true);
                settings.StartConnection.Name = AttributeReader.ReadText(startFragment, Key(StringTable.StringAt74()));
            }

            if (endFragment != null)
            {
                ApplyConnection(settings, endFragment, false);
                settings.EndConnection.Name = AttributeReader.ReadText(endFragment, Key(StringTable.StringAt74()));
            }

            return settings;
        }

        /// <summary>
        /// Reads the attached fragment's flags into the flags of the connection's start or end,
        /// as isStart says.
        /// </summary>
        private void ApplyConnection(LabelSettings settings, Fragment3D fragment, bool isStart)
        {
            // Both ends read the same suffixed keys, so they differ only in the fragment read and
            // the flags object written.
            LabelFlags flags = isStart ? settings.StartConnection.Flags : settings.EndConnection.Flags;
            ReadFlagValues(fragment, flags, StringTable.StringAt60());
            ReadFlagToggles(fragment, flags, StringTable.StringAt60());
        }

        private void ReadFlagValues(Fragment3D fragment, LabelFlags flags, string suffix)
        {
            // The suffix is appended after the reverse lookup, so only the base name goes through
            // reverseNameMap; values are stored as read, not through ValueWriter.Assign.
            flags.Length = AttributeReader.ReadValue(fragment, Key(StringTable.FlagLengthKey()) + suffix);
            flags.Width = AttributeReader.ReadValue(fragment, Key(StringTable.FlagWidthKey()) + suffix);
            flags.Height = AttributeReader.ReadValue(fragment, Key(StringTable.FlagHeightKey()) + suffix);
            flags.OffsetX = AttributeReader.ReadValue(fragment, Key(StringTable.FlagOffsetXKey()) + suffix);
            flags.OffsetY = AttributeReader.ReadValue(fragment, Key(StringTable.FlagOffsetYKey()) + suffix);
            flags.OffsetZ = AttributeReader.ReadValue(fragment, Key(StringTable.FlagOffsetZKey()) + suffix);
        }

        private void ReadFlagToggles(Fragment3D fragment, LabelFlags flags, string suffix)
        {
            // Each toggle is On only for the integer 1 and Off for any other value.
            flags.Enabled = AttributeReader.ReadValue(fragment, Key(StringTable.FlagEnabledKey()) + suffix).IntValue == 1 ? ToggleState.On : ToggleState.Off;
            flags.Shown = AttributeReader.ReadValue(fragment, Key(StringTable.ShownKey()) + suffix).IntValue == 1 ? ToggleState.On : ToggleState.Off;
            flags.Mirrored = AttributeReader.ReadValue(fragment, Key(StringTable.FlagMirroredKey()) + suffix).IntValue == 1 ? ToggleState.On : ToggleState.Off;
            flags.Flipped = AttributeReader.ReadValue(fragment, Key(StringTable.FlagFlippedKey()) + suffix).IntValue == 1 ? ToggleState.On : ToggleState.Off;
            flags.Locked = AttributeReader.ReadValue(fragment, Key(StringTable.FlagLockedKey()) + suffix).IntValue == 1 ? ToggleState.On : ToggleState.Off;
        }

        /// <summary>
        /// Combines the source name with the kind; for example, the second source name with Simple
        /// gives SecondSimple. Any other source name, or a kind not listed, gives None.
        /// </summary>
        private static ExportKind GetExportKind(string sourceName, FragmentKind kind)
        {
            if (sourceName == StringTable.FirstSourceName())
            {
                switch (kind)
                {
                    case FragmentKind.Standard:
                        return ExportKind.FirstStandard;
                    case FragmentKind.Simple:
                        return ExportKind.FirstSimple;
                    case FragmentKind.Extended:
                        return ExportKind.FirstExtended;
                }
                return ExportKind.None;
            }

            if (sourceName == StringTable.SecondSourceName())
            {
                switch (kind)
                {
                    case FragmentKind.Standard:
                        return ExportKind.SecondStandard;
                    case FragmentKind.Simple:
                        return ExportKind.SecondSimple;
                    case FragmentKind.Extended:
                        return ExportKind.SecondExtended;
                }
            }

            return ExportKind.None;
        }

        internal static FragmentKind ParseFragmentKind(string value)
        {
            // Comparisons are exact and case-sensitive; any text matching none of the three names
            // falls back to Standard, so the result is one of the three kinds GetExportKind maps.
            if (value == StringTable.StandardKindName())
                return FragmentKind.Standard;
            if (value == StringTable.SimpleKindName())
                return FragmentKind.Simple;
            if (value == StringTable.ExtendedKindName())
                return FragmentKind.Extended;
            return FragmentKind.Standard;
        }
    }
}
