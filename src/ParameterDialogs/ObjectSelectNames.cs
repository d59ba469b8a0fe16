using System;
using a;
using App.Fragments;

namespace ParameterDialogs
{
    /// <summary>
    /// The names the object-selection presenter reads a railing's dimension groups and subscribes to its editor by:
    /// the settings' dimension parameters are its frame, whose context (the profile: BendParameters),
    /// dimension (LinearDimension) and constraints (BendFlangeInfo) are the export, layout and title groups, as the
    /// summary dialog hands the frame's groups to the same editor; the settings' Offset (and ckY) its offset; the editor's
    /// AddChanged/AddEdited its Changed/Edited, AddObjectAdded/AddObjectRemoved its two events of those argument types
    /// (a railing plan selected, a new one asked for).
    /// </summary>
    internal static class ObjectSelectNames
    {
        public static Frame GetDimensionParameters(this ViewSettings x) => x.GetFrame();

        public static BendParameters GetContext(this Frame x) => x.GetExport();

        public static LinearDimension GetDimension(this Frame x) => x.GetLayout();

        public static BendFlangeInfo GetConstraints(this Frame x) => x.GetTitle();

        public static void AddChanged(this DimensionEditor x, EventHandler handler) => x.Changed += handler;

        public static void AddEdited(this DimensionEditor x, EventHandler handler) => x.Edited += handler;

        public static void AddObjectAdded(this DimensionEditor x, EventHandler<ActivationEventArgs> handler) => x.RailingPlanSelected += handler;

        public static void AddObjectRemoved(this DimensionEditor x, EventHandler<ItemEventArgs> handler) => x.RailingPlanNewButtonClick += handler;

        extension(ViewSettings x)
        {
            public double Offset => x.GetOffset();

            /// <summary>The offset under its field name (the summary dialog hands it to the same editor's last argument).</summary>
            public double ckY => x.GetOffset();

            /// <summary>Whether the offsets run the other way: the flag the builders hand the offset computations as their option
            /// (FragmentBuilder's ComputeValue(..., IsEnabled), the editor's ComputeOffsetFromPoint(..., IsReversed)).</summary>
            public bool Reversed => x.IsEnabled;
        }
    }
}
