using System;
using System.Collections.Generic;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>
    /// The profile source of one catalogue item (used by ProfileElement, ItemBuilder and
    /// ProfileVariableCommand): the item's section values under the part's names, the name and label the part carries,
    /// its mode and outline, and the builder that inserts the item's fragment file, fixed by the LCS named at
    /// construction.
    /// </summary>
    public class LookupMatch : IProfileSource, IProfileBuilder
    {
        private readonly global::Status.SteelSection item;
        private string name;
        private string label;
        private string lcsName;
        private DocumentEventArgs mode;
        private ContourSegment outline;

        public LookupMatch(global::Status.SteelSection item, string name, string label, string lcsName)
        {
            this.item = item;
            this.name = name;
            this.label = label;
            this.lcsName = lcsName;
        }

        public global::Status.SteelSection GetItem() => item;

        public string GetName() => name;

        public void SetName(string name) => this.name = name;

        public string GetLabel() => label;

        public void SetLabel(string label) => this.label = label;

        // The section values of the catalogue item in the order the part's constructor writes them:
        // height, width, depth, scale, rotation, offset X, offset Y, thickness, opacity.
        public double GetHeight() => item?.Dimensions?.Height ?? 0d;

        public double GetWidth() => item?.Dimensions?.Width ?? 0d;

        public double GetDepth() => item?.Dimensions?.BarWidth ?? 0d;

        public double GetScale() => item?.Dimensions?.FlangeThickness ?? 0d;

        public double GetRotation() => item?.Dimensions?.FlangeTransitionRadius ?? 0d;

        public double GetOffsetX() => item?.Dimensions?.FlangeRadius ?? 0d;

        public double GetOffsetY() => item?.Dimensions?.FlangeGradient ?? 0d;

        public double GetThickness() => item?.Dimensions?.Radius ?? 0d;

        public double GetOpacity() => item?.Dimensions?.Diameter ?? 0d;

        public string GetModeText() => mode == DocumentEventArgs.Undefined ? null : App.Fragments.FragmentBase.FormatMode(mode);

        public void SetMode(DocumentEventArgs mode) => this.mode = mode;

        public ContourSegment GetOutline() => outline;

        public void SetOutline(ContourSegment outline) => this.outline = outline;

        public IProfileBuilder C() => this;

        public IProfileBuilder GetBuilder() => this;

        public DocumentEventArgs GetMode() => mode;

        /// <summary>The profile has no offset of its own on its plane.</summary>
        public TFlex.Drawing.Point GetPosition() => new TFlex.Drawing.Point(0d, 0d);

        /// <summary>
        /// The eight fragment parameters of the profile under the names its fragment file carries, in the order
        /// ProfileSheet writes them.
        /// </summary>
        public static explicit operator KeyValuePair<string, object>[](LookupMatch source)
        {
            return new[]
            {
                new KeyValuePair<string, object>(ResourceStrings.FirstParameterName(), source.GetWidth()),
                new KeyValuePair<string, object>(ResourceStrings.SecondParameterName(), source.GetHeight()),
                new KeyValuePair<string, object>(ResourceStrings.ThirdParameterName(), source.GetThickness()),
                new KeyValuePair<string, object>(ResourceStrings.FourthParameterName(), source.GetRotation()),
                new KeyValuePair<string, object>(ResourceStrings.FifthParameterName(), source.GetOffsetX()),
                new KeyValuePair<string, object>(ResourceStrings.SixthParameterName(), source.GetDepth()),
                new KeyValuePair<string, object>(ResourceStrings.SeventhParameterName(), source.GetScale()),
                new KeyValuePair<string, object>(ResourceStrings.EighthParameterName(), source.GetOffsetY()),
            };
        }

        public Fragment3D Insert(Document document)
        {
            if (document == null || item == null)
                return null;
            var fragment = new Fragment3D(item.FilePath, document);
            WriteValues(fragment, document);
            return fragment;
        }

        public Fragment3D Insert(Document document, LCS lcs, string connectorName)
        {
            return Fix(document, lcs, connectorName, null, false);
        }

        public Fragment3D Insert(Document document, LCS lcs, string connectorName, string name)
        {
            return Fix(document, lcs, connectorName, name, false);
        }

        public Fragment3D InsertAtConnector(Document document, LCS lcs, string name)
        {
            return Fix(document, lcs, lcsName, name, true);
        }

        public Fragment3D InsertAtEnd(Document document, LCS lcs, string connectorName)
        {
            return Fix(document, lcs, connectorName, null, false);
        }

        public Fragment3D Insert(Document document, Node3D startNode, Node3D endNode, bool useVariable)
        {
            return Insert(document, startNode, endNode, null, useVariable);
        }

        /// <summary>
        /// The fragment runs from the start node towards the end node; a given direction turns its Y axis.
        /// </summary>
        public Fragment3D Insert(Document document, Node3D startNode, Node3D endNode, ModelDirection direction, bool useVariable)
        {
            if (document == null || startNode == null || endNode == null)
                return null;
            var lcs = new PointsLCS(document)
            {
                PointToOrigin = startNode.Geometry.Point,
                PointToAxisX = endNode.Geometry.Point,
                Auxiliary = true
            };
            if (direction != null)
                lcs.DirectionToAxisY = direction;
            lcs.Regenerate(false);
            return Fix(document, lcs, lcsName, null, false);
        }

        /// <summary>Writes the profile's eight parameters into the fragment's variables it has.</summary>
        public void WriteValues(Fragment3D fragment, Document document)
        {
            if (fragment == null)
                return;
            foreach (KeyValuePair<string, object> pair in (KeyValuePair<string, object>[])this)
            {
                FragmentVariableValue value = fragment.GetVariableValue(pair.Key, true);
                if (value != null)
                    value.RealValue = (double)pair.Value;
            }
        }

        private Fragment3D Fix(Document document, LCS lcs, string fragmentLcsName, string name, bool toConnector)
        {
            if (document == null || lcs == null || item == null)
                return null;
            var fragment = new Fragment3D(item.FilePath, document);
            if (!string.IsNullOrWhiteSpace(name))
                fragment.Name = name;
            string lcsToFix = string.IsNullOrEmpty(fragmentLcsName) ? lcsName : fragmentLcsName;
            if (toConnector)
                fragment.FixByFragmentLCSToConnector(lcsToFix, lcs);
            else
                fragment.FixByFragmentLCS(lcsToFix, lcs);
            WriteValues(fragment, document);
            return fragment;
        }
    }
}
