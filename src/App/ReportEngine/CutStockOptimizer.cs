/*
 * Runs a cut-stock optimization for profile parts of a document and writes the resulting cut
 * sheets back into it. Optimize loads parameters from application settings, shows a modal window,
 * and saves the accepted parameters. It then groups the selected items by an outer key and a
 * profile key. ProcessGroups builds pieces and a request for each group, runs the optimizer,
 * rounds the results and hands them to WriteCutSheets. The cutParameters, template and
 * SelectedParams fields are set in Optimize before ProcessGroups reads them, so the processing
 * methods only work after that sequence.
 */
namespace App.ReportEngine;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WELBETOR.RalreRio.Plugins.Documentation;
using WELBETOR.RalreRio.Plugins.Documentation.Ui;
using NLog;
using TFlex.Model;
using TFlex.Model.Model3D;
using App.Reports;
using App.Reports.Strings;

public class CutStockOptimizer
{
    /// <summary>
    /// Used both for geometry lookups in GetPieces and GroupByMaterial and for building the name
    /// resolver given to the window.
    /// </summary>
    private readonly D.ExportContext exportContext;
    private readonly ILogger logger;
    /// <summary>
    /// One optimizer instance is reused for every group in a run.
    /// </summary>
    private readonly b.CutOptimizer optimizer = new b.CutOptimizer();

    /// <summary>
    /// Filled from settings, then replaced by the window's accepted values; ProcessGroups and
    /// WriteCutSheets read it afterwards.
    /// </summary>
    private g.CutParameters cutParameters;
    /// <summary>
    /// Set from the window's selection; WriteCutSheets uses it to choose between two template
    /// names.
    /// </summary>
    private CutPatternTemplateFile template;
    /// <summary>
    /// Null until Optimize receives a non-empty stock list; while null, every group falls back to
    /// default stock values.
    /// </summary>
    private CutStockParamsList selectedParams;

    public CutStockOptimizer(D.ExportContext profilesProvider, ILogger logger)
    {
        exportContext = profilesProvider ?? throw new System.ArgumentNullException(StringTable.GetText0());
        this.logger = logger ?? throw new System.ArgumentNullException(StringTable.GetText1());
    }

    public CutStockParamsList SelectedParams
    {
        get => selectedParams;
        private set => selectedParams = value;
    }

    [SuppressMessage("Design", "CA1031", Justification = "Ошибки обработки документа требуется перехватить и сообщить пользователю в нотификации.")]
    public void Optimize(Document document)
    {
        if (document == null) throw new ArgumentNullException(StringTable.GetText2());

        ModelStructure structure = ModelStructure.Create(document);

        // Starts from an empty stock list, with any values stored in settings applied on top.
        cutParameters = LoadParameters(new CutStockParamsList());

        NameResolver cutStockService = CutContextFactory.A(exportContext);

        using (CutStockOptimizationWindow window = new(document, structure, cutParameters, cutStockService))
        {
            // Any result other than true returns without saving settings or touching the document.
            if (window.ShowDialog() != true) return;

            // A null selection is treated the same as an empty one.
            var selectedItems = window.Context.SelectedReportItems?.ToArray() ?? Array.Empty<IProductItem>();
            if (selectedItems.Length == 0)
            {
                MessageBox.Show(E.BomFieldNames.Cj(), E.BomFieldNames.CD());
                return;
            }

            // If the window returns no accepted parameters, the values loaded from settings stay
            // in use.
            cutParameters = window.Context.AcceptedCutStockParams ?? cutParameters;
            template = window.Context.Parameters.SelectedTemplate;

            // Saved before any group is processed, so the chosen values persist even if later
            // optimization fails.
            SaveParameters(cutParameters);

            // An empty or null list leaves SelectedParams as it was, which may still be null.
            if (cutParameters.E() != null && cutParameters.E().Count > 0)
                SelectedParams = new CutStockParamsList(cutParameters.E());

            var groups = GroupByMaterial(selectedItems, exportContext);
            ProcessGroups(document, groups);
        }
    }

