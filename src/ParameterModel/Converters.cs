using BoltEnums;
using BoltLayouts;
using BoltOptions;

namespace ParameterModel
{
    /// <summary>
    /// The mappings between the bolt array's values and the parameter editor's combo items:
    /// the array's kind and the mode (one to one, by value), a hole's shape or circular kind and the
    /// type items (round A; linear: horizontal slot B, vertical slot C; circular: slotted D), the insert position and
    /// the side items (left A, centre B, right C, justified D).
    /// </summary>
    public static class Converters
    {
        public static BoltArrayMode A(ArrayKind.ArrayKindCode code) => (BoltArrayMode)(int)code;

        public static ArrayKind.ArrayKindCode A(BoltArrayMode mode) => (ArrayKind.ArrayKindCode)(int)mode;

        public static ComboKind a(HoleShape shape)
        {
            switch (shape)
            {
                case HoleShape.HorizontalSlot:
                    return ComboKind.B;
                case HoleShape.VerticalSlot:
                    return ComboKind.C;
                default:
                    return ComboKind.A;
            }
        }

        public static HoleShape A(ComboKind kind)
        {
            switch (kind)
            {
                case ComboKind.B:
                    return HoleShape.HorizontalSlot;
                case ComboKind.C:
                    return HoleShape.VerticalSlot;
                default:
                    return HoleShape.Round;
            }
        }

        public static ComboKind a(CircularHoleKind kind) => kind == CircularHoleKind.Slotted ? ComboKind.D : ComboKind.A;

        public static CircularHoleKind a(ComboKind kind) => kind == ComboKind.D ? CircularHoleKind.Slotted : CircularHoleKind.Round;

        public static SideKind A(AlignmentValue value)
        {
            switch (value)
            {
                case AlignmentValue.Center:
                    return SideKind.B;
                case AlignmentValue.Right:
                    return SideKind.C;
                case AlignmentValue.Justify:
                    return SideKind.D;
                default:
                    return SideKind.A;
            }
        }

        public static AlignmentValue A(SideKind side)
        {
            switch (side)
            {
                case SideKind.B:
                    return AlignmentValue.Center;
                case SideKind.C:
                    return AlignmentValue.Right;
                case SideKind.D:
                    return AlignmentValue.Justify;
                default:
                    return AlignmentValue.Left;
            }
        }
    }
}
