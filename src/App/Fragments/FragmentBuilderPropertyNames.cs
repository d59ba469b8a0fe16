using Gui;
using J;
using TFlex.Model.Model3D;

namespace App.Fragments
{
    /// <summary>
    /// The properties (and static helpers) the fragment builder (ParameterDialogs.FragmentBuilder) reads on the
    /// railing's setting classes, by what they store. The rail (LinearDimension): its custom name is its
    /// title, shown when it is visible (false by default, the builder's "has custom name"), its pitch and extension its
    /// two margins in their order. The profile's (BendParameters) sections its row count clw (key 194, read back into clw
    /// by BendLineBuilder.FillFragmentSettings). The tint's profile its linked profile (what the connector builder
    /// reads as Rail().cMT beside the same keys 119/128). The legend's (BendDescriptor) coating its metrics aYC (what
    /// ComputeSideLength takes in the same place). The build context's abort and interactive flags its IsEnabled
    /// ("stop there") and IsVisible ("pump UI messages"), as the path builder reads them. A label made into a profile
    /// value (FromLabel: ParameterValue's own), and a post fragment finished after its regeneration (ResetFragment: its
    /// connectors hidden, as the builder finishes its end and step pieces). The profile's kind and its text (key 115),
    /// and the fragment check (042's G.OperationHelper under the builder's OperationChecker/CheckResult).
    /// </summary>
    public static class FragmentBuilderPropertyNames
    {
        extension(LinearDimension x)
        {
            public bool HasCustomName => x.Visible;

            public string CustomName => x.Title;

            public double Pitch => x.LeftMargin;

            public double Extension => x.TopMargin;
        }

        extension(BendParameters x)
        {
            public int Sections => x.clw;
        }

        extension(Tint x)
        {
            public ParameterValue Profile => x.LinkedObject;
        }

        extension(BendDescriptor x)
        {
            public BendMetrics Coating => x.aYC;
        }

        extension(App.Naming.BuildContext x)
        {
            public bool IsAborted
            {
                get => x.IsEnabled;
                set => x.IsEnabled = value;
            }

            public bool IsInteractive
            {
                get => x.IsVisible;
                set => x.IsVisible = value;
            }
        }

        extension(BendParameters x)
        {
            /// <summary>The profile's code: what the connector builder writes under the same key 115 (BendConstants.b(Profile().j()))
            /// and BendLineBuilder.FillFragmentSettings reads straight back into the code.</summary>
            public string GetProfileKind() => x.GetCode();
        }

        extension(BendConstants)
        {
            /// <summary>The text a profile code is written to the post's variable as: the code itself (the read back takes the
            /// variable's text as the code); an unset code writes an empty text.</summary>
            public static string GetProfileText(string code) => code ?? string.Empty;
        }

        extension(G.OperationHelper)
        {
            /// <summary>The builder's check of a fragment: 042's G.OperationHelper.A (the plug-in fragment or rod behind an
            /// operation; None when there is none).</summary>
            public static G.OperationStatus Check(TFlex.Model.Model3D.Operation operation, ref TFlex.Model.Model3D.Operation related, bool searchNested)
                => G.OperationHelper.A(operation, ref related, searchNested);
        }

        extension(ParameterValue)
        {
            public static void ResetFragment(Fragment3D fragment) => a.FragmentOps.FinishFragment(fragment);
        }
    }
}