    /// <summary>
    /// A failing group shows a message, sets hasErrors and is skipped, while the remaining groups
    /// still run; the summary is shown only if at least one group succeeds.
    /// </summary>
    private void ProcessGroups(Document document, Dictionary<string, Dictionary<string, List<IProductItem>>> groups)
    {
        StringBuilder logBuilder = new();
        long grandTotalWeight = 0;
        int grandTotalBeams = 0;
        int processedGroups = 0;
        bool hasErrors = false;

        foreach (var orderKvp in groups)
        {
            string orderNumber = orderKvp.Key;
            foreach (var profileKvp in orderKvp.Value)
            {
                string profileMarking = profileKvp.Key;

                // The first stock entry whose keys match both the outer and inner group key is
                // used; that same object later receives the group's total.
                g.StockItem cutStockItem = SelectedParams?.FirstOrDefault(item => item.a() == orderNumber && item.B() == profileMarking);
                if (cutStockItem == null)
                {
                    // Without a stored entry, the defaults match CutStockParamsList: 6000.0 and
                    // 0.0.
                    cutStockItem = new g.StockItem();
                    cutStockItem.A(orderNumber);
                    cutStockItem.a(profileMarking);
                    cutStockItem.A(6000.0);
                    cutStockItem.a(0.0);
                }

                // The lazy GetPieces iterator is materialized once, so geometry is resolved only
                // once for all of the checks below.
                List<b.CutPiece> workpieces = GetPieces(document, profileKvp.Value).ToList();
                if (workpieces.Count == 0)
                {
                    MessageBox.Show(E.BomFieldNames.CK(), E.BomFieldNames.CD());
                    hasErrors = true;
                    continue;
                }

                if (workpieces.Any(w => w.E() == 0))
                {
                    MessageBox.Show(E.BomFieldNames.Cl(), E.BomFieldNames.CD());
                    hasErrors = true;
                    continue;
                }

                // The group is rejected if any piece's a() value is larger than the stock entry's
                // A() value.
                if (workpieces.Any(w => w.a() > cutStockItem.A()))
                {
                    MessageBox.Show(E.BomFieldNames.Cm(), E.BomFieldNames.CD());
                    hasErrors = true;
                    continue;
                }

                // Taken from the first usable item in the group; if none resolves, GetSectionSize
                // returns 100.0.
                double beamLength = GetSectionSize(document, profileKvp.Value, exportContext);
                b.CutRequest blank = new();
                blank.A(cutStockItem.A());
                blank.a(cutParameters.C());
                blank.B(cutParameters.B());
                blank.b(cutParameters.b());
                blank.A(cutParameters.c());
                blank.C(cutParameters.D());
                blank.c(beamLength);
                blank.A(b.CutMode.Optimal);
                // A non-positive d() setting is replaced by 99.
                blank.b(cutParameters.d() > 0 ? cutParameters.d() : 99);

                var patternList = optimizer.Optimize(workpieces, blank).ToList();
                if (patternList.Count == 0)
                {
                    MessageBox.Show(E.BomFieldNames.CJ(), E.BomFieldNames.CD());
                    hasErrors = true;
                    continue;
                }

                // Rounding happens before totals and sheets, so both use the rounded values.
                RoundResults(patternList, cutParameters.A(), cutParameters.a());
                // Each value is cast to long before summing, so fractions are truncated per
                // pattern: 2.7 and 3.9 give 2 + 3 = 5.
                long totalWeight = patternList.Sum(p => (long)p.A());
                cutStockItem.a(totalWeight);
                grandTotalWeight += totalWeight;
                grandTotalBeams += patternList.Count;
                processedGroups++;

                logBuilder.AppendLine(orderNumber + StringTable.GetText3() + profileMarking + StringTable.GetText4() + totalWeight.ToString() +
                    StringTable.GetText5() + E.BomFieldNames.CD() + StringTable.GetText6() + patternList.Count.ToString() + StringTable.GetText7() + cutStockItem.A().ToString
                    (StringTable.GetText8(), CultureInfo.InvariantCulture) + StringTable.GetText9());

                // Only the group's first item is passed to the sheets as the representative item.
                WriteCutSheets(document, patternList, profileMarking, profileKvp.Value.FirstOrDefault());
            }
        }

        // When nothing was processed and no error message was shown, the user sees the same notice
        // as for an empty selection; after errors, the method returns silently.
        if (processedGroups == 0 && !hasErrors)
        {
            MessageBox.Show(E.BomFieldNames.Cj(), E.BomFieldNames.CD());
            return;
        }
        if (processedGroups <= 0) return;

        // The header is inserted at the front only after the loop, because the totals are not
        // known until every group has run.
        logBuilder.Insert(0, StringTable.GetText10() + processedGroups.ToString() + StringTable.GetText11() + grandTotalWeight.ToString() + StringTable.GetText12() + grandTotalBeams.ToString() + StringTable.GetText13() + Environment.NewLine + Environment.NewLine);
        MessageBox.Show(logBuilder.ToString(), E.BomFieldNames.CD());
    }

