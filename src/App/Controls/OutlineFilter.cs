/*
 * Decides whether a drawing outline passes a set of criteria: its subtype, its style, its
 * visibility and its layer's display name. The constructor sets the defaults: visible outlines
 * only, a layer name taken from a localized resource string, and the styles Curve and Normal.
 * AddStyle and AddType widen the accepted sets without adding duplicates. Matches combines every
 * active criterion with a logical AND.
 */
namespace App.Controls
{
    using System.Collections.Generic;
    using JetBrains.Annotations;
    using TFlex.Model;
    using TFlex.Model.Model2D;
    using global::Geometry;

    public class OutlineFilter
    {
        public bool VisibleOnly()
        {
            return this.visibleOnly;
        }

        public void VisibleOnly(bool value)
        {
            this.visibleOnly = value;
        }

        public string LayerName()
        {
            return this.layerName;
        }

        public void LayerName(string value)
        {
            this.layerName = value;
        }

        /// <summary>
        /// Starts empty, and the constructor adds Curve and Normal. Nothing removes entries, so the
        /// style check in Matches always applies.
        /// </summary>
        private List<OutlineStyle> styles = new List<OutlineStyle>();

        /// <summary>
        /// While this list is empty, Matches does not restrict outlines by subtype.
        /// </summary>
        private List<OutlineType> types = new List<OutlineType>();

        private bool visibleOnly;

        private string layerName;

        public OutlineFilter()
        {
            this.VisibleOnly(true);
            this.LayerName(Localization2.ResourceStrings.CachedText004());
            this.styles.Add(OutlineStyle.Curve);
            this.styles.Add(OutlineStyle.Normal);
        }

        public void AddStyle([NotNull] OutlineStyle outlineStyle)
        {
            if (!this.styles.Contains(outlineStyle))
            {
                this.styles.Add(outlineStyle);
            }
        }

        public void AddType([NotNull] OutlineType outlineType)
        {
            if (!this.types.Contains(outlineType))
            {
                this.types.Add(outlineType);
            }
        }

        /// <summary>
        /// Each enabled check is ANDed into select, so one failure rejects the outline. For
        /// example, with no types, styles {Curve, Normal}, VisibleOnly true and a blank layer name,
        /// a visible Normal outline passes and a hidden one fails.
        /// </summary>
        public bool Matches([NotNull] Outline line)
        {
            var select = true;
            if (this.types.Count > 0)
            {
                select &= this.types.Contains(line.SubType);
            }
            select &= this.styles.Contains(line.Style);
            if (this.VisibleOnly())
            {
                select &= line.Visible;
            }
            // A null, empty or whitespace layer name turns off the layer check. An outline with no
            // layer fails whenever a name is set.
            if (!string.IsNullOrWhiteSpace(this.LayerName()))
            {
                // The comparison uses the current culture and ignores case.
                select &= line.Layer != null && string.Compare(line.Layer.DisplayName, this.LayerName(),
                              System.StringComparison.CurrentCultureIgnoreCase) == 0;
            }
            return select;
        }
    }
}
