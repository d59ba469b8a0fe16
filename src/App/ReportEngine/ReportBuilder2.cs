/*
 * Fills a target document with report pages built from a template document. The constructor opens
 * the template, and GeneratePages copies its rich-text body into the target and parses the body's
 * text, with tables replaced by numbered markers, into elements. Each element runs against a stack
 * of source items, and the template is copied again while items remain. Afterwards it processes
 * and validates the elements, fills page-count variables, optionally renames pages from Prefix and
 * writes page numbers into matching fragments. Dispose cancels, closes and releases the template
 * document.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TFlex.Model;
using TFlex.Model.Model2D;
using Application = TFlex.Application;

namespace App.ReportEngine {
    using Strings = App.Reports.Strings;
    /// <summary>
    /// Holds the template document from the constructor until Dispose, so instances belong in a
    /// using block.
    /// </summary>
    public class ReportBuilder2 : IDisposable {
        /// <summary>
        /// When null, GeneratePages leaves page names unchanged; the value equal to GetText199
        /// selects the alternate naming branch.
        /// </summary>
        public string Prefix {
            get {
                return prefix;
            }
            set {
                prefix = value;
            }
        }

        /// <summary>
        /// A blank path is rejected before anything is opened, and a null result from OpenDocument
        /// becomes FileNotFoundException.
        /// </summary>
        public ReportBuilder2(Document document, string filePath) {
            if (string.IsNullOrWhiteSpace(filePath)) {
                throw new Exception(Strings.StringTable.GetText191());
            }

            templateDocument = Application.OpenDocument(filePath, false);
            if (templateDocument == null) {
                throw new System.IO.FileNotFoundException(Strings.StringTable.GetText192(), filePath);
            }

            this.document = document;
        }

        /// <summary>
        /// Returns the number of distinct pages that received a template copy; null or empty input
        /// returns 0 before any copy is made.
        /// </summary>
        public int GeneratePages(IProductItem[] fragments, ParameterStore variables) {
            RichText template = null;
            var pages = new List<Page>();
            if (fragments == null || fragments.Length == 0) {
                return 0;
            }

            // Numbers the items from 1 in array order, overwriting any earlier Index.
            for (int i = 0; i < fragments.Length; i++) {
                fragments[i].Index = i + 1;
            }

            ReportContext t = null;
            var mainWindow = Application.ActiveMainWindow;

            template = CopyTemplate(document, templateDocument);
            if (template == null) {
                throw new InvalidOperationException(Strings.StringTable.GetText193() + (templateDocument.FilePath ?? string.Empty));
            }

            // Pages are kept unique by ObjectId, so several copies on one page count once toward
            // the result and the default CT value.
            if (pages.Find(obj => obj.ObjectId == ((Object2D) template).Page.ObjectId) == null) {
                pages.Add(((Object2D) template).Page);
            }

            // BuildContext returns null when parsing raised ReportException, whose message has
            // already been added to the document's diagnostics.
            t = BuildContext(fragments, t, template);
            if (t == null) {
                throw new InvalidOperationException(Strings.StringTable.GetText194());
            }

            if (t.Tasks() == null || t.Tasks().Count == 0) {
                throw new InvalidOperationException(Strings.StringTable.GetText195());
            }

            // Every top-level element gets a fresh SourceStack over all items, so each element
            // consumes the full item set independently of the others.
            foreach (Element a in t.Tasks()) {
                var w = new SourceStack(fragments);
                var value = w.Count;

                if (mainWindow != null) {
                    mainWindow.StatusBar.UnlockProgress();
                    mainWindow.StatusBar.StartProgress((uint) fragments.Length, 1);
                    mainWindow.StartWaitCursor();
                }

                PrepareTemplate(template, t);

                // RunElement pops items from w; while some remain, a new template copy is prepared
                // for the next pass.
                while (w.Count > 0) {
                    RunElement(variables, template, a, w);
                    template.EndEdit();

                    if (w.Count > 0) {
                        template = CopyTemplate(document, templateDocument);
                        if (template == null) {
                            throw new InvalidOperationException(Strings.StringTable.GetText196());
                        }

                        if (pages.Find(obj => obj.ObjectId == ((Object2D) template).Page.ObjectId) == null) {
                            pages.Add(((Object2D) template).Page);
                        }

                        PrepareTemplate(template, t);
                    }

                    // Stops when a pass consumed nothing, e.g. 5 items before and 5 after, which
                    // would otherwise repeat copies forever.
                    if (value == w.Count) {
                        break;
                    }

                    value = w.Count;
                }

                if (mainWindow != null) {
                    mainWindow.StatusBar.EndProgress();
                    mainWindow.StatusBar.LockProgress();
                    mainWindow.EndWaitCursor();
                }
            }

            // Process runs on each element only after every element has filled its copies.
            foreach (Element a in t.Tasks()) {
                a.Process();
            }

            // Commits the current change session and opens a new one for validation; the new
            // session is left open for the caller.
            document.EndChanges();
            document.BeginChanges(Strings.StringTable.GetText197());
            foreach (Element a in t.Tasks()) {
                a.ValidateTree();
            }

            var fragments2 = document.GetFragments();
            // CT defaults to the page count and CF to 1 only when unset or empty, so values
            // supplied by the caller take precedence.
            var value2 = variables.A(E.BomFieldNames.CT());
            if (value2 == null || value2.ToString() == string.Empty) {
                variables.SetValue(E.BomFieldNames.CT(), pages.Count);
            }

            var value3 = variables.A(E.BomFieldNames.CF());
            if (value3 == null || value3.ToString() == string.Empty) {
                variables.SetValue(E.BomFieldNames.CF(), 1);
            }

            for (int j = 0; j < pages.Count; j++) {
                if (Prefix != null) {
                    var value4 = variables.A(E.BomFieldNames.CF());
                    int num = 1;
                    if (value4 != null && value4.ToString() != string.Empty) {
                        // A non-numeric value makes TryParse set num to 0, not 1.
                        int.TryParse(value4.ToString(), out num);
                    }

                    var value5 = variables.A(Strings.StringTable.GetText198());
                    int num2 = 0;
                    if (value5 != null && value5.ToString() != string.Empty) {
                        int.TryParse(value5.ToString(), out num2);
                    }

                    var value6 = variables.A(E.BomFieldNames.CT());
                    string text = value6 != null && value6.ToString() != string.Empty ? value6.ToString() : pages.Count.ToString();
                    // Normal branch: the shown number is CF minus the GetText198 counter, then CF
                    // increments and the counter resets. Alternate branch: it shows CF+1, and both
                    // CF and the counter increment. Trace: CF 3, counter 0, alternate page shows 4
                    // (CF 4, counter 1); then a normal page shows 4−1=3 (CF 5, counter 0).
                    if (Prefix != Strings.StringTable.GetText199()) {
                        int num3 = num - num2;
                        var text2 = Prefix + Strings.StringTable.GetText5() + num3.ToString() + Strings.StringTable.GetText200() + text;
                        pages[j].Name = text2;
                        variables.SetValue(E.BomFieldNames.CF(), num + 1);
                        variables.SetValue(Strings.StringTable.GetText198(), 0);
                    }
                    else if (Prefix == Strings.StringTable.GetText199()) {
                        pages[j].Name = E.BomFieldNames.CD() + Strings.StringTable.GetText5() + (num + 1) + Strings.StringTable.GetText200() + text;
                        variables.SetValue(E.BomFieldNames.CF(), num + 1);
                        variables.SetValue(Strings.StringTable.GetText198(), num2 + 1);
                    }
                }

                // Only fragments whose path contains the Bv part and that lie on page j get the
                // page number (from 1) and total page count, and only when both variables exist.
                foreach (Fragment fragment in fragments2) {
                    if (fragment.FilePath.Contains(E.FileNameParts.Bv()) && ((Object2D) fragment).Page == pages[j]) {
                        var variableValue = fragment.GetVariableValue(Strings.StringTable.GetText185(), true);
                        var variableValue2 = fragment.GetVariableValue(Strings.StringTable.GetText186(), true);
                        if (variableValue != null && variableValue2 != null) {
                            string textValue = (j + 1).ToString();
                            variableValue.TextValue = textValue;
                            string textValue2 = pages.Count.ToString();
                            variableValue2.TextValue = textValue2;
                        }
                    }
                }
            }

            return System.Linq.Enumerable.Count(pages);
        }

        /// <summary>
        /// Context carries the variables, target text, ordinal 0 and the shared stack, which Run
        /// consumes; the cursor ends at the text's end before regeneration.
        /// </summary>
        private void RunElement(ParameterStore dataForReport, RichText document, Element richData, SourceStack fragmentData) {
            var sy = new ExecutionContext();
            sy.Bag(dataForReport);
            sy.Target(document);
            sy.Ordinal(0);
            sy.Parts(fragmentData);
            document.BeginEdit();
            richData.Run(sy);
            richData.ApplyRecursive();
            document.Deselect();
            document.SetCursor(PositionProperties.End);
            document.EndEdit();
            document.Regenerate(false);
        }

        /// <summary>
        /// Opens an edit session that stays open, trims text outside the tables and turns off
        /// AutoUpdate before the element fills the copy.
        /// </summary>
        private void PrepareTemplate(RichText document, ReportContext task) {
            document.BeginEdit();
            document.Deselect();
            document.SetCursor(PositionProperties.Home);
            TrimAroundTables(document);
            document.AutoUpdate = false;
        }

        /// <summary>
        /// Only ReportException is caught and turned into an Information diagnostic, giving a null
        /// result; other exceptions propagate. EndEdit in finally balances BeginEdit either way.
        /// </summary>
        private ReportContext BuildContext(IProductItem[] fragments, ReportContext task, RichText document) {
            try {
                document.BeginEdit();
                task = CreateContext(document, fragments);
            } catch (ReportException ex) {
                this.document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Information, ex.Message));
            } finally {
                document.EndEdit();
            }

            return task;
        }

        /// <summary>
        /// Cancels pending template changes before closing, skips Dispose if Close already disposed
        /// it, and swallows any exception so disposal never throws.
        /// </summary>
        public void Dispose() {
            if (templateDocument == null) {
                return;
            }

            try {
                templateDocument.CancelChanges();
                templateDocument.Close();
                if (templateDocument.IsDisposed) {
                    return;
                }

                templateDocument.Dispose();
            } catch (Exception) {
            }
        }

        private RichText CopyTemplate(Document document, Document body) {
            return ProductStructureReportSupport.CopyReportTemplateIntoDocument(document, body);
        }

        /// <summary>
        /// Deletes text before the first table. Between consecutive tables it inserts the
        /// GetText187 string at the previous table's position, then deletes from there to just
        /// before the next table. Finally it deletes from the last table's position to the end.
        /// </summary>
        private void TrimAroundTables(RichText document) {
            var firstTable = document.GetFirstTable();
            var table = firstTable;
            if (!firstTable.HasValue) {
                return;
            }

            document.CursorPosition = (Position) 0;
            int tablePosition = document.GetTablePosition(firstTable.Value);
            if (tablePosition > 0) {
                document.SetSelection((Position) 0, (Position) (tablePosition - 1));
                document.Delete();
                document.Deselect();
            }

            int num = document.GetTablePosition(firstTable.Value);
            firstTable = document.GetNextTable(firstTable.Value);
            while (firstTable.HasValue) {
                table = firstTable;
                document.CursorPosition = (Position) num;
                document.InsertText(Strings.StringTable.GetText187());
                int tablePosition2 = document.GetTablePosition(firstTable.Value);
                // Leaves the loop when the next table starts at or before num, leaving nothing
                // between the two positions to delete.
                if (tablePosition2 - 1 >= num) {
                    if (num < tablePosition2) {
                        document.SetSelection((Position) num, (Position) (tablePosition2 - 1));
                        document.Delete();
                        document.Deselect();
                    }

                    num = document.GetTablePosition(firstTable.Value);
                    firstTable = document.GetNextTable(firstTable.Value);
                    continue;
                }

                break;
            }

            if (!table.HasValue) {
                return;
            }

            int tablePosition3 = document.GetTablePosition(table.Value);
            // Nothing to trim when the last table already sits at the final character.
            if (document.TextLength - 1u <= tablePosition3) {
                return;
            }

            document.SetCursor(PositionProperties.End);
            document.SetSelection((Position) tablePosition3, (Position) ((int) document.TextLength - 1));
            document.Delete();
        }

        /// <summary>
        /// Copies the item references into a new list so the context does not share the caller's
        /// array.
        /// </summary>
        private ReportContext CreateContext(RichText document, IProductItem[] fragments) {
            var st = new ReportContext();
            st.SetBody(document);
            st.SetObjects(new List<IProductItem>());
            st.Objects().AddRange(fragments);
            ParseTemplate(st);
            return st;
        }

        /// <summary>
        /// Regex.Unescape throws ArgumentException on an invalid escape, which BuildContext does
        /// not catch.
        /// </summary>
        private void ParseTemplate(ReportContext task) {
            task.SetTablePositions(GetTablePositions(task.Body()));
            task.SetTemplateText(ExtractTemplateText(task.Body(), task.TablePositions()));
            var list = new List<TagNode>();
            int num = 0;
            var input = Regex.Unescape(task.TemplateText().Trim()).Replace(Strings.StringTable.GetText188(), Strings.StringTable.GetText30()).Replace(Strings.StringTable.GetText189(), Strings.StringTable.GetText30()).Replace(Strings.StringTable.GetText190(), Strings.StringTable.GetText30()).Trim();
            int length = input.Length;
            int num2 = 0;
            TagNode sx;
            // Parse returns a tag and the characters it consumed. The loop stops on no tag, empty
            // input, or once the consumed total reaches length−1: e.g. length 50 with tags of 20
            // and 29 characters stops at 49. Unparsed trailing text is dropped.
            do {
                sx = TagNode.Parse(input, out num);
                if (sx != null) {
                    list.Add(sx);
                    input = input.Substring(num);
                    num2 += num;
                }
            } while (sx != null && num2 < length - 1 && !string.IsNullOrEmpty(input));

            var segments = new List<Element>();
            // A tag that CreateFromTag cannot map aborts parsing with ReportException naming the
            // tag.
            list.ForEach(delegate (TagNode x) {
                segments.Add(Element.CreateFromTag(x) ?? throw new ReportException(TagErrorPrefix + Strings.StringTable.GetText5() + x.TagName()));
            });

            task.SetTasks(segments);
        }

        /// <summary>
        /// Text before each table is followed by a marker holding the table's index; the next
        /// segment starts at that table's position. Tables at 5 and 20 give text 0–4, marker 0,
        /// text 5–19, marker 1, then text from 20 to the end.
        /// </summary>
        private string ExtractTemplateText(RichText document, List<int> tables) {
            string result = string.Empty;
            document.Deselect();
            document.SetCursor(PositionProperties.Home);
            int offset = 0;
            if (tables.Count > 0) {
                int segmentIndex = 0;
                tables.ForEach(delegate (int a) {
                    // A table at position 0 has no preceding text.
                    if (a > 0) {
                        result += document.GetText((Position) offset, (Position) (a - 1));
                    }

                    result = result + Strings.StringTable.GetText271() + segmentIndex + Strings.StringTable.GetText272();
                    offset = a;
                    segmentIndex = segmentIndex + 1;
                });
                if (offset < document.TextLength) {
                    result += document.GetText((Position) offset, (Position) ((int) document.TextLength - 1));
                }
            }
            else {
                result = document.TextValue;
            }

            return result;
        }

        /// <summary>
        /// Lists table start positions in the order GetFirstTable and GetNextTable visit them; the
        /// list is empty when there is no table.
        /// </summary>
        private List<int> GetTablePositions(RichText document) {
            document.Deselect();
            document.SetCursor(PositionProperties.Home);
            var list = new List<int>();
            var firstTable = document.GetFirstTable();
            if (firstTable.HasValue) {
                list.Add(document.GetTablePosition(firstTable.Value));
                Table? table;
                for (var nextTable = firstTable; nextTable.HasValue; nextTable = table) {
                    table = document.GetNextTable(nextTable.Value);
                    if (table.HasValue) {
                        list.Add(document.GetTablePosition(table.Value));
                    }
                }
            }

            return list;
        }

        private static readonly string TagErrorPrefix = E.ErrorMessages.aL();
        private string prefix;
        /// <summary>
        /// document is the target that receives copies; templateDocument is the source opened in
        /// the constructor.
        /// </summary>
        private Document document, templateDocument;
    }
}
