/*
 * Repeats a table in a text document once per item and fills its cells from tag expressions.
 * Execute records a CellContext for each call, grouped by the text's object id. For ordinal 0 it
 * takes the existing table at the index given by the GetText285 option; for any other ordinal it
 * inserts a copy of the first recorded table. Commit then goes through every cell of every
 * recorded table, builds a tag from each cell wrapped in tag markers, runs it against that table's
 * item and writes the result back into the cell. RunWithProgress processes the elements Commit
 * kept, with a status-bar progress.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TFlex.Model.Model2D;
using System.Globalization;
using App.ReportEngine;
using System.Reflection;
using App.Reports.Strings;

namespace App.Reports
{
    public sealed class TableCommand : Element
    {
        /// <summary>
        /// The element that contains this command, set by CreateFromTag through the hiding
        /// AddChild. Commit calls its Resolve for cells whose tag is not registered.
        /// </summary>
        private Element parent;
        /// <summary>
        /// Hides Element.Context and returns the table index from the GetText285 option.
        /// int.TryParse writes 0 when parsing fails, so an unparsable option selects index 0 rather
        /// than -1.
        /// </summary>
        public new int Context()
        {
            int row = -1;
            int.TryParse(this.GetProperty(StringTable.GetText285()).ToString(), out row);
            return row;
        }
        /// <summary>
        /// Hides Element.Content and returns the enclosing element instead of the tag text.
        /// </summary>
        public new Element Content()
        {
            return parent;
        }
        /// <summary>
        /// Hides Element.AddChild. Through a TableCommand reference it replaces the stored
        /// enclosing element, so Commit calls base.AddChild to keep real children.
        /// </summary>
        internal new void AddChild(Element i)
        {
            parent = i;
        }
        public override string[] RequiredKeys()
        {
            return new string[]{
                StringTable.GetText285(),
            };
        }
        public override bool IsExecutable()
        {
            return true;
        }
        /// <summary>
        /// False, so a TableCommand placed inside another TableCommand makes CreateFromTag throw.
        /// </summary>
        public override bool IsDeferred()
        {
            return false;
        }
        #region Dict

        /// <summary>
        /// Keyed by the target text's ObjectId cast to uint. The first entry of each list is the
        /// table that later ordinals copy.
        /// </summary>
        private Dictionary<uint, List<CellContext>> tablesByText = new Dictionary<uint, List<CellContext>>();

        #endregion
        public TableCommand(string i) : base(StringTable.GetText208(), i)
        {
            // Sets the same name and content again after the base constructor has already parsed
            // the options.
            SetName(StringTable.GetText208());
            this.SetContent(i);
        }
        protected override bool Execute()
        {
            var item = base.Context();

            var text = item.Target();
            text.Deselect();
            text.SetCursor(PositionProperties.After);         
            var row = this.Context();
            if (row > -1)
            {
                try
                {
                    var w = new CellContext();
                    // Only the top item of the source stack is bound to the table. With an empty
                    // stack nothing is recorded.
                    var arr = item.Parts().TakeLast(1);
                    if (arr.Length > 0)
                    {

                        w.SetPart(arr[0]);
                        w.SetDocument(text);
                        w.SetOrdinal(item.Ordinal());

                        if (!tablesByText.ContainsKey((uint)item.Target().ObjectId))
                        {
                            tablesByText.Add((uint)item.Target().ObjectId, new List<CellContext>());
                        }

                        // Ordinal 0 takes the existing table by index and stores its cell count.
                        // Any other ordinal copies the first recorded table, so an ordinal-0 call
                        // must have run first for the same text; otherwise the list lookup throws
                        // and the catch drops the call unrecorded.
                        if (item.Ordinal() == 0)
                        {
                            var t = text.GetTableByIndex((uint)row);
                            w.SetTable(t);
                            w.SetCellCount(w.Table().CellCount);
                        }
                        else
                        {
                            w.SetTable(text.InsertCopyOfTable(tablesByText[(uint)item.Target().ObjectId][0].Table()));
                        }

                        tablesByText[(uint)item.Target().ObjectId].Add(w);

                    }
                }
                catch (Exception)
                {

                }
            }
            // Returning false stops Run from descending into this node's children. Commit and
            // RunWithProgress also return false, which keeps ApplyRecursive and Process out of the
            // children; RunWithProgress handles those children itself.
            return false;
        }
        protected override bool Commit()
        {
            // One-based number of the table being filled. It is passed as each cell context's
            // ordinal and rises by one after each table.
            int pass = 1;
            // Expects Execute to have recorded at least one table for this text; otherwise the
            // dictionary lookup throws.
            tablesByText[(uint)base.Context().Target().ObjectId].ForEach(delegate (CellContext row)
            {
                Table table = row.Table();
                int cc = table.CellCount;
                for (int i = 0; i < cc; i++)
                {
                    try
                    {
                        var rt = table.GetCellText((uint)i).Trim();
                        // Only cells whose trimmed text starts with GetText323 and ends with
                        // GetText324 are rewritten; all other cells keep their text.
                        if (rt.StartsWith(StringTable.GetText323()) && rt.EndsWith(StringTable.GetText324()))
                        {
                            var error = 0;
                            // CreateFromTag returns null for an unregistered tag name, and such a
                            // cell falls through to plain expression evaluation below.
                            var inter = Element.CreateFromTag(TagNode.Parse(rt, out error));

                            // Drops the first character and the last two, then trims. A
                            // 10-character cell keeps characters 1 to 7.
                            string q = rt.Remove(rt.Length - 2, 2).Remove(0, 1).Trim();

                            if (!string.IsNullOrEmpty(q))
                            {
                                // A projection view receives the cell rectangle and the page, and
                                // runs with a fresh Guid as its context value. The cell is then
                                // replaced by that Guid's text, and the view is kept as a child
                                // for RunWithProgress.
                                if (inter is ProjectionView)
                                {
                                    var sp = inter as ProjectionView;
                                    sp.Bounds(table.GetCellRectangle((uint)i));
                                    sp.SheetPage(row.Document().Page);
                                    var g = System.Guid.NewGuid();
                                    var viewContext = new ExecutionContext();
                                    viewContext.Target(row.Document());
                                    viewContext.Bag(base.Context().Bag());
                                    viewContext.Parts(new SourceStack(new IProductItem[] { row.Part() }));
                                    viewContext.Ordinal(pass);
                                    viewContext.Value(g);
                                    sp.Run(viewContext);

                                    // An empty value leaves the hidden-edge setting alone.
                                    // CreateHidden is called only when the value parses as a bool.
                                    if (base.Context().Bag()[StringResources.ShowHiddenEdgesKey].ToString() != string.Empty)
                                    {
                                        var isx = false;
                                        if (bool.TryParse(base.Context().Bag()[StringResources.ShowHiddenEdgesKey].ToString().ToLower(), out isx) == true)
                                        {
                                            sp.CreateHidden(isx);
                                        }
                                    }

                                    base.AddChild(sp);
                                    table.Clear((uint)i);
                                    table.InsertText((uint)i, 0, g.ToString());
                                    continue;
                                }
                                // Runs, and its ToString text replaces the cell. Unlike the other
                                // cases, it is not kept as a child.
                                if (inter is BomCellText cellText)
                                {
                                    var textContext = new ExecutionContext();
                                    textContext.Target(row.Document());
                                    textContext.Bag(base.Context().Bag());
                                    textContext.Parts(new SourceStack(new IProductItem[] { row.Part() }));
                                    textContext.Ordinal(pass);
                                    cellText.Run(textContext);
                                    var v = cellText.ToString();

                                    table.Clear((uint)i);
                                    table.InsertText((uint)i, 0, v);
                                    continue;
                                }
                                // The enclosing element resolves the expression. A numeric result
                                // is rounded to the DecimalDigitsKey digits, given as a string or
                                // an int, and reformatted; "3.14159" with 2 gives 3.14.
                                if (inter == null)
                                {
                                    var tempt = Content().Resolve(row.Part(), q);


                                    double tempdop = 0;

                                    if (double.TryParse(tempt, NumberStyles.Any, CultureInfo.InvariantCulture, out tempdop) && base.Context().Bag()[StringResources.DecimalDigitsKey] != null)
                                    {
                                        var tt = base.Context().Bag()[StringResources.DecimalDigitsKey];
                                        int length = 0;

                                        if (tt is string)
                                        {
                                            if (int.TryParse(tt.ToString(), out length))
                                            {
                                                // Math.Round throws for a digit count outside 0 to
                                                // 15. The catch below then leaves the cell as it
                                                // was, because the cell is not cleared until after
                                                // this step.
                                                tempdop = Math.Round(tempdop, length);
                                            }
                                        }
                                        else if (tt is int)
                                        {
                                            length = (int)tt;
                                            tempdop = Math.Round(tempdop, length);
                                        }
                                        tempt = tempdop.ToString();
                                    }
                                    table.Clear((uint)i);
                                    table.InsertText((uint)i, 0, tempt);
                                    continue;
                                }

                                // Any other registered tag runs in its own context, replaces the
                                // cell with its ToString text and is kept as a child for
                                // RunWithProgress.
                                var context = new ExecutionContext();
                                context.Target(row.Document());
                                context.Bag(base.Context().Bag());
                                context.Parts(new SourceStack(new IProductItem[] { row.Part() }));
                                context.Ordinal(pass);
                                inter.Run(context);
                                var st = inter.ToString();

                                table.Clear((uint)i);
                                table.InsertText((uint)i, 0, st);
                                base.AddChild(inter);                                
                            }
                        }

                    }
                    catch (Exception)
                    {
                    }

                }


                pass = pass + 1;




            });


            return false;
        }
        protected override bool RunWithProgress()
        {
            TFlex.MainWindow window = TFlex.Application.ActiveMainWindow;

            window.StatusBar.UnlockProgress();
            window.StatusBar.Prompt = StringTable.GetText286();
            window.StatusBar.Command = StringTable.GetText286();
            // The progress range is the number of children that Commit collected, and it advances
            // one step per child.
            window.StatusBar.StartProgress((uint)Children().Length, 1);
            window.StartWaitCursor();

            foreach (var item in Children())
            {
                // Process runs each child's whole subtree, not only the child itself.
                item.Process();

                window.StatusBar.StepProgress();
            }

            window.StatusBar.EndProgress();
            window.StatusBar.LockProgress();
            window.EndWaitCursor();

            return false;
        }
    }
}
