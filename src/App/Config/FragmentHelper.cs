/*
 * Static helpers for T-FLEX 3D fragments: finding the first profile a fragment references,
 * checking whether it has either of two named variables, and raising or setting one of two
 * variables by an offset before regenerating the fragment. The two offset methods pick the
 * variable by the sign of the offset. Each can wrap its edit in a document change block, opened
 * with BeginChanges and closed with EndChanges. All three variable methods read the shared static
 * name PositiveVariableName. The many public static strings are filled from resource methods when
 * the type's statics initialize.
 */
using System;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Config
{
    public class FragmentHelper
    {
        /// <summary>
        /// Walks fragment.Reference in order and stops at the first object that is a Profile.
        /// Returns null when no profile is found or the collection is empty.
        /// </summary>
        public static TFlex.Model.Model3D.Profile FindProfile(TFlex.Model.Model3D.Fragment3D fragment)
        {
            TFlex.Model.Model3D.Profile profile = null;
            foreach (Object3D o in fragment.Reference)
            {
                if (o != null && o is TFlex.Model.Model3D.Profile)
                {
                    profile = o as TFlex.Model.Model3D.Profile;
                    break;
                }
            }

            return profile;
        }

        /// <summary>
        /// Explicit values keep the integer form fixed: casting Primary gives 0 and Secondary gives
        /// 1.
        /// </summary>
        public enum ToggleOption
        {
            Primary = 0,
            Secondary = 1
        }

        /// <summary>
        /// Standard maps to 0 and Extended to 1, so cast or stored integers do not shift if the
        /// members are reordered.
        /// </summary>
        public enum AlternateMode
        {
            Standard = 0,
            Extended =1
        }

        /// <summary>
        /// True when any variable's lowercased name equals the nH resource string or the lowercased
        /// PositiveVariableName. Find yields null when nothing matches, which gives false. Because
        /// both sides of the second test are lowercased, a variable whose name differs from
        /// PositiveVariableName only in letter case still matches.
        /// </summary>
        public static bool HasVariables(TFlex.Model.Model3D.Fragment3D fragment)
        {
            return SafeListConverter<FragmentVariableValue>.ToSafeList(fragment.GetVariables()).Find(v => { return v.Name.ToLower() == Localization2.ResourceStrings.nH() || v.Name.ToLower() == PositiveVariableName.ToLower(); }) != null;
        }

        /// <summary>
        /// Adds the size of offset to one variable. A positive offset raises the variable named
        /// PositiveVariableName, and zero or a negative offset raises the zJ variable. Example:
        /// with offset 3 and value 10 the first becomes 13; with offset -3 and value 10 the second
        /// becomes 10 - (-3) = 13. A missing variable is skipped without error.
        /// </summary>
        public static void ApplyOffset(TFlex.Model.Model3D.Fragment3D fragment, double offset, TFlex.Model.Document document, bool wrapInChanges)
        {
            // The same flag gates both BeginChanges and EndChanges, so a block opened here is
            // always the one closed at the end.
            if (wrapInChanges)
                document.BeginChanges(Localization2.ResourceStrings.zi());

            // Zero falls into the else branch, where subtracting zero writes back the same value.
            if (offset > 0)
            {
                FragmentVariableValue l_v = fragment.GetVariableValue(PositiveVariableName, true);
                if (l_v != null)
                {
                    double length = l_v.RealValue.Value;
                    l_v.RealValue = new TFlex.Model.Parameter(length + offset);
                }
            }
            else
            {
                FragmentVariableValue l_v = fragment.GetVariableValue(Localization2.ResourceStrings.zJ(), true);
                if (l_v != null)
                {
                    double length = l_v.RealValue.Value;
                    l_v.RealValue = new TFlex.Model.Parameter(length - offset);
                }
            }

            // Regeneration runs even when no variable was found, so the fragment is rebuilt on
            // every call.
            fragment.Regenerate(true);

            if (wrapInChanges)
                document.EndChanges();
        }

        /// <summary>
        /// Sets the chosen variable to the size of offset instead of adding to it. With clamp
        /// false, it only raises a smaller value; with clamp true, it also lowers a larger one.
        /// Example with offset 5: value 3 becomes 5; value 8 stays 8, or becomes 5 when clamp is
        /// true. Offset -4 targets the zJ variable with 4.
        /// </summary>
        [Obsolete("Diese Funktion nicht verwenden. Wird nur zu internen Testzwecken benutzt. Äußerst instabil")]
        public static void ApplyOffsetClamped(TFlex.Model.Model3D.Fragment3D fragment, double offset, TFlex.Model.Document document, bool wrapInChanges, bool clamp = false)
        {
            if (wrapInChanges)
                document.BeginChanges(Localization2.ResourceStrings.zi());

            if (offset > 0)
            {
                FragmentVariableValue l_v = fragment.GetVariableValue(PositiveVariableName, true);
                if (l_v != null)
                {
                    // When clamp is false, a larger value skips this branch and also fails the
                    // else-if, so the value stays unchanged. An equal value never matches either
                    // test.
                    if (l_v.RealValue.Value > offset && clamp)
                    {
                        l_v.RealValue = new TFlex.Model.Parameter(offset);
                        fragment.GetVariableValue(PositiveVariableName, true);
                    }
                    else if (l_v.RealValue.Value < offset)
                    {
                        l_v.RealValue = new TFlex.Model.Parameter(offset);
                        fragment.GetVariableValue(PositiveVariableName, true);
                    }
                }
            }
            else
            {
                FragmentVariableValue l_v = fragment.GetVariableValue(Localization2.ResourceStrings.zJ(), true);
                if (l_v != null)
                {
                    // 0 - offset turns the non-positive offset into its size, so -4 gives a target
                    // of 4 and offset 0 gives 0.
                    if (l_v.RealValue.Value > 0 - offset && clamp)
                    {
                        l_v.RealValue = new TFlex.Model.Parameter(0 - offset);
                        fragment.GetVariableValue(PositiveVariableName, true);
                    }
                    else if (l_v.RealValue.Value < 0 - offset)
                    {
                        l_v.RealValue = new TFlex.Model.Parameter(0 - offset);
                        fragment.GetVariableValue(PositiveVariableName, true);
                    }
                }
            }

            // As in ApplyOffset, regeneration runs whether or not a value changed.
            fragment.Regenerate(true);

            if (wrapInChanges)
                document.EndChanges();
        }

        /// <summary>
        /// These fields are public and not readonly, so reassigning PositiveVariableName at run
        /// time changes which variable HasVariables, ApplyOffset and ApplyOffsetClamped use.
        /// </summary>
        public static string PositiveVariableName = Localization2.ResourceStrings.zj();
        public static string LookupKey001 = Localization2.ResourceStrings.zK();

        public static string LookupKey002 = Localization2.ResourceStrings.zk();
        public static string LookupKey003 = Localization2.ResourceStrings.zL();

        public static string LookupKey004 = Localization2.ResourceStrings.zl();
        public static string LookupKey005 = Localization2.ResourceStrings.zM();

        public static string LookupKey006 = Localization2.ResourceStrings.zm();
        public static string LookupKey007 = Localization2.ResourceStrings.zN();

        public static string LookupKey008 = Localization2.ResourceStrings.zn();
        public static string LookupKey009 = Localization2.ResourceStrings.zO();

        public static string LookupKey010 = Localization2.ResourceStrings.zo();
        public static string LookupKey011 = Localization2.ResourceStrings.zP();

        /// <summary>
        /// LookupKey011 and LookupKey012 both come from zP, so they hold equal text. LookupKey024
        /// and LookupKey031 likewise both come from zs.
        /// </summary>
        public static string LookupKey012 = Localization2.ResourceStrings.zP();
        public static string LookupKey013 = Localization2.ResourceStrings.zp();

        public static string LookupKey014 = Localization2.ResourceStrings.pu();
        public static string LookupKey015 = Localization2.ResourceStrings.Zx();

        public static string LookupKey016 = Localization2.ResourceStrings.zQ();
        public static string LookupKey017 = Localization2.ResourceStrings.ZY();

        public static string LookupKey018 = Localization2.ResourceStrings.Zy();
        public static string LookupKey019 = Localization2.ResourceStrings.PY();

        public static string LookupKey020 = Localization2.ResourceStrings.zq();
        public static string LookupKey021 = Localization2.ResourceStrings.zR();

        public static string LookupKey022 = Localization2.ResourceStrings.zr();
        public static string LookupKey023 = Localization2.ResourceStrings.zS();

        public static string LookupKey024 = Localization2.ResourceStrings.zs();
        public static string LookupKey025 = Localization2.ResourceStrings.yF();

        public static string LookupKey026 = Localization2.ResourceStrings.Zz();
        public static string LookupKey027 = Localization2.ResourceStrings.zA();

        public static string LookupKey028 = Localization2.ResourceStrings.za();
        public static string LookupKey029 = Localization2.ResourceStrings.zT();

        public static string LookupKey030 = Localization2.ResourceStrings.zt();
        public static string LookupKey031 = Localization2.ResourceStrings.zs();

        public static string LookupKey032 = Localization2.ResourceStrings.zU();
        public static string LookupKey033 = Localization2.ResourceStrings.zu();

        public static string LookupKey034 = Localization2.ResourceStrings.zV();
        public static string LookupKey035 = Localization2.ResourceStrings.zv();

        public static string LookupKey036 = Localization2.ResourceStrings.dX();
        public static string LookupKey037 = Localization2.ResourceStrings.zW();

        public static string LookupKey038 = Localization2.ResourceStrings.zw();
        public static string LookupKey039 = Localization2.ResourceStrings.zX();

        public static string LookupKey040 = Localization2.ResourceStrings.zx();
        public static string LookupKey041 = Localization.StringResources.LocalizedText063();

        /// <summary>
        /// Composite keys are built by joining two resource strings once, during static
        /// initialization.
        /// </summary>
        public static string LookupKey042 = Localization.StringResources.LocalizedText121() + Localization.StringResources.LocalizedText063();
        public static string LookupKey043 = Localization.StringResources.LocalizedText127() + Localization2.ResourceStrings.zY();

        public static string LookupKey044 = Localization2.ResourceStrings.zy();
        public static string LookupKey045 = Localization2.ResourceStrings.zZ();

        public static string LookupKey046 = Localization2.ResourceStrings.zz();
        public static string LookupKey047 = Localization2.ResourceStrings.aAA();

        public static string LookupKey048 = Localization2.ResourceStrings.aAa();
        public static string LookupKey049 = Localization2.ResourceStrings.aAB();

        public static string LookupKey050 = Localization2.ResourceStrings.aAb();
        public static string LookupKey051 = Localization2.ResourceStrings.aAC();

        public static string LookupKey052 = Localization2.ResourceStrings.aAc();
        public static string LookupKey053 = Localization2.ResourceStrings.aAD();

        public static string LookupKey054 = Localization2.ResourceStrings.aAd();
        public static string LookupKey055 = Localization2.ResourceStrings.aAE();

        public static string LookupKey056 = Localization2.ResourceStrings.aAe();
        public static string LookupKey057 = Localization2.ResourceStrings.aAF();

        public static string LookupKey058 = Localization2.ResourceStrings.aAf();
        public static string LookupKey059 = Localization2.ResourceStrings.aAG();

        public static string LookupKey060 = Localization2.ResourceStrings.aAg();
        public static string LookupKey061 = Localization2.ResourceStrings.aAH();

        public static string LookupKey062 = Localization2.ResourceStrings.aAh();
        public static string LookupKey063 = Localization2.ResourceStrings.aAI();

        public static string LookupKey064 = Localization2.ResourceStrings.aAi();
        public static string LookupKey065 = Localization2.ResourceStrings.aAJ();

        public static string LookupKey066 = Localization2.ResourceStrings.aAj();
        public static string LookupKey067 = Localization2.ResourceStrings.aAK();

        public static string LookupKey068 = Localization2.ResourceStrings.aAk();
        public static string LookupKey069 = Localization2.ResourceStrings.aAL();

        public static string LookupKey070 = Localization2.ResourceStrings.aAl();
        public static string LookupKey071 = Localization2.ResourceStrings.aAM();

        public static string LookupKey072 = Localization2.ResourceStrings.aAm();
        public static string LookupKey073 = Localization2.ResourceStrings.aAN();

        public static string LookupKey074 = Localization2.ResourceStrings.aAn();
        public static string LookupKey075 = Localization2.ResourceStrings.aAO();

        public static string LookupKey076 = Localization2.ResourceStrings.aAo();
        public static string LookupKey077 = Localization2.ResourceStrings.aAP();

        public static string LookupKey078 = Localization2.ResourceStrings.aAp();
        public static string LookupKey079 = Localization2.ResourceStrings.aAQ();

        public static string LookupKey080 = Localization2.ResourceStrings.aAq();
        public static string LookupKey081 = Localization2.ResourceStrings.aAR();

        public static string LookupKey082 = Localization2.ResourceStrings.aAr();
        public static string LookupKey083 = Localization2.ResourceStrings.aAS();

        public static string LookupKey084 = Localization2.ResourceStrings.aAs();
        /// <summary>
        /// This value is public and writable, so a change by any caller affects every later reader.
        /// </summary>
        public static double Tolerance = 0.00000001;

        public static string LookupKey085 = Localization2.ResourceStrings.Za();
        /// <summary>
        /// Static initializers run in textual order, so LookupKey085 must stay declared above this
        /// line. If it were moved below, it would still be null here and the result would be only
        /// the aAT text.
        /// </summary>
        public static string LookupKey086 = Localization2.ResourceStrings.aAT() + LookupKey085;

        public static string LookupKey087 = Localization2.ResourceStrings.aAt();
        public static string LookupKey088 = Localization2.ResourceStrings.aAU();

        public static string LookupKey089 = Localization2.ResourceStrings.aAu();


    }
}
