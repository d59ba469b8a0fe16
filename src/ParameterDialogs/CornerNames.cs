using App.Naming;
using Gui;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// What the railing's path builder does with a side's handrail corners (Gui.DialogOptions, its two EdgeKind ends) as
    /// with each of its setting groups: A(source) takes over the source's values (both corners: radius, overhang, kind,
    /// text, length choice, fittings level and their marks; the two whole numbers of its start and end), A(source,
    /// reset) marks what merged railings share (with reset every mark on; after it a mark is cleared where the values
    /// differ: the kind, the text, the length choice). The build context's flags under the field names
    /// (cNu, cNV: its first and second flag in declaration order).
    /// </summary>
    internal static class CornerNames
    {
        public static void A(this DialogOptions target, DialogOptions source)
        {
            target.A().A(source.A());
            target.a().A(source.a());
            target.startFlag = source.startFlag;
            target.endFlag = source.endFlag;
        }

        public static void A(this DialogOptions target, DialogOptions source, bool reset)
        {
            target.A().A(source.A(), reset);
            target.a().A(source.a(), reset);
        }

        /// <summary>The choice editor's setters of a corner end: its kind, its offset (the first size, A()) and its length (the
        /// second, a()), each a size of its own once set.</summary>
        public static void A(this EdgeKind target, EdgeKind.EdgeKindValue kind) => target.SetHandlaufeckenTyp(kind);

        public static void A(this EdgeKind target, double offset)
        {
            if (target.A() == null)
                target.SetRadiusEcke(new Parameter(offset));
            else
                target.A().Value = offset;
        }

        public static void a(this EdgeKind target, double length)
        {
            if (target.a() == null)
                target.SetÜberstand(new Parameter(length));
            else
                target.a().Value = length;
        }

        public static void A(this EdgeKind target, EdgeKind source)
        {
            target.SetRadiusEcke(source.A() == null ? null : new Parameter(source.A().Value));
            target.SetÜberstand(source.a() == null ? null : new Parameter(source.a().Value));
            target.SetHandlaufeckenTyp(source.B());
            target.SetText(source.GetText());
            target.A(source.C());
            target.A(source.GetLevel());
            target.SetChoiceSet(source.IsChoiceSet());
            target.SetTextSet(source.IsTextSet());
            target.SetKindSet(source.IsKindSet());
        }

        public static void A(this EdgeKind target, EdgeKind source, bool reset)
        {
            if (reset)
            {
                target.SetChoiceSet(true);
                target.SetTextSet(true);
                target.SetKindSet(true);
                return;
            }
            if (target.B() != source.B())
                target.SetKindSet(false);
            if (target.GetText() != source.GetText())
                target.SetTextSet(false);
            if (target.C() != source.C())
                target.SetChoiceSet(false);
        }

        extension(BuildContext x)
        {
            public bool cNu { get => x.IsEnabled; set => x.IsEnabled = value; }
            public bool cNV { get => x.IsVisible; set => x.IsVisible = value; }
        }
    }
}
