/*
 * A report element that draws a beam into a rectangle found in the page's table. Execute must run
 * first: it takes the first source item as a SheetItem and records its Guid. RunWithProgress then
 * calls LocateFrameCell, which finds the table cell holding that Guid, uses its rectangle as the
 * frame and clears it. When the label cell is on, LocateFrameCell also reads the label size from
 * the cell before it. The beam's length, width, cut angles and cuts are copied into a
 * BeamDrawingProxy, the factory builds the drawing, and two free nodes, inset by the configured
 * offsets, fix it to the frame's corners.
 */
using App.Reports.Strings;
using g;
using P;
using App.ReportEngine;
using System.Collections.Generic;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Data;
using TFlex.Model.Data.ProductStructure;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using b;
using System;
using System.Reflection;

namespace App.Reports
{
    public class PagesFrame : Element
    {
        private SheetItem sheetItem;
        private Guid itemId = Guid.Empty;
        private double leftOffset;
        private double rightOffset;
        private double topOffset;
        private double bottomOffset;
        private bool useLabelCell;
        private int labelSize;
        private Rectangle frameRectangle;
        private Rectangle labelRectangle = new Rectangle(0, 0, 0, 0);

        public PagesFrame(string content) : base(StringTable.GetText287(), content)
        {
            this.SetName(StringTable.GetText211());
            this.SetContent(content);
            var leftText = base.GetProperty(StringTable.GetText288()).ToString();

            var rightText = base.GetProperty(StringTable.GetText289()).ToString();
            var topText = base.GetProperty(StringTable.GetText290()).ToString();
            var bottomText = base.GetProperty(StringTable.GetText291()).ToString();
            var labelCellText = base.GetProperty(StringTable.GetText292()).ToString();

            double left;
            // double.TryParse uses the current culture's number format, and a value that fails to
            // parse leaves its offset at 0. For example, "2.5" gives 2.5 under a culture with a
            // dot separator.
            if (double.TryParse(leftText.ToString(), out left))
            {
                leftOffset = left;
            }
            double right;
            if (double.TryParse(rightText.ToString(), out right))
            {
                rightOffset = right;
            }
            double top;
            if (double.TryParse(topText.ToString(), out top))
            {
                topOffset = top;
            }
            double bottom;
            if (double.TryParse(bottomText.ToString(), out bottom))
            {
                bottomOffset = bottom;
            }
            bool labelCell;
            // A flag that fails to parse leaves useLabelCell false. The early return skips
            // nothing, because this is the constructor's last step.
            if (!bool.TryParse(labelCellText.ToString(), out labelCell))
            {
                return;
            }
            useLabelCell = labelCell;
        }

        public override bool IsDeferred()
        {
            return false;
        }

        public override string[] RequiredKeys()
        {
            return new string[0];
        }

        public override bool IsExecutable()
        {
            return true;
        }

        public new Rectangle Context()
        {
            return frameRectangle;
        }
        private void Context(Rectangle rectangle)
        {
            frameRectangle = rectangle;
        }

        protected override bool RunWithProgress()
        {
            // Only Execute sets sheetItem. Before that, or when the item has no beam, the element
            // reports success without drawing.
            var beam = sheetItem?.Beam();

            if (beam == null)
            {
                return true;
            }
            var document = base.Context().Block().Page.Document;
            // This call must come before Context() is read, because it sets the frame rectangle
            // and, with a label cell, labelSize and labelRectangle.
            LocateFrameCell();
            // Drawing is skipped only when both width and height are zero or negative. A rectangle
            // with one positive side is still drawn.
            if (Context().Width <= 0 && Context().Height <= 0)
            {
                return true;
            }

            var proxy = new BeamDrawingProxy();
            proxy.Length = sheetItem.Length();
            proxy.ShowLabel = useLabelCell;
            // The label size and rectangle are assigned only when the label cell is on; otherwise
            // they are left unset on the proxy.
            if (useLabelCell)
            {
                proxy.LabelSize = labelSize;
                proxy.LabelRectangle = labelRectangle;
            }
            proxy.CutAngles = new List<(double, double)>();
            foreach (CutAngle angle in sheetItem.Beam().CutAngles())
            {
                proxy.CutAngles.Add((angle.Position(), angle.Angle()));
            }
            // The dimensions list holds a single pair: the sheet item's length and width.
            proxy.Dimensions = new List<(double, double)> { (sheetItem.Length(), sheetItem.Width()) };

            proxy.Cuts = new List<CutData>();
            foreach (CutPosition cut in sheetItem.Beam().CutPositions())
            {
                var data = new CutData();
                data.Position(cut.Position());
                data.Side((int)cut.Side());
                data.Angle(cut.Angle());
                data.Width(cut.Width());
                data.Depth(cut.Depth());
                data.Rotation(cut.Rotation());
                proxy.Cuts.Add(data);
            }

            var drawing = BeamDrawingFactory.Create(proxy, document);

            drawing.Page = base.Context().Block().Page;

            var frame = Context();

            // The drawing is inset on each side. For example, a frame with Left 10 and Bottom 20,
            // with leftOffset 5 and bottomOffset 3, puts this node at (15, 23).
            var lowerLeft = new FreeNode(document, frame.Left + leftOffset, frame.Bottom + bottomOffset);
            lowerLeft.Page = base.Context().Block().Page;
            lowerLeft.Regenerate(true);
            // Both nodes are placed on the block's page and regenerated before being attached: the
            // lower-left one under 9 and the upper-right one under 10.
            drawing.SetReference(9, lowerLeft);

            var upperRight = new FreeNode(document, frame.Right - rightOffset, frame.Top - topOffset);
            upperRight.Page = base.Context().Block().Page;
            upperRight.Regenerate(true);
            drawing.SetReference(10, upperRight);

            return base.RunWithProgress();
        }

