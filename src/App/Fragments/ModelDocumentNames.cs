using B;
using ConnectorLookup = E.ConnectorLookup;
using Gui;
using I;
using Localization;
using System.Globalization;
using System.Windows.Forms;
using System;
using TFlex.Model.Model3D.Geometry;
using VectorMath = App.Config.VectorMath;
using a;
using j;

namespace App.Fragments
{
    /// <summary>
    /// The names the railing code calls ModelDocument's members by: each name given in the declaration order of the
    /// members of one signature (its getters, then each parameter list apart): A, a, B, b, ...
    /// </summary>
    public static class ModelDocumentNames
    {
        /// <summary>
        /// Names are reused across overloads, so the argument type alone picks the member. A with a
        /// SelectionState sets the mode, A with a double sets the pitch, and A with a ViewSettings
        /// sets the first reference.
        /// </summary>
        public static BendConstants.SelectionState A(this ModelDocument x) => x.GetMode();
        public static void A(this ModelDocument x, BendConstants.SelectionState p0) => x.SetMode(p0);
        public static ParameterDialogs.ViewSettings a(this ModelDocument x) => x.GetFirstReference();
        public static void A(this ModelDocument x, ParameterDialogs.ViewSettings p0) => x.SetFirstReference(p0);
        public static ParameterDialogs.ViewSettings B(this ModelDocument x) => x.GetSecondReference();
        public static void a(this ModelDocument x, ParameterDialogs.ViewSettings p0) => x.SetSecondReference(p0);
        public static ParameterDialogs.ViewSettings b(this ModelDocument x) => x.GetThirdReference();
        public static void B(this ModelDocument x, ParameterDialogs.ViewSettings p0) => x.SetThirdReference(p0);
        /// <summary>
        /// The copy count has only a getter here. C with a double sets the end offset, not the copy
        /// count.
        /// </summary>
        public static int C(this ModelDocument x) => x.GetCopyCount();
        public static int c(this ModelDocument x) => x.GetSegmentCount();
        /// <summary>
        /// a with an int sets the segment count, while a with a double sets the start spacing.
        /// Changing an argument's type silently retargets the call.
        /// </summary>
        public static void a(this ModelDocument x, int p0) => x.SetSegmentCount(p0);
        public static double D(this ModelDocument x) => x.GetPitch();
        public static void A(this ModelDocument x, double p0) => x.SetPitch(p0);
        public static double d(this ModelDocument x) => x.GetStartSpacing();
        public static void a(this ModelDocument x, double p0) => x.SetStartSpacing(p0);
        public static double E(this ModelDocument x) => x.GetEndSpacing();
        public static void B(this ModelDocument x, double p0) => x.SetEndSpacing(p0);
        public static double e(this ModelDocument x) => x.GetStartOffset();
        public static void b(this ModelDocument x, double p0) => x.SetStartOffset(p0);
        public static double F(this ModelDocument x) => x.GetEndOffset();
        public static void C(this ModelDocument x, double p0) => x.SetEndOffset(p0);
        /// <summary>
        /// The kind has a setter here but no getter.
        /// </summary>
        public static void A(this ModelDocument x, BendOptions p0) => x.SetKind(p0);
        /// <summary>
        /// Two arguments merge and one argument copies. Dropping the bool switches the call from
        /// MergeFrom to CopyFrom.
        /// </summary>
        public static void A(this ModelDocument x, ModelDocument p0, bool p1) => x.MergeFrom(p0, p1);
        public static void A(this ModelDocument x, ModelDocument p0) => x.CopyFrom(p0);
    }
}
