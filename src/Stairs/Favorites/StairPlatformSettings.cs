using App.Utilities;
using WELBETOR.RalreRio.Stairs.Favorites;
using Stairs.Resources;
using TFlex.Model;
using a;

namespace Stairs.Favorites
{
    /// <summary>
    /// Holds one stair platform's shape, placement, size and material; the defaults below apply
    /// until CopyFrom, CopyGeometryFrom or LoadFromPayload replaces them.
    /// </summary>
    public class StairPlatformSettings
    {
        public StairPlatformSettings()
        {
            Shape = ProfileShape.Rectangle;
            Insert = Tier.Tertiary;
            IsMirrored = false;
            RotationDirection = Side.Left;

            Length = new Parameter(2000);
            Width = new Parameter(1000);
            Depth = new Parameter(500);

            Material = StringTable.LazyString85();
        }

        public ProfileShape Shape { get; set; }

        public Tier Insert { get; set; }

        public bool IsMirrored { get; set; }

        public Side RotationDirection { get; set; }

        public Parameter Length { get; set; }

        public Parameter Width { get; set; }

        public Parameter Depth { get; set; }

        public string Material { get; set; }

        /// <summary>
        /// Copies every setting from another platform; a null source leaves this one unchanged.
        /// Length, Width and Depth are updated in place through ParameterExtensions.CopyFrom, so the existing
        /// Parameter objects are kept, and a null Parameter here is skipped rather than created.
        /// </summary>
        public void CopyFrom(StairPlatformSettings parameters)
        {
            if (parameters == null)
                return;

            Shape = parameters.Shape;
            Insert = parameters.Insert;
            IsMirrored = parameters.IsMirrored;
            RotationDirection = parameters.RotationDirection;

            if (Length != null)
                global::App.Controls.ParameterExtensions.CopyFrom(Length, parameters.Length);
            if (Width != null)
                global::App.Controls.ParameterExtensions.CopyFrom(Width, parameters.Width);
            if (Depth != null)
                global::App.Controls.ParameterExtensions.CopyFrom(Depth, parameters.Depth);

            Material = parameters.Material;
        }

        /// <summary>
        /// Same as CopyFrom but leaves Insert and IsMirrored as they are; Material is still copied
        /// along with the geometry.
        /// </summary>
        public void CopyGeometryFrom(StairPlatformSettings parameters)
        {
            if (parameters == null)
                return;

            Shape = parameters.Shape;
            RotationDirection = parameters.RotationDirection;

            if (Length != null)
                global::App.Controls.ParameterExtensions.CopyFrom(Length, parameters.Length);
            if (Width != null)
                global::App.Controls.ParameterExtensions.CopyFrom(Width, parameters.Width);
            if (Depth != null)
                global::App.Controls.ParameterExtensions.CopyFrom(Depth, parameters.Depth);

            Material = parameters.Material;
        }

        /// <summary>
        /// Unlike the copy methods, this replaces Length, Width and Depth with new Parameter
        /// objects. IsMirrored is not read from the payload and keeps its current value; a null
        /// payload changes nothing.
        /// </summary>
        public void LoadFromPayload(StaircasePlatformFavoriteItemPayload staircaseData)
        {
            if (staircaseData == null)
                return;

            Shape = staircaseData.Shape;
            Insert = staircaseData.Type;
            IsMirrored = staircaseData.Insert;
            RotationDirection = staircaseData.RotationDirection;

            Length = new Parameter(staircaseData.Length);
            Width = new Parameter(staircaseData.Width);
            Depth = new Parameter(staircaseData.Depth);
            Material = staircaseData.Material;
        }

        // The names the fragment reader gives these: a platform is present when IsMirrored is set (the flight's layout
        // counts a platform only then), and the text the flight writes under its side key is the material.
        public bool IsEnabled() => IsMirrored;

        public void SetEnabled(bool value) => IsMirrored = value;

        public void SetSide(string value) => Material = value;

        // 009's names of the platform's values (its panels and lists read a platform as ListEntry): its shape (Kind), its
        // place among the platforms (SelectionKind), its sizes, its turn (Direction, as 009's left/right ItemName),
        // its material (Name/ItemName; SetDetail sets it, as SetSide does) and its length and width (First/SecondValue).
        public ProfileShape Kind => Shape;

        public Tier SelectionKind => Insert;

        public Parameter LengthParameter => Length;

        public Parameter WidthParameter => Width;

        public Parameter DepthParameter => Depth;

        public L.ItemName Direction => (L.ItemName)(int)RotationDirection;

        public string Name => Material;

        public string ItemName => Material;

        public Parameter FirstValue => Length;

        public Parameter SecondValue => Width;

        public void SetDetail(string value) => Material = value;

        public void SetDirection(L.ItemName direction) => RotationDirection = (Side)(int)direction;

        public void SetDirection(ProfileShape shape) => Shape = shape;
    }
}
