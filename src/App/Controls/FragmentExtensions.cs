/*
 * Extension methods for a 3D fragment's contents. They hide or mark its reference objects, read
 * and write its variables and parameters by name, and insert further fragments attached to its
 * connector LCSs. Most variable access goes through BindingFactory.Create. When a name cannot be
 * resolved, the readers fall back to zero, an empty label or null, and the writers skip a null
 * binding. CreateFragmentsFromLinks ties the parts together: it uses
 * ConnectorTransforms.ToPointsLcs for the attachment LCS and SetObjectsVisibility to hide the
 * inserted fragment's objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Commands;
using TFlex.Model;
using TFlex.Model.Model3D;
namespace App.Controls
{
    public static class FragmentExtensions
    {
        public static void ResetOperation(this Fragment3D fragment3D)
        {
            // A null fragment is ignored; otherwise the fragment is no longer separated and is
            // given a Suppression built with false.
            if (fragment3D != null)
            {
                fragment3D.Separated = false;
                fragment3D.Suppression = new Suppression(false);
            }
        }
        public static void HideHelperObjects(this Fragment3D fragment3D)
        {
            if (fragment3D == null || fragment3D.Reference == null)
                return;
            foreach (Object3D item in fragment3D.Reference)
            {
                // Only LCS, Node3D and Profile items are hidden; other reference objects keep
                // their visibility.
                if (item is LCS || item is Node3D || item is Profile)
                    item.VisibleInScene = false;
            }
        }
        public static void HideHelperObjectsInOperations(IEnumerable<Operation> operations)
        {
            if (operations == null)
                return;
            foreach (Operation operation in operations)
            {
                // Operations that are not fragments are skipped, and a null list does nothing.
                Fragment3D fragment3D = operation as Fragment3D;
                if (fragment3D == null)
                    continue;
                fragment3D.HideHelperObjects();
            }
        }
        public static void SetVariableValues(this Fragment3D f, Document d, IEnumerable<KeyValuePair<string, object>> variables)
        {
            bool needEndChage = false;
            // Changes are begun only when the document exists and is not already changing, so a
            // call inside an open change block joins it rather than nesting. needEndChage makes
            // the finally block close only a block begun here, even when a parse throws.
            if (d?.IsChanging() == false)
            {
                d.BeginChanges(Resources2.Labels.NotUndoableChange());
                needEndChage = true;
            }
            try
            {
                foreach (var item in variables)
                {
                    // The value is requested with true as its second argument; names that give
                    // null are skipped.
                    FragmentVariableValue fragmentVariableValue = f.GetVariableValue(item.Key, true);
                    if (fragmentVariableValue != null)
                    {
                        // The text and real checks are independent of each other; text is written
                        // as the value's string form, or as an empty string for null.
                        if (fragmentVariableValue.IsText)
                            fragmentVariableValue.TextValue = item.Value?.ToString() ?? string.Empty;
                        // Real values go through double.Parse on the string form, or on
                        // Resources2.Labels.Zero() for null. A non-numeric string therefore throws
                        // FormatException, and parsing follows the current culture.
                        if (fragmentVariableValue.IsReal)
                            fragmentVariableValue.RealValue = double.Parse(item.Value?.ToString() ?? Resources2.Labels.Zero());
                    }

                }
            }
            finally
            {
                if (needEndChage)
                    d.EndChanges();
            }
        }
        public static void SetParameterValues(this Fragment3D f, IEnumerable<KeyValuePair<string, object>> variables)
        {
            foreach (var item in variables)
            {
                // The binding is created with false as its fourth argument, while
                // SetParameterValuesStrict passes true there; otherwise the two methods are the
                // same.
                Binding fragmentVariableValue = BindingFactory.Create(f, item.Key, true, false, true);
                if (fragmentVariableValue != null)
                {
                    if (fragmentVariableValue.IsText())
                        fragmentVariableValue.SetText(item.Value?.ToString() ?? string.Empty);
                    if (fragmentVariableValue.IsReal())
                        fragmentVariableValue.SetParameter(double.Parse(item.Value?.ToString() ?? Resources2.Labels.Zero()));
                }
            }
        }
        public static void SetParameterValuesStrict(this Fragment3D f, IEnumerable<KeyValuePair<string, object>> variables)
        {
            foreach (var item in variables)
            {
                Binding fragmentVariableValue = BindingFactory.Create(f, item.Key, true, true, true);
                if (fragmentVariableValue != null)
                {
                    if (fragmentVariableValue.IsText())
                        fragmentVariableValue.SetText(item.Value?.ToString() ?? string.Empty);
                    if (fragmentVariableValue.IsReal())
                        fragmentVariableValue.SetParameter(double.Parse(item.Value?.ToString() ?? Resources2.Labels.Zero()));
                }
            }
        }
        public static LCS FindLcs(this Fragment3D f, string name)
        {
            // Returns null when the fragment is null or the named object is not an LCS.
            return f?.Reference.FindByName(name) as LCS;
        }

        public static IEnumerable<Profile> FindProfilesByName(this Fragment3D f, string pattern)
        {
            if (f == null) return Array.Empty<Profile>();
            // Only ReferenceProfile items match, by a case-sensitive substring test on
            // OriginalName; the list is built at once, and a null fragment gives an empty array.
            return f.Reference.Cast<object>()
                                .Where(
                                ro => ro is ReferenceProfile referenceProfile && referenceProfile.OriginalName.Contains(pattern))
                                .Select(
                                ro => ro as Profile)
                                .ToList();
        }
        public static void SetRealVariable(this Fragment3D f, string varName, double value, string expression = "")
        {
            Binding newVar = BindingFactory.Create(f, varName, true, false, true);
            if (newVar == null) return;
            // With no expression, the value is stored as a constant Parameter. With an expression,
            // the bound variable's Expression is replaced; if there is no variable, a new one with
            // that expression is created in the fragment's document and bound.
            if (string.IsNullOrEmpty(expression))
            {
                newVar.GetVariable();
                newVar.SetParameter(new Parameter(value));
            }
            else
            {
                if (newVar.GetVariable() == null)
                {
                    Variable variable = new Variable(f.Document, Resources2.Labels.Empty(), expression);
                    if (variable != null)
                        newVar.SetVariable(variable);
                }
                else
                    newVar.GetVariable().Expression = expression;
            }
        }
        public static void SetIntegerVariable(this Fragment3D f, string varName, int value, string expression = "")
        {
            Binding newVar = BindingFactory.Create(f, varName, true, false, true);
            if (newVar == null) return;
            // Same two paths as SetRealVariable, with the constant held in a Parameter built from
            // an int.
            if (string.IsNullOrEmpty(expression))
            {
                newVar.GetVariable();
                newVar.SetParameter(new Parameter(value));
            }
            else
            {
                if (newVar.GetVariable() == null)
                {
                    Variable variable = new Variable(f.Document, Resources2.Labels.Empty(), expression);
                    if (variable != null)
                        newVar.SetVariable(variable);
                }
                else
                    newVar.GetVariable().Expression = expression;
            }
        }
        public static void SetTextVariable(this Fragment3D f, string varName, string expression)
        {
            Binding fragmentVariableValue = BindingFactory.Create(f, varName, true, false, true);
            if (fragmentVariableValue == null) return;
            fragmentVariableValue.SetText(expression);
        }
        public static int GetIntVariable(this Fragment3D f, string varName, bool noDataMessage = false)
        {
            Binding fragmentVariableValue = BindingFactory.Create(f, varName, false, false, true);
            // An unresolved name or an UnboundBinding gives 0.
            if (fragmentVariableValue == null || fragmentVariableValue is UnboundBinding)
                return 0;
            return ParameterExtensions.GetIntValue(fragmentVariableValue.GetParameter());
        }

        public static double GetRealVariable(this Fragment3D f, string varName, bool noDataMessage = false, params string[] altVarNames)
        {
            Binding fragmentVariableValue = BindingFactory.Create(f, varName, false, false, noDataMessage);
            if (fragmentVariableValue == null || fragmentVariableValue is UnboundBinding)
            {
                // Only the first alternative name is tried, through a call with no further
                // alternatives and with noDataMessage at its default. For example,
                // GetRealVariable("A", false, "B", "C") returns B's value when A is unbound and
                // never looks at C. With no alternatives the result is 0.
                if (0 < altVarNames.Length)
                {
                    string altVarName = altVarNames[0];
                    return f.GetRealVariable(altVarName);
                }
                else
                    return default;
            }
            return ParameterExtensions.GetDoubleValue(fragmentVariableValue.GetParameter());
        }
        public static Parameter GetParameter(this Fragment3D f, string varName)
        {
            Binding fragmentVariableValue = BindingFactory.Create(f, varName, false, false, true);
            // A missing variable gives a Parameter of 0 rather than null.
            if (fragmentVariableValue == null || fragmentVariableValue is UnboundBinding)
                return new Parameter(default(double));
            return fragmentVariableValue.GetParameter();
        }
        public static bool HasVariable(this Fragment3D f, string varName, bool noMessageError = true)
        {
            // The lookup passes false as its second argument; a null fragment gives false.
            return f?.GetVariableValue(varName, false, noMessageError) != null;
        }
        public static bool HasAllVariables(this Fragment3D f, string[] varNames, bool noMessageError = true)
        {
            bool[] dep = new bool[varNames.Length];
            if (f != null)
            {
                for (int i = 0; i < varNames.Length; i++)
                {
                    dep[i] = f.GetVariableValue(varNames[i], false, noMessageError) != null; //присваиваем результат поиска переменной
                }
            }

            // An empty name array gives false, and a null fragment leaves every entry false, so
            // the result is true only when each name is found.
            if (dep.Length != 0 && dep.Length == varNames.Length)
                return dep.All(isFound => isFound);
            return false;
        }
        public static string GetTextVariable(this Fragment3D f, string varName)
        {
            Binding fragmentVariableValue = BindingFactory.Create(f, varName, false, false, true);
            // Missing names give Resources2.Labels.Empty() instead of null.
            if (fragmentVariableValue == null || fragmentVariableValue is UnboundBinding)
                return Resources2.Labels.Empty();
            return fragmentVariableValue.GetText();
        }
        public static string GetVariableExpression(this Fragment3D f, string varName)
        {
            Binding fragmentVariableValue = BindingFactory.Create(f, varName, false, false, true);
            // The expression is read only when the binding has a variable; otherwise the empty
            // label is returned.
            if (fragmentVariableValue != null && fragmentVariableValue.GetVariable() != null)
                return fragmentVariableValue.GetVariable().Expression;
            return Resources2.Labels.Empty();
        }
        public static Variable GetVariable(this Fragment3D f, string varName)
        {
            Binding fragmentVariableValue = BindingFactory.Create(f, varName, false, false, true);
            return fragmentVariableValue?.GetVariable();
        }
        public static void MarkAuxiliary(this Fragment3D f)
        {
            if (f == null) return;
            // Every non-null reference object is made auxiliary and hidden, whatever its type; a
            // null fragment does nothing.
            foreach (Object3D item in f.Reference)
            {
                if (item != null)
                {
                    item.Auxiliary = true;
                    item.VisibleInScene = false;
                }
            }
        }
        public static void SetObjectsVisibility(this Fragment3D fragment, bool visible = false, bool auxilary = true)
        {
            foreach (var item in fragment.Reference)
            {
                if (item != null && item is Object3D obj3D)
                {
                    if (item is ReferenceLCS)
                    {
                        var referenceLCS = item as ReferenceLCS;
                        if (referenceLCS.IsConnector())
                            obj3D.VisibleInScene = visible;
                    }
                    // Each Object3D among the references gets the given auxiliary flag and
                    // visibility; with the defaults, everything is hidden and marked auxiliary.
                    obj3D.Auxiliary = auxilary;
                    obj3D.VisibleInScene = visible;
                }
            }
        }
        public static void CreateFragmentsFromLinks(
           this Fragment3D currentFragment,
           List<StringTriplet> copyFragments,
           bool isAddToReference,
           List<Fragment3D> reference,
           Model3DObjectGroup group3D,
           string newFragmentFileDir = "",
           bool isSaveDraft = false,
           bool isAddOnlyReferenceLCS = true,
           bool isChangeLCSName = false,
           bool isCreateNewLCS = true,
           List<string> lcsNameexceptionList = null,
           bool isSuppress = true)
        {
            var idName = Resources2.Labels.Id();
            var fragmentIdName = Resources2.Labels.FragmentId();

            if (currentFragment == null) return;

            Document document = currentFragment.Document;
            foreach (var item in currentFragment.Reference)
            {
                // With isAddOnlyReferenceLCS, only connector reference LCSs are considered;
                // otherwise any reference LCS is.
                if (isAddOnlyReferenceLCS)
                {
                    if (!(item != null && (item is ReferenceLCS) && ((LCS)(item as ReferenceLCS)).IsConnector())) continue;
                }
                else
                {
                    if (!(item != null && (item is ReferenceLCS))) continue;
                }
                var currreferenceLCS = item as ReferenceLCS;
                foreach (StringTriplet info in copyFragments)
                {
                    // A triplet matches when its first value is contained in the LCS's original
                    // name, so one LCS can match several triplets and receive several fragments.
                    // The second value is the fragment file, and the third is the LCS name inside
                    // that fragment used for fixing.
                    if (currreferenceLCS.OriginalName.Contains(info.GetFirstValue()))
                    {
                        // LCS names that contain any non-empty entry of lcsNameexceptionList are
                        // skipped.
                        if (IsDifferentFragmentsFromInList(currreferenceLCS.OriginalName, lcsNameexceptionList))
                            continue;
                        string fragmentLCSName = info.GetThirdValue();
                        Fragment3D copyFragment = null;
                        // With isSaveDraft, the fragment is created through a FileLink constructed
                        // with true; otherwise it is created straight from the path. A fragment
                        // that cannot be created is logged at error severity, and the loop goes on
                        // with the next triplet.
                        try
                        {
                            //копируем фрагмент из файла
                            if (isSaveDraft)
                            {
                                copyFragment = new Fragment3D(new FileLink(document, info.GetSecondValue(), true));
                            }
                            else
                            {
                                copyFragment = new Fragment3D(info.GetSecondValue(), document);
                            }
                        }
                        catch (Exception ex) { TFlex.Log.Write(TFlex.Log.Severity.Error, Resources2.Labels.ModelingError() + ex.Message + Resources2.Labels.LSACad()); }
                        if (copyFragment != null)
                        {
                            // By default the fragment is fixed to a new PointsLCS copy of the
                            // connector, which may also take the connector's original name as a
                            // unique name. With isCreateNewLCS false, it is fixed to the reference
                            // LCS itself and isChangeLCSName has no effect.
                            LCS lCScopyFragment = currreferenceLCS;
                            if (isCreateNewLCS)
                                lCScopyFragment = ConnectorTransforms.ToPointsLcs(currreferenceLCS);
                            if (isCreateNewLCS && isChangeLCSName)
                                lCScopyFragment.SetUniqueName(currreferenceLCS.OriginalName);
                            copyFragment.FixByFragmentLCSToConnector(fragmentLCSName, lCScopyFragment);
                            // The attachment LCS is hidden, and the inserted fragment is set to be
                            // included in the bill of materials.
                            lCScopyFragment.VisibleInScene = false;
                            copyFragment.IncludeInNewBom = IncludeInBom.Yes;
                            if (isSuppress)//если хотим чтоб не показывать его в сцене
                                SetObjectsVisibility(copyFragment);
                            // A non-empty directory makes the inserted fragment save into that
                            // folder under the assembly.
                            if (!string.IsNullOrEmpty(newFragmentFileDir))//если определили каталог,
                                                                          //значит сохраняем в подкаталоги основного фрагмента
                            {
                                copyFragment.SaveFragmentToAssemblyFolder = true;
                                copyFragment.FragmentFileFolder = newFragmentFileDir;
                            }
                            if (isAddToReference)//обновим список
                                reference?.Add(copyFragment);
                            if (group3D != null)
                                group3D.Add(copyFragment);
                            copyFragment.Regenerate(false);
                            // The fragments are cross-linked by attribute. The current fragment
                            // stores the inserted fragment's id under the FragmentId label, and
                            // each later insert overwrites it, so only the last remains. The
                            // inserted fragment stores the current fragment's id under the Id
                            // label.
                            currentFragment.GetAttributes().SetTextAttribute(fragmentIdName, copyFragment.ObjectId.ToString());
                            copyFragment.GetAttributes().SetTextAttribute(idName, currentFragment.ObjectId.ToString());
                        }
                    }
                }
            }
        }
        private static bool IsDifferentFragmentsFromInList(string name, List<string> list)
        {
            // A null list gives false, and empty entries never match, so an empty string cannot
            // exclude every name.
            return (list != null) && list.Any(exception => !string.IsNullOrEmpty(exception) && name.Contains(exception));
        }
    }
}