        private void LocateFrameCell()
        {
            // With no block, or before Execute has set itemId, there is nothing to look up, and
            // the frame rectangle keeps its previous value.
            if (base.Context()?.Block() == null || itemId == Guid.Empty)
            {
                return;
            }

            // Every BeginEdit is matched by an EndEdit on both exits: the early return when there
            // is no table, and the call after the loop that every break reaches.
            base.Context().Block().BeginEdit();
            var table = base.Context().Block().GetFirstTable();
            if (!table.HasValue)
            {
                base.Context().Block().EndEdit();
                return;
            }
            var cellCount = table.Value.CellCount;
            for (uint cell = 0; cell < cellCount; cell++)
            {
                // A cell matches when its trimmed text equals the Guid in its default hyphenated
                // form, compared case-sensitively. Only the first match is used.
                if (table.Value.GetCellText(cell).Trim() == itemId.ToString())
                {
                    var source = table.Value;
                    Context(source.GetCellRectangle(cell));

                    var target = table.Value;
                    // Clearing the cell removes the Guid text that marked it as the frame.
                    target.Clear(cell);

                    // The label is the cell just before the match. If the label is off or the
                    // match is cell 0, there is no label cell, and labelSize and labelRectangle
                    // keep their earlier values.
                    if (!useLabelCell || cell == 0)
                    {
                        break;
                    }

                    target = table.Value;
                    labelRectangle = target.GetCellRectangle(cell - 1);
                    target = table.Value;
                    var labelText = target.GetCellText(cell - 1);
                    // 7 is the size kept whenever the label text carries no readable size.
                    labelSize = 7;
                    if (!labelText.Contains(StringTable.GetText293()))
                    {
                        break;
                    }

                    // The size is the text after the first start marker, up to the first end
                    // marker that follows it. For example, the digits "12" between the markers
                    // give 12. An empty or non-numeric span keeps 7.
                    var start = labelText.IndexOf(StringTable.GetText293(), 0) + StringTable.GetText293().Length;
                    var rest = labelText.Substring(start, labelText.Length - start);
                    if (!rest.Contains(StringTable.GetText203()))
                    {
                        break;
                    }
                    var end = rest.IndexOf(StringTable.GetText203());
                    if (end <= 0 || !int.TryParse(rest.Substring(0, end), out var size))
                    {
                        break;
                    }
                    labelSize = size;

                    break;
                }
            }
            base.Context().Block().EndEdit();
        }

        protected override bool Execute()
        {
            // Only the first source item is requested. An empty result or an item that is not a
            // SheetItem makes Execute fail with sheetItem and itemId unchanged.
            var items = base.Context().Source().GetItems(1);
            if (items == null || items.Length == 0)
            {
                return false;
            }
            sheetItem = items[0] as SheetItem;
            if (sheetItem == null)
            {
                return false;
            }
            itemId = sheetItem.Identifier();
            return true;
        }

        public override string ToString()
        {
            // Returns the string form of Guid.Empty until Execute succeeds.
            return itemId.ToString();
        }
    }
}
