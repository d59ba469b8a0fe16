/*
 * Extension helpers over the CAD model that look up objects, pages and variables, and edit
 * document-level and fragment-local variables. Document edits find a variable by exact name and
 * run the change inside BeginChanges, ApplyChanges and EndChanges, returning whether a matching
 * variable was found. Fragment setters read the local variable value and check its kind before
 * writing. Literal writes detach any bound variable, while variable writes attach one. Further
 * helpers convert parameters to and from numeric input controls, project a 3D point into plane
 * coordinates, and map pattern and marker enums to labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using A;
using a;
using App.Controls;
using App.Dialogs;
using Dialogs;
using Localization;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;

namespace App.Model.Processing
{
    /// <summary>
    /// Методы расширения для деталей
    /// </summary>
    public static class TFlexExtensions
    {
        /// <summary>
        /// Возвращает деталь по ка id детали
        /// </summary>
        /// <param name="id">id детали</param>
        /// <param name="doc">Документ, содержащий деталь</param>
        /// <returns></returns>
        public static ModelObject FindObject(this uint id, Document doc)
        {
            // Returns whatever the document gives for the id, with no type check; the generic
            // overload filters by type.
            ModelObject obj = doc.GetObjectById(id);
            return obj;
        }

        /// <summary>
        /// Matches entries by Name: a match gets its real, text and expression values overwritten
        /// in place, and an unmatched entry is appended as the same object. If the new sequence
        /// holds two entries named "w" that the old list lacks, the first is appended and the
        /// second then overwrites it. Only the first old entry with a given name is ever updated.
        /// </summary>
        public static void MergeRecords(this List<VariableData> arrayOld, IEnumerable<VariableData> arrayNew)
        {
            foreach (var item in arrayNew)
            {
                VariableData old = arrayOld.Find(x => x.Name == item.Name);

                if (old != null)
                {
                    old.RealValue = item.RealValue;
                    old.TextValue = item.TextValue;
                    old.Expression = item.Expression;
                }
                else
                {
                    arrayOld.Add(item);
                }
            }
        }

        /// <summary>
        /// Возвращает деталь по id детали
        /// </summary>
        /// <typeparam name="TModel">Тип детали</typeparam>
        /// <param name="id"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static TModel FindObject<TModel>(this uint id, Document doc) where TModel : ModelObject
        {
            // Returns null both when no object has the id and when the object is of another type.
            ModelObject mObj = doc.GetObjectById(id);
            if (mObj is TModel)
            {
                return mObj as TModel;
            }
            return null;
        }

        /// <summary>
        /// Возвращает страницу по её имени
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Page FindPageByName(this Document doc,string name)
        {
            Page foundPage = null;

            // Names are compared exactly and case-sensitively. The first matching page is
            // returned, or null if none matches.
            Page[] pages = doc.GetPages().ToArray();

            foreach (var page in pages)
            {
                if (page.Name == name)
                {
                    foundPage = page;
                    break;
                }
            }

            return foundPage;
        }

        /// <summary>
        /// Переименовывает глобальную переменную чертежа
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="nVal"></param>
        /// <returns></returns>
        public static bool RenameVariable(this Document doc, string name, string nVal)
        {
            if (doc != null)
            {
                var variables = doc.GetVariables();

                foreach (var variable in variables)
                {
                    // Only the first variable with the exact name is renamed. The change runs in
                    // the same Begin, Apply, End sequence used by every document setter here.
                    if (variable.Name == name)
                    {
                        doc.BeginChanges(ResourceStrings2.LocalizedString1642());

                        variable.SetName(nVal, true);

                        doc.ApplyChanges();

                        doc.EndChanges();

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Создаёт глобальную переменную чертежа
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool AddVariable(this Document doc, string name, string value, bool create = false)
        {
            if (doc != null)
            {
                bool exist = false;

                var variables = doc.GetVariables();

                foreach (var variable in variables)
                {
                    // An existing name makes the call return false without touching the document,
                    // so an existing variable is never overwritten.
                    if (variable.Name == name)
                    {
                        exist = true;
                        return false;
                    }
                }

                if (!exist)
                {
                    doc.BeginChanges(ResourceStrings2.LocalizedString1642());

                    // The constructor itself adds the variable to the document inside the open
                    // change block; the create flag is passed through unchanged.
                    new TFlex.Model.Variable(doc, name, value, create);

                    doc.ApplyChanges();

                    doc.EndChanges();

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Устанавливает глобальную переменную чертежа
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="nVal"></param>
        /// <returns></returns>
        public static bool SetRealVariable(this Document doc, string name, double nVal)
        {
            if (doc != null)
            {
                var variables = doc.GetVariables();

                foreach (var variable in variables)
                {
                    // The new number replaces the variable's real value; false means the document
                    // was null or no variable had that name.
                    if (variable.Name == name)
                    {
                        doc.BeginChanges(ResourceStrings2.LocalizedString1642());

                        variable.RealValue = nVal;

                        doc.ApplyChanges();

                        doc.EndChanges();

                        return true;
                    }
                }
            }

            return false;
        }

        public static bool SetTextVariable(this Document doc, string name, string textVal)
        {
            if (doc != null)
            {
                var variables = doc.GetVariables();

                foreach (var variable in variables)
                {
                    if (variable.Name == name)
                    {
                        doc.BeginChanges(ResourceStrings2.LocalizedString1642());

                        // Same lookup and change block as SetRealVariable, but the text value is
                        // assigned.
                        variable.TextValue = textVal;

                        doc.ApplyChanges();

                        doc.EndChanges();

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Устанавливает локальной переменной фрагмента 3D текст
        /// </summary>
        /// <param name="frag"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [Obsolete("use ValueParameter.Factory")]
        public static bool SetTextValue(this Fragment3D frag, string name, string value)
        {
            bool result = false;

            // The value is changed only when the fragment variable is text. A missing or numeric
            // variable leaves the fragment untouched and returns false.
            var objVal = frag.GetVariableValue(name, true);

            if (objVal != null)
            {
                if (objVal.IsText)
                {
                    objVal.TextValue = value;
                    // Detaching the variable leaves the literal text as the value the fragment
                    // keeps.
                    objVal.AttachedVariable = null;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Устанавливает локальной переменной фрагмента 3D число
        /// </summary>
        /// <param name="frag"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SetRealValue(this Fragment3D frag, string name, double value)
        {
            bool result = false;

            var objVal = frag.GetVariableValue(name, true);

            if (objVal != null)
            {
                // Only real variables accept the number, which is wrapped in a Parameter and
                // detached from any variable, as in the text setter.
                if (objVal.IsReal)
                {
                    objVal.RealValue = new Parameter(value);
                    objVal.AttachedVariable = null;

                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Устанавливает локальной переменной фрагмента 3D параметр ТФЛЕХ (в том числе с переменной)
        /// </summary>
        /// <param name="frag"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SetParameter(this Fragment3D frag, string name, Parameter value)
        {
            // Unlike the other setters, no kind check is made here. Success is judged by whether
            // the value object is a ParameterConflict.
            var val = AttributeFinder.GetFragmentVariableValue(frag, name, true, false, true);

            val.Set(value);

            return !(val is ParameterConflict);
        }

        /// <summary>
        /// Устанавливает локальной переменной фрагмента 3D параметр, построенный вручную
        /// </summary>
        /// <param name="frag"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SetVariableSource(this Fragment3D frag, string name, TextParameter value)
        {
            bool result = false;

            // Returns true only when a variable was attached. A null value does nothing, and a
            // value without a variable is written as text through SetTextValue, whose result is
            // not passed back.
            if (value != null)
            {
                if (value.HasVariable())
                {
                    // A null result from this lookup leaves the result false, as in the other setters.
                    var objVal = frag.GetVariableValue(name, true);

                    if (objVal != null)
                    {
                        objVal.AttachedVariable = value.GetVariable();

                        result = true;
                    }
                }
                else
                {
                    frag.SetTextValue(name, value.ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// Устанавливает локальной переменной фрагмента 3D логическое значение
        /// </summary>
        /// <param name="frag"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SetBooleanValue(this Fragment3D frag, string name, bool value)
        {
            bool result = false;

            var objVal = frag.GetVariableValue(name, true);

            if (objVal != null)
            {
                // Booleans are stored in real variables as 1 for true and 0 for false; a text
                // variable is left unchanged and false is returned.
                if (objVal.IsReal)
                {
                    if (value)
                    {
                        objVal.RealValue = new Parameter(1);
                    }
                    else if (!value)
                    {
                        objVal.RealValue = new Parameter(0);
                    }

                    objVal.AttachedVariable = null;

                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Присваиват значение локальной переменной фрагмента через формулу
        /// </summary>
        /// <param name="frag"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool BindExpression(this Fragment3D frag, string name, string value)
        {
            bool result = false;

            var objVal = frag.GetVariableValue(name, true);
            
            if (objVal != null)
            {
                // With no attached variable, a new document variable is created with the given
                // expression and bound to the fragment value. Otherwise the expression of the
                // variable already attached is rewritten, which changes that variable for
                // everything bound to it.
                if (objVal.AttachedVariable == null)
                {
                    TFlex.Model.Variable var = new TFlex.Model.Variable(frag.Document, ResourceStrings.CachedText004(), value);

                    if (var != null)
                    {
                        objVal.AttachedVariable = var;
                    }
                }
                else
                {
                    objVal.AttachedVariable.Expression = value;
                }

                // True whenever the fragment variable exists, in either branch.
                result = true;
            }

            return result;
        }

        public static double NormalizeZero(this double db)
        {
            double result = db;

            // Math.Abs(-0.0) is 0, so negative zero becomes positive zero; every other value
            // passes through unchanged.
            if (Math.Abs(result) == 0)
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Переписывает обьект операции (если тот такой) на обьект родительской материнской операции
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ModelObject GetTopOperation(this ModelObject obj)
        {
            ModelObject newObj = obj;

            // A non-operation, or an operation without a TopOperation, is returned as is.
            // Otherwise TopOperation is returned once, without following it further.
            if (obj is Operation)
            {
                if ((obj as Operation).TopOperation != null)
                {
                    newObj = ((obj as Operation).TopOperation as ModelObject);
                }
            }

            return newObj;
        }

        public static TFlex.Drawing.Point ProjectToPlane(this TFlex.Model.Model3D.Geometry.BasePlane plane, TFlex.Model.Model3D.Geometry.BasePoint3D point)
        {
            TFlex.Drawing.Point result = new TFlex.Drawing.Point();
            Document doc = null;
            // The scale defaults to 1000 when the point has no reference document. Otherwise it is
            // the reciprocal of the document's unit-to-meter factor.
            double m = 1000d;
            if (point.Reference != null)
            {
                doc = point.Reference.Document;
                m = 1 / UnitScale.GetUnitToMeter(doc);
            }

            // Despite the names, yAxis is the plane's X axis and xAxis is normal × X. The result's
            // X is measured along the plane's X axis and its Y along the perpendicular in-plane
            // direction.
            var zAxis = plane.Normal.NormalizedVector();
            var yAxis = plane.XAxis.NormalizedVector();
            var xAxis = zAxis.CrossProduct(yAxis).NormalizedVector();

            var np = plane.PointProjection(point);

            var xLine = new TFlex.Model.Model3D.Geometry.Axis(plane.Origin, yAxis);
            var yLine = new TFlex.Model.Model3D.Geometry.Axis(plane.Origin, xAxis);

            var xPoint = xLine.PointProjection(np);
            var yPoint = yLine.PointProjection(np);

            var dir = np - plane.Origin;

            var tanXassisXDir = dir.DotProduct(yAxis);
            var tanYassisYDir = dir.DotProduct(xAxis);

            // Distances along each in-plane axis are non-negative, so the sign is taken from the
            // dot product of the origin-to-point vector with that axis.
            double xP = xPoint.Distance(plane.Origin);
            double yP = yPoint.Distance(plane.Origin);

            if (tanXassisXDir < 0)
            {
                xP *= -1;
            }
            if (tanYassisYDir < 0)
            {
                yP *= -1;
            }

            // Example: a projected point 0.05 from the origin on the negative side of the plane's
            // X axis, with m = 1000, gives X = -0.05 × 1000 = -50.
            result.X = xP * m;
            result.Y = yP * m;

            return result;
        }

        /// <summary>
        /// Парсит параметры в компонент ввода 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public static void BindParameter(this TFlex.Dialogs.NumericInputControl control, Parameter value)
        {
            // A null parameter clears the control to no variable and a value of 0.
            if (value == null)
            {
                control.Variable = null;
                control.Value = 0;
                
                return;
            }

            // When a variable is bound, only Variable is set and the control's Value is not
            // written here. Otherwise the literal value is shown with no variable.
            if (value.Variable != null)
            {
                control.Variable = value.Variable;
            }
            else
            {
                control.Variable = null;
                control.Value = value.Value;
            }
        }

        /// <summary>
        /// Выгружает параметры из компонента ввода 
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static Parameter ReadParameter(this TFlex.Dialogs.NumericInputControl control)
        {
            // The reverse of BindParameter: the control's current value is always copied, and its
            // variable is attached when one is bound.
            var localVal = new Parameter(control.Value);

            if (control.Variable != null)
            {
                localVal.Variable = control.Variable;
            }

            return localVal;
        }

        public static string GetValueLabel(this PatternKind b)
        {
            // Any pattern kind not listed, including new ones, falls to the default label; both
            // displaced-hole kinds share one label.
            switch (b)
            {
                default:
                    return StandardDesignations.SixthStandardText;
                case PatternKind.LinearAround:
                    return StandardDesignations.EighthStandardText;
                case PatternKind.Circular:
                    return StandardDesignations.SeventhStandardText;
                case PatternKind.DisplacedTwoHoles:
                case PatternKind.DisplacedThreeHoles:
                    return StandardDesignations.NinthStandardText;
            }
        }

        public static string GetResultText(this MarkerStyle b)
        {
            switch (b)
            {
                // The two marker styles that take the alternative text here are the same two that
                // GetResultFlag maps to 1, so text and flag stay in step.
                case MarkerStyle.Vertical_V:
                case MarkerStyle.HorizontalLine:
                    return ResourceStrings2.AlternativeResultText();
                default:
                    return ResourceStrings2.DefaultResultText();
            }
        }

        /// <summary>
        /// Returns 1 for HorizontalLine and Vertical_V and 0 for every other style.
        /// </summary>
        public static int GetResultFlag(this MarkerStyle b)
        {
            switch (b)
            {
                case MarkerStyle.HorizontalLine:
                case MarkerStyle.Vertical_V:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Устанавливает 'is value from connector' для имен переменных фрагмента 3d
        /// </summary>
        /// <param name="frag"></param>
        /// <param name="varNames"></param>
        public static void MarkFromConnector(this Fragment3D frag, string[] varNames)
        {
            // Names with no matching fragment variable are skipped silently, so the array may list
            // variables the fragment lacks.
            foreach (var item in varNames)
            {
                FragmentVariableValue objVal = frag.GetVariableValue(item, true, true);

                if (objVal != null)
                {
                    objVal.IsValueFromConnector = true;
                }
            }
        }

        /// <summary>
        /// Проверяет, является ли обьект child родительским для обьекта parent
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="child"></param>
        /// <returns></returns>
        public static bool HasParent(this ModelObject parent, ModelObject child)
        {
            // Returns true when child appears as the Object of an entry in parent's Parents list.
            // A null Parents list yields false.
            var query = parent.Parents?.FirstOrDefault(x => x.Object == child);

            return query != null;
        }
    }
}