    private void WriteCutSheets(Document doc, List<b.CutResult> patternList, string maxGroup, IProductItem firstRepItem)
    {
        var templateName = template == CutPatternTemplateFile.NinetyDegrees
            ? E.FileNameParts.aR() + E.FileNameParts.BT()
            : E.FileNameParts.aR() + E.FileNameParts.Bs();

        try
        {
            List<IProductItem> cutEntries = new();
            int index = 1;
            foreach (b.CutResult result in patternList)
            {
                SheetItem sheetItem = new(result, template);
                sheetItem.b(maxGroup);
                // Sheets are numbered from 1 in the order the optimizer returned the patterns.
                sheetItem.a(index++);
                sheetItem.A(result.a());
                sheetItem.a(result.B());
                sheetItem.b(cutParameters.a());
                sheetItem.A(firstRepItem);
                // The value is capped at int.MaxValue before it is cast to int.
                sheetItem.B((int)Math.Min(result.A(), int.MaxValue));
                if (firstRepItem is { Operations: { Length: > 0 } })
                    sheetItem.A(firstRepItem.Operations[0]);
                if (firstRepItem is { Transform: null })
                    firstRepItem.Refresh();
                cutEntries.Add(sheetItem);
            }

            if (cutEntries.Count == 0) return;

            ParameterStore store = new();
            store.SetValue(StringResources.ShowHiddenEdgesKey, false);
            store.SetValue(StringResources.DecimalDigitsKey, cutParameters.A());
            store.SetValue(StringResources.AlignStandardsKey, false);
            store.SetValue(templateName, maxGroup);
            ElementBuilder builder = new();
            // A count of zero or less is treated as a failed write, which is logged with the
            // template name and shown to the user.
            int written = builder.WriteDocument(cutEntries.ToArray(), doc, templateName, store);
            if (written <= 0)
            {
                logger.Warn(StringTable.GetText14(), templateName);
                MessageBox.Show(E.BomFieldNames.CJ(), E.BomFieldNames.CD());
            }
        }
        catch (Exception ex)
        {
            // Pending document changes are rolled back, so a write that fails partway does not
            // stay in the document.
            if (doc.IsChanging()) doc.CancelChanges();

            c.ErrorLogger.A(logger, StringTable.GetText15() + templateName, ex);
            MessageBox.Show(E.BomFieldNames.CJ(), E.BomFieldNames.CD());
        }
    }

