using System;

namespace Gui
{
    /// <summary>
    /// The angle and size arithmetic 006's railing code calls as Gui.AngleHelper: degrees to radians (a/ToRadians), an
    /// angle brought into [0, 360) (Normalize), and a size that is the linked catalogue profile's width when a profile is
    /// linked, else the value set by hand (a/Resolve(profile, value)). (056's App.Placement.AngleHelper is another class.)
    /// </summary>
    public static class AngleHelper
    {
        public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;

        /// <summary>The complementary angle (90 less the angle, degrees): the traverse's derived angle its length edit sets.</summary>
        public static double Complement(double degrees) => 90.0 - degrees;

        /// <summary>The angle a connector gives (the infill dialog's staged angle): the number its settings keep
        /// as the angle (RailProfileNames reads a Tint's number as its angle), brought into [0, 360); an empty key none.</summary>
        public static double FromConnector(string key, double size) => string.IsNullOrEmpty(key) ? 0.0 : Normalize(size);

        public static double a(double degrees) => ToRadians(degrees);

        public static double Normalize(double degrees)
        {
            double angle = degrees % 360.0;
            return angle < 0.0 ? angle + 360.0 : angle;
        }

        /// <summary>The width of the linked profile's section, or the value when no profile is linked.</summary>
        public static double Resolve(J.ParameterValue profile, double value)
        {
            Status.SectionDimensions dimensions = profile?.Section?.Dimensions;
            return dimensions != null ? dimensions.Width : value;
        }

        public static double a(J.ParameterValue profile, double value) => Resolve(profile, value);

        /// <summary>
        /// The anchor plate a picked object is (or, with withOwner, belongs to: the fragment over a picked face's operation),
        /// told as 004 tells it (its plate type attribute), with the settings it was made with read back from its
        /// variables; null for an object of no plate.
        /// </summary>
        public static DimensionResult Resolve(TFlex.Model.ModelObject modelObject, bool withOwner)
        {
            TFlex.Model.Model3D.Operation plate = null;
            if (AnchorPlate.GeometryClassifier.Classify(modelObject as TFlex.Model.Model3D.Operation, ref plate, withOwner) != AnchorPlate.GeometryKind.Part)
                return null;
            var fragment = plate as TFlex.Model.Model3D.Fragment3D;
            return new DimensionResult(fragment, J.BendOperation.From(new AnchorPlate.LinkedFragment(fragment, AnchorPlate.LoadMode.Existing).GetData()));
        }

        /// <summary>
        /// The profile of a picked object (the edit command's profile step, the manipulator's pick): the railing part the
        /// object is or belongs to (the fragment itself, else the fragment found from it and its parents, 056's
        /// FindFragment), read back as the catalogue profile its variables name (J.ParameterValue.A, no suffix); none
        /// for an object of no part.
        /// </summary>
        public static J.ParameterValue FindParameterValue(TFlex.Model.ModelObject modelObject, D.DisplaySettings settings)
        {
            TFlex.Model.Model3D.Fragment3D fragment = modelObject as TFlex.Model.Model3D.Fragment3D
                ?? App.Config.VectorMath.FindFragment(modelObject, true, operation => true, new System.Collections.Generic.List<TFlex.Model.ModelObject>());
            return fragment == null ? null : J.ParameterValue.A(fragment, settings, string.Empty);
        }

        public static J.ParameterValue A(TFlex.Model.ModelObject modelObject, D.DisplaySettings settings) => FindParameterValue(modelObject, settings);

        /// <summary>The anchor plate a picked object is, under the railing command's name (Resolve: none for an object that
        /// is no plate).</summary>
        public static j.Result A(TFlex.Model.ModelObject modelObject, bool withOwner)
        {
            DimensionResult result = Resolve(modelObject, withOwner);
            return result == null ? null : new j.Result(result);
        }

        /// <summary>A number of a post document as the text the metrics keep (the bend builder's last fallback of a
        /// text read: the number variable, where the two text variables are missing), in the invariant culture.</summary>
        public static string ToInvariantText(double value) => value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// The expression made from a post's document path (aYb): the path resolved (its placeholders expanded) and made
        /// full; empty without a path. The bend builder recomputes it whenever it sets or resolves the path (aYB), and
        /// turns its root back with the path's.
        /// </summary>
        public static string ResolveDocumentPath(J.BendDescriptor legend)
        {
            string path = global::A.PathTemplateResolver.Resolve(legend?.aYB);
            return string.IsNullOrEmpty(path) ? string.Empty : System.IO.Path.GetFullPath(path);
        }

        /// <summary>
        /// A fragment placed from a designer post's document read into the post's legend in place: the document is the
        /// fragment's file (aYB, with its expression aYb) and the post's variables are the fragment's own (name and
        /// value, a text or a number), as the post window sets them.
        /// </summary>
        public static void ReadLegend(TFlex.Model.Model3D.Fragment3D fragment, J.BendDescriptor legend)
        {
            if (fragment == null || legend == null)
                return;
            legend.aYB = fragment.FilePath ?? string.Empty;
            legend.aYb = ResolveDocumentPath(legend);
            var values = new System.Collections.Generic.Dictionary<string, object>();
            foreach (TFlex.Model.FragmentVariableValue variable in fragment.GetVariables())
                values[variable.Name] = variable.IsText ? (object)variable.TextValue : variable.RealValue.Value;
            legend.SetParameters(values);
        }
    }
}
