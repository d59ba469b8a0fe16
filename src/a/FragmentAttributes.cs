using System.Collections.Generic;
using System.Linq;
using App.Controls;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// Reads and writes the variables of the stairs' fragments, finds their named objects and inserts their child
    /// fragments (under the names and letters its callers use; each is the member of
    /// 024's FragmentExtensions of the same arguments: GetReal/GetDouble = GetRealVariable, Set = SetRealVariable,
    /// SetOperand = SetIntegerVariable, InsertFragments = CreateFragmentsFromLinks, SetFlags = SetObjectsVisibility,
    /// PrepareFragment/Initialize = ResetOperation, RefreshFragment/Complete = HideHelperObjects, FinalizeOperations =
    /// HideHelperObjectsInOperations ...).
    /// </summary>
    public static class FragmentAttributes
    {
        /// <summary>
        /// GetReal, GetDouble and the first A are one read under three names. The flag and the
        /// alternative names are passed on unchanged.
        /// </summary>
        public static double GetReal(Fragment3D fragment, string name, bool noDataMessage, string[] alternativeNames)
            => fragment.GetRealVariable(name, noDataMessage, alternativeNames);

        public static double GetDouble(Fragment3D fragment, string name, bool noDataMessage, string[] alternativeNames)
            => fragment.GetRealVariable(name, noDataMessage, alternativeNames);

        public static double A(Fragment3D fragment, string name, bool noDataMessage, string[] alternativeNames)
            => fragment.GetRealVariable(name, noDataMessage, alternativeNames);

        public static int GetInt(Fragment3D fragment, string name, bool noDataMessage) => fragment.GetIntVariable(name, noDataMessage);

        public static Parameter GetParameter(Fragment3D fragment, string name) => fragment.GetParameter(name);

        /// <summary>
        /// GetText and GetString are the same read.
        /// </summary>
        public static string GetText(Fragment3D fragment, string name) => fragment.GetTextVariable(name);

        public static string GetString(Fragment3D fragment, string name) => fragment.GetTextVariable(name);

        /// <summary>The name of the model variable the fragment's variable is bound to.</summary>
        public static string GetVariableName(Fragment3D fragment, string name) => fragment.GetVariableExpression(name);

        public static bool HasAttribute(Fragment3D fragment, string name, bool noMessageError) => fragment.HasVariable(name, noMessageError);

        /// <summary>
        /// HasAll suppresses messages by default. The A overload below makes the same call but has
        /// no default.
        /// </summary>
        public static bool HasAll(Fragment3D fragment, string[] names, bool noMessageError = true) => fragment.HasAllVariables(names, noMessageError);

        public static bool A(Fragment3D fragment, string[] names, bool noMessageError) => fragment.HasAllVariables(names, noMessageError);

        /// <summary>
        /// The text overload takes no expression; only the real and integer setters bind one.
        /// </summary>
        public static void Set(Fragment3D fragment, string name, double value, string expression) => fragment.SetRealVariable(name, value, expression);

        public static void Set(Fragment3D fragment, string name, string text) => fragment.SetTextVariable(name, text);

        public static void A(Fragment3D fragment, string name, double value, string expression) => fragment.SetRealVariable(name, value, expression);

        public static void SetOperand(Fragment3D fragment, string name, int value, string expression) => fragment.SetIntegerVariable(name, value, expression);

        public static LCS FindLcs(Fragment3D fragment, string name) => fragment.FindLcs(name);

        /// <summary>
        /// The A overloads are told apart only by their parameter types. With a fragment and a
        /// name, A finds a coordinate system; with a name array, it checks variables.
        /// </summary>
        public static LCS A(Fragment3D fragment, string name) => fragment.FindLcs(name);

        public static IEnumerable<Profile> a(Fragment3D fragment, string pattern) => fragment.FindProfilesByName(pattern);

        /// <summary>
        /// Cast throws InvalidCastException if any child is not a StringTriplet. ToList hands the
        /// callee a new list rather than the caller's.
        /// </summary>
        public static void InsertFragments(Fragment3D fragment, List<NamedParameter> children, bool addToReference, List<Fragment3D> reference,
            Model3DObjectGroup group, string fragmentFolder = "", bool saveDraft = false, bool onlyConnectors = true, bool renameLcs = false,
            bool createLcs = true, List<string> exceptions = null, bool suppress = true)
            => fragment.CreateFragmentsFromLinks(children.Cast<StringTriplet>().ToList(), addToReference, reference, group, fragmentFolder,
                saveDraft, onlyConnectors, renameLcs, createLcs, exceptions, suppress);

        /// <summary>
        /// Default values are bound at each call site, so these must stay equal to InsertFragments'
        /// for both names to behave alike.
        /// </summary>
        public static void A(Fragment3D fragment, List<NamedParameter> children, bool addToReference, List<Fragment3D> reference,
            Model3DObjectGroup group, string fragmentFolder = "", bool saveDraft = false, bool onlyConnectors = true, bool renameLcs = false,
            bool createLcs = true, List<string> exceptions = null, bool suppress = true)
            => InsertFragments(fragment, children, addToReference, reference, group, fragmentFolder, saveDraft, onlyConnectors, renameLcs, createLcs, exceptions, suppress);

        public static void SetFlags(Fragment3D fragment, bool visible, bool auxiliary) => fragment.SetObjectsVisibility(visible, auxiliary);

        public static void A(Fragment3D fragment, bool visible, bool auxiliary) => fragment.SetObjectsVisibility(visible, auxiliary);

        /// <summary>
        /// PrepareFragment, Initialize and A(fragment) reset the operation. RefreshFragment,
        /// Complete and B(fragment) hide the helper objects instead.
        /// </summary>
        public static void PrepareFragment(Fragment3D fragment) => fragment.ResetOperation();

        public static void Initialize(Fragment3D fragment) => fragment.ResetOperation();

        public static void A(Fragment3D fragment) => fragment.ResetOperation();

        public static void RefreshFragment(Fragment3D fragment) => fragment.HideHelperObjects();

        public static void Complete(Fragment3D fragment) => fragment.HideHelperObjects();

        public static void B(Fragment3D fragment) => fragment.HideHelperObjects();

        public static void FinalizeOperations(IEnumerable<Operation> operations) => FragmentExtensions.HideHelperObjectsInOperations(operations);

        public static void A(IEnumerable<Operation> operations) => FragmentExtensions.HideHelperObjectsInOperations(operations);
    }
}