    /// <summary>
    /// Lazy iterator that silently skips items whose first operation is not a beam, pipe or
    /// profile, or whose geometry cannot be resolved.
    /// </summary>
    private IEnumerable<b.CutPiece> GetPieces(Document document, List<IProductItem> items)
    {
        double scale = a.DocumentIdentifier.GetUnitsPerMillimetre(document);
        foreach (IProductItem item in items)
        {
            if (item?.Operations == null || item.Operations.Length == 0) continue;
            Operation operation = item.Operations[0];
            if (G.GeometryHelper.A(operation, out _, true) is not (G.OperationKind.Beam or G.OperationKind.Pipe or G.OperationKind.Profile)) continue;

            J.BaseGeometry geometry = G.GeometryHelper.a(operation, exportContext, null);
            if (geometry == null) continue;

            // All four angles are converted from degrees to radians, for example 45 becomes about
            // 0.7854, and are then normalized together with a tolerance of 0.001.
            double angle1 = geometry.J().I() * (Math.PI / 180.0);
            double angle2 = geometry.J().J() * (Math.PI / 180.0);
            double angle3 = geometry.J().G() * (Math.PI / 180.0);
            double angle4 = geometry.J().i() * (Math.PI / 180.0);
            b.EndCutAngles.NormalizeAngles(ref angle1, ref angle2, ref angle3, ref angle4, 0.001);
            // A title that is not an integer leaves pieceIndex at 0.
            int.TryParse(item.Title, out int pieceIndex);
            b.CutPiece piece = new b.CutPiece();
            piece.A(pieceIndex);
            // Lengths are divided by the factor from GetUnitsPerMillimetre; a factor of 1 leaves
            // them unchanged.
            piece.A(geometry.i().GetAxis().A() / scale);
            piece.a(((G.GeometryInfo)geometry).G().q());
            piece.B(angle3);
            piece.b(angle4);
            piece.C(angle1);
            piece.c(angle2);
            piece.D(geometry.i().b() / scale);
            piece.a(item.Count);
            yield return piece;
        }
    }

    /// <summary>
    /// Uses the first item with resolvable geometry; 100.0 is returned when no item qualifies.
    /// </summary>
    private static double GetSectionSize(Document document, List<IProductItem> items, D.ExportContext profileProvider)
    {
        double scale = a.DocumentIdentifier.GetUnitsPerMillimetre(document);
        foreach (IProductItem item in items)
        {
            if (item?.Operations == null || item.Operations.Length == 0) continue;

            G.OperationKind kind = G.GeometryHelper.A(item.Operations[0], out _, true);
            if (kind is not (G.OperationKind.Beam or G.OperationKind.Pipe or G.OperationKind.Profile)) continue;

            J.BaseGeometry geometry = G.GeometryHelper.a(item.Operations[0], profileProvider, null);
            if (geometry != null)
                return geometry.i().GetSectionSize() / scale;
        }

        return 100.0;
    }

    /// <summary>
    /// The outer key is r().K() or an empty string, and the inner key comes from GetProfileKey.
    /// Items without qualifying geometry are dropped, and a null array gives an empty dictionary.
    /// </summary>
    public static Dictionary<string, Dictionary<string, List<IProductItem>>> GroupByMaterial(IProductItem[] items, D.ExportContext context)
    {
        Dictionary<string, Dictionary<string, List<IProductItem>>> dictionary = [];
        foreach (IProductItem item in items ?? [])
        {
            if (item?.Operations == null || item.Operations.Length == 0) continue;

            Operation operation = item.Operations[0];

            var kind = G.GeometryHelper.A(operation, out _, true);
            if (kind is not (G.OperationKind.Beam or G.OperationKind.Pipe or G.OperationKind.Profile)) continue;

            J.BaseGeometry geometry = G.GeometryHelper.a(operation, context, null);

            if (geometry?.r() == null) continue;

            string text = geometry.r().K() ?? string.Empty;
            string text2 = GetProfileKey(item, geometry);

            if (!dictionary.ContainsKey(text))
                dictionary[text] = [];

            if (!dictionary[text].ContainsKey(text2))
                dictionary[text][text2] = [];

            dictionary[text][text2].Add(item);
        }

        return dictionary;
    }

    /// <summary>
    /// Tries c(), then d(), then the item's Label, then an empty string; whitespace-only values
    /// count as missing.
    /// </summary>
    private static string GetProfileKey(IProductItem item, J.BaseGeometry geometry)
    {
        if (geometry?.r() != null)
        {
            if (!string.IsNullOrWhiteSpace(geometry.r().c()))
                return geometry.r().c();
            if (!string.IsNullOrWhiteSpace(geometry.r().d()))
                return geometry.r().d();
        }

        return item?.Label ?? string.Empty;
    }

    /// <summary>
    /// Results are changed in place. Lengths use lengthDigits, while each angle's a() value is
    /// converted from radians to degrees and rounded to angleDigits, so 0.785398 with 1 digit
    /// becomes 45.0. Math.Round defaults to rounding midpoints to even.
    /// </summary>
    private static void RoundResults(List<b.CutResult> results, int lengthDigits, int angleDigits)
    {
        foreach (b.CutResult result in results)
        {
            result.A(Math.Round(result.a(), lengthDigits));
            foreach (b.CutAngle angle in result.b())
            {
                angle.A(Math.Round(angle.A(), lengthDigits));
                angle.a(Math.Round(angle.a() * 180.0 / Math.PI, angleDigits));
            }

            foreach (b.CutPosition position in result.C())
            {
                position.A(Math.Round(position.A(), lengthDigits));
                position.c(Math.Round(position.D(), lengthDigits));
            }
        }
    }

    /// <summary>
    /// Every setting lives in one section; a missing or unparsable value leaves the default of a
    /// new CutParameters in place.
    /// </summary>
    private g.CutParameters LoadParameters(CutStockParamsList paramsList)
    {
        g.CutParameters loaded = new g.CutParameters();
        loaded.A(paramsList.ToList());

        ReadIntSetting(StringTable.GetText16(), StringTable.GetText17(), value => loaded.A(value));
        ReadIntSetting(StringTable.GetText16(), StringTable.GetText18(), value => loaded.a(value));
        ReadDoubleSetting(StringTable.GetText16(), StringTable.GetText19(), value => loaded.A(value));
        ReadDoubleSetting(StringTable.GetText16(), StringTable.GetText20(), value => loaded.a(value));
        ReadDoubleSetting(StringTable.GetText16(), StringTable.GetText21(), value => loaded.B(value));
        ReadDoubleSetting(StringTable.GetText16(), StringTable.GetText22(), value => loaded.b(value));
        ReadIntSetting(StringTable.GetText16(), StringTable.GetText23(), value => loaded.B(value));

        string flagText = e.AppSettingsHost.GetHost().a().GetValue(StringTable.GetText16(), StringTable.GetText24());
        if (!string.IsNullOrEmpty(flagText) && bool.TryParse(flagText, out bool flag))
            loaded.A(flag);

        loaded.A(paramsList.ToList());
        return loaded;
    }

    /// <summary>
    /// Numbers are written with the invariant culture, which matches the invariant parse in
    /// ReadDoubleSetting.
    /// </summary>
    private void SaveParameters(g.CutParameters settings)
    {
        var instance = e.AppSettingsHost.GetHost().a();

        instance.SetValue(StringTable.GetText16(), StringTable.GetText17(), settings.A().ToString(CultureInfo.InvariantCulture));
        instance.SetValue(StringTable.GetText16(), StringTable.GetText18(), settings.a().ToString(CultureInfo.InvariantCulture));
        instance.SetValue(StringTable.GetText16(), StringTable.GetText19(), settings.B().ToString(CultureInfo.InvariantCulture));
        instance.SetValue(StringTable.GetText16(), StringTable.GetText20(), settings.b().ToString(CultureInfo.InvariantCulture));
        instance.SetValue(StringTable.GetText16(), StringTable.GetText21(), settings.C().ToString(CultureInfo.InvariantCulture));
        instance.SetValue(StringTable.GetText16(), StringTable.GetText22(), settings.D().ToString(CultureInfo.InvariantCulture));
        instance.SetValue(StringTable.GetText16(), StringTable.GetText23(), settings.d().ToString(CultureInfo.InvariantCulture));
        instance.SetValue(StringTable.GetText16(), StringTable.GetText24(), settings.c().ToString());
    }

    /// <summary>
    /// The action runs only when the stored text parses as an int; otherwise the target keeps its
    /// current value.
    /// </summary>
    private static void ReadIntSetting(string section, string key, Action<int> action)
    {
        string value = e.AppSettingsHost.GetHost().a().GetValue(section, key);
        if (!string.IsNullOrEmpty(value) && int.TryParse(value, out var param))
            action(param);
    }

    private static void ReadDoubleSetting(string section, string key, Action<double> action)
    {
        string value = e.AppSettingsHost.GetHost().a().GetValue(section, key);
        // Parses with the invariant culture and NumberStyles.Float, so "1.5" and "1e3" are
        // accepted but "1,5" is not.
        if (!string.IsNullOrEmpty(value) &&
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
            action(d);
    }
}
