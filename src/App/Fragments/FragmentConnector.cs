/*
 * Wraps one 3D fragment of a model document and works on it through its object id: it reads and
 * writes the fragment's named variables by ParameterId, moves the fragment onto a new coordinate
 * system, finds the profile it references and builds an operation element for the same id. The
 * constructor records the fragment, the build context, a Point3D made from the optional target
 * point, the fragment's source LCS name and whether its target LCS has connector parameters.
 * Rebind looks the fragment up again by the stored id, and later calls use whichever fragment it
 * found. Each LCS setter hands a builder to ReplaceLcs, which refixes the fragment only when the
 * builder returns a different LCS object. ApplyParameterSet first zeroes a fixed list of
 * variables, then writes a mode number and five values chosen from the incoming set.
 */
using System;
using System.Reflection;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using A;
using a;
using D;
using App.Config;
using App.Geometry.Contracts;
using App.Model.Processing;
using Dialogs;
using Fragments;
using Localization2;

namespace App.Fragments
{
    /// <summary>
    /// Связь фрагмента с его системой координат и сохраненными параметрами.
    /// </summary>
    [Obfuscation(Exclude = false)]
    internal partial class FragmentConnector : IComponentFactory, IParameterSet, IIdentified
    {
        #region Конструкторы

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="fragment">Фрагмент.</param>
        /// <param name="context">Контекст построения.</param>
        /// <param name="targetPoint">Точка привязки.</param>
        public FragmentConnector(Fragment3D fragment, global::Profiles.IRecordRepository context, BasePoint3D targetPoint = null)
        {
            // The constructor replaces the field's default resource text with the fragment's own
            // source LCS name, which both fixing calls in SetCoordinateSystem use afterwards.
            sourceLcsName = fragment.SourceLCSName;
            if (targetPoint != null)
            {
                // A new Point3D is built from the given point; with no point the field stays null
                // and BuildOperationData passes null on.
                this.targetPoint = new Point3D(targetPoint);
            }
            this.fragment = fragment;
            this.context = context;
            LCS lcs = this.fragment.TargetLCS;
            // The flag becomes true only when the target LCS exists and has at least one connector
            // parameter; ReplaceLcs uses it to choose connector fixing.
            if (lcs != null && lcs.ConnectorParameters != null && lcs.ConnectorParameters.Count > 0)
            {
                hasConnectorParameters = true;
            }
            // Both ids start as the fragment's object id; GetId is the key that Rebind,
            // BuildOperationData, GetObject and FindResult use later.
            StoredSourceId = (uint)this.fragment.ObjectId;
            GetId = (uint)this.fragment.ObjectId;
        }

        #endregion Конструкторы

        #region Properties

        /// <summary>
        /// Идентификатор фрагмента.
        /// </summary>
        public uint GetId
        {
            get;
            private set;
        }

        /// <summary>
        /// <see cref="LCS"/> фрагмента.
        /// </summary>
        public LCS TargetLcs
        {
            get
            {
                // Gives null while no fragment is held, so the geometry cases of
                // ReadParameterValue fall through to a null result.
                if (fragment != null)
                {
                    return fragment.TargetLCS;
                }
                return null;
            }
        }

        /// <summary>
        /// Сохраненный идентификатор исходного фрагмента.
        /// </summary>
        public uint StoredSourceId
        {
            get;
            private set;
        }

        #endregion Properties

        /// <summary>
        /// Возвращает фрагмент.
        /// </summary>
        public Fragment3D Fragment()
        {
            return fragment;
        }

        /// <summary>
        /// Заново находит фрагмент в документе.
        /// </summary>
        /// <param name="document">Документ сборки.</param>
        public void Rebind(Document document)
        {
            // When the object under the stored id is missing or is not a Fragment3D, the cast
            // yields null and the fragment held before is kept.
            Fragment3D found = document.GetObjectById((ObjectId)GetId) as Fragment3D;
            if (found != null)
            {
                fragment = found;
            }
            // Ids and the connector flag are refreshed from whichever fragment is now held; the
            // flag is only set here, never cleared, so once true it stays true.
            if (fragment != null)
            {
                LCS lcs = fragment.TargetLCS;
                if (lcs != null && lcs.ConnectorParameters.Count > 0)
                {
                    hasConnectorParameters = true;
                }
                StoredSourceId = (uint)fragment.ObjectId;
                GetId = (uint)fragment.ObjectId;
            }
        }

        /// <summary>
        /// Фиксирует фрагмент по заданной системе координат.
        /// </summary>
        public void SetCoordinateSystem(LCS lcs, bool toConnector = false)
        {
            if (fragment != null)
            {
                // Both branches fix the fragment by the source LCS name taken at construction;
                // only the target LCS and the fixing call differ.
                if (toConnector)
                {
                    fragment.FixByFragmentLCSToConnector(sourceLcsName, lcs);
                    return;
                }
                fragment.FixByFragmentLCS(sourceLcsName, lcs);
            }
        }

        /// <summary>
        /// Находит профиль, на который ссылается фрагмент.
        /// </summary>
        public ContourSegment FindProfile()
        {
            ContourSegment result = null;
            if (fragment != null)
            {
                // References are scanned in order and the first Profile wins; when none is found,
                // or no fragment is held, the result is null.
                foreach (Object3D reference in fragment.Reference)
                {
                    Profile profile = reference as Profile;
                    if (profile != null)
                    {
                        result = new ProfileSheet(profile);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Создает элемент операции по объекту документа.
        /// </summary>
        public IFeatureElement BuildOperationData(Document document)
        {
            // The fragment's id is looked up again as an Operation; for any other object type the
            // result is null and no operation is run.
            Operation operation = document.GetObjectById((ObjectId)GetId) as Operation;
            if (operation != null)
            {
                return OperationRegistry.CreateAndRunOperation(operation, context, targetPoint);
            }
            return null;
        }

        /// <summary>
        /// Читает значение параметра фрагмента.
        /// </summary>
        public object ReadParameterValue(ParameterId id)
        {
            object value = null;
            // Ids missing from this switch return null; cases that read the LCS return at once,
            // and when no LCS exists they break with value still null.
            switch (id)
            {
                // Radius yields the target LCS object itself, not a number.
                case ParameterId.Radius:
                    value = TargetLcs;
                    break;
                // Thickness, ThicknessAlt and DepthAlt give the X direction, Y direction and
                // origin of the target LCS geometry.
                case ParameterId.Thickness:
                    {
                        LCS lcs = TargetLcs;
                        if (lcs != null)
                            return lcs.Geometry.DirectionX;
                        break;
                    }
                // Attribute reads go through FindAttribute, which gives null for a missing or
                // disposed fragment, and the ?. keeps that null as the result.
                case ParameterId.HeightAlt:
                    value = FindAttribute(FragmentHelper.LookupKey002)?.GetValue();
                    break;
                case ParameterId.Depth:
                    value = FindAttribute(FragmentHelper.LookupKey004)?.GetValue();
                    break;
                case ParameterId.RadiusAlt:
                    value = FindAttribute(FragmentHelper.PositiveVariableName)?.GetValue();
                    break;
                case ParameterId.ThicknessAlt:
                    {
                        LCS lcs = TargetLcs;
                        if (lcs != null)
                            return lcs.Geometry.DirectionY;
                        break;
                    }
                // Width is the one attribute case that returns GetParameter() rather than
                // GetValue().
                case ParameterId.Width:
                    value = FindAttribute(FragmentHelper.LookupKey026)?.GetParameter();
                    break;
                case ParameterId.Offset:
                    // Offset builds a new ProfileSheet from the first referenced profile on every
                    // call.
                    value = FindProfile();
                    break;
                case ParameterId.WidthAlt:
                    value = FindAttribute(FragmentHelper.LookupKey001)?.GetValue();
                    break;
                case ParameterId.DepthAlt:
                    {
                        LCS lcs = TargetLcs;
                        if (lcs != null)
                            return lcs.Geometry.Origin;
                        break;
                    }
                case ParameterId.Height:
                    value = FindAttribute(FragmentHelper.LookupKey003)?.GetValue();
                    break;
                case ParameterId.Angle:
                    value = FindAttribute(FragmentHelper.LookupKey008)?.GetValue();
                    break;
                case ParameterId.AngleAlt:
                    value = FindAttribute(FragmentHelper.LookupKey007)?.GetValue();
                    break;
            }
            return value;
        }

        /// <summary>
        /// Each Set* method differs only in the Model3DExtensions builder it passes to ReplaceLcs;
        /// point, direction or plane and the flag reach the builder unchanged.
        /// </summary>
        public void SetPointFree(BasePoint3D point, bool flag)
        {
            ReplaceLcs(lcs => Model3DExtensions.ToPointsLcsXPoint(lcs, point, flag));
        }

        public void SetDirectionLocked(BaseDirection direction, bool flag)
        {
            ReplaceLcs(lcs => Model3DExtensions.ToPointsLcsXDirection(lcs, direction, flag));
        }

        public void SetPlaneLocked(BasePlane plane, bool flag)
        {
            ReplaceLcs(lcs => Model3DExtensions.ToPointsLcsXPlane(lcs, plane, flag));
        }

        public void SetPointAligned(BasePoint3D point, bool flag)
        {
            ReplaceLcs(lcs => Model3DExtensions.ToPointsLcsYPoint(lcs, point, flag));
        }

        public void SetDirectionFree(BaseDirection direction, bool flag)
        {
            ReplaceLcs(lcs => Model3DExtensions.ToPointsLcsYDirection(lcs, direction, flag));
        }

        public void SetPlaneFree(BasePlane plane, bool flag)
        {
            ReplaceLcs(lcs => Model3DExtensions.ToPointsLcsYPlane(lcs, plane, flag));
        }

        /// <summary>
        /// Builds from the point alone, whereas the six methods above build against the X or Y axis
        /// of the current LCS.
        /// </summary>
        public void SetPointLocked(BasePoint3D point, bool flag)
        {
            ReplaceLcs(lcs => Model3DExtensions.ToPointsLcsFromPoint(lcs, point, flag));
        }

        /// <summary>
        /// Writes the variable that ReadParameterValue reads for HeightAlt; the first flag is true
        /// here, as in SetVariable, while FindAttribute passes false for reads.
        /// </summary>
        public void ResetParameterAlt(Parameter parameter)
        {
            AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey002, true, false, true).Set(parameter);
        }

        public void LockParameter(Parameter parameter)
        {
            // Writes the variable read back for Depth.
            AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey004, true, false, true).Set(parameter);
        }

        public void BindParameter(Parameter parameter)
        {
            // Writes the variable read back for RadiusAlt, the same one BindPoint sets to a
            // distance expression.
            AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.PositiveVariableName, true, false, true).Set(parameter);
        }

        public void ClearParameterAlt(Parameter parameter)
        {
            // Writes the variable read back for WidthAlt.
            AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey001, true, false, true).Set(parameter);
        }

        public void ResetParameter(Parameter parameter)
        {
            // Writes the variable read back for Height.
            AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey003, true, false, true).Set(parameter);
        }

        public void BindOffset(Parameter parameter)
        {
            // Writes the variable read back for Angle.
            AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey008, true, false, true).Set(parameter);
        }

        public void BindScale(Parameter parameter)
        {
            // Writes the variable read back for AngleAlt.
            AttributeFinder.GetFragmentVariableValue(fragment, FragmentHelper.LookupKey007, true, false, true).Set(parameter);
        }

        /// <summary>
        /// Записывает набор параметров в переменные фрагмента.
        /// </summary>
        /// <param name="parameters">Набор параметров.</param>
        /// <param name="primary">Записывать в основные (true) или дополнительные переменные.</param>
        public void ApplyParameterSet(App.Dialogs.IParameterSet parameters, bool primary = true)
        {
            // Both branches zero their own list of variable names and then call ApplyParameters
            // with that group's six names.
            if (primary)
            {
                ApplyPrimaryParameters(parameters);
                return;
            }
            ApplySecondaryParameters(parameters);
        }

        /// <summary>
        /// Returns whatever object has the id, of any type, or whatever the document returns when
        /// there is none.
        /// </summary>
        public ModelObject GetObject(Document document)
        {
            return document.GetObjectById((ObjectId)GetId);
        }

        private ParameterValue FindAttribute(string name)
        {
            // Reads of a deleted or disposed fragment give null instead of reaching its variables.
            if (fragment == null || fragment.IsDisposed)
                return null;
            return AttributeFinder.GetFragmentVariableValue(fragment, name, false, false, true);
        }

        private void ReplaceLcs(Func<LCS, PointsLCS> build)
        {
            // The builder always starts from the fragment's current target LCS; with no target LCS
            // nothing changes.
            LCS lcs = fragment.TargetLCS;
            if (lcs != null)
            {
                PointsLCS moved = build(lcs);
                // When the builder hands back the LCS it was given, its id matches and the
                // fragment is not fixed again.
                if (moved.ObjectId != lcs.ObjectId)
                {
                    // Fragments whose target LCS had connector parameters are fixed through the
                    // connector variant.
                    SetCoordinateSystem(moved, hasConnectorParameters);
                }
            }
        }

        private void ApplyPrimaryParameters(App.Dialogs.IParameterSet parameters)
        {
            // Zeroing comes first; the reset list shares five names with the six written
            // afterwards, so its other six variables end at zero.
            ResetPrimaryParameters();
            ApplyParameters(parameters,
                ResourceStrings.PrimaryModeName(),
                ResourceStrings.PrimaryOriginName(),
                ResourceStrings.PrimaryOffsetName(),
                ResourceStrings.PrimaryOffsetSourceName(),
                ResourceStrings.PrimaryScaleName(),
                ResourceStrings.PrimaryLimitName());
        }

        private void ApplySecondaryParameters(App.Dialogs.IParameterSet parameters)
        {
            ResetSecondaryParameters();
            ApplyParameters(parameters,
                ResourceStrings.SecondaryModeName(),
                ResourceStrings.SecondaryOriginName(),
                ResourceStrings.SecondaryOffsetName(),
                ResourceStrings.SecondaryOffsetSourceName(),
                ResourceStrings.SecondaryScaleName(),
                ResourceStrings.SecondaryLimitName());
        }

        private void ApplyParameters(App.Dialogs.IParameterSet parameters, string modeName, string originName,
            string offsetName, string offsetSourceName, string scaleName, string limitName)
        {
            // Mode stays 0 when neither Origin nor OriginSource is above zero; with a limit source
            // the codes are 1, 2 or 6, otherwise 3, 4 or 5. Example: Origin 10, OriginSource 0 and
            // no limit source gives mode 3.
            int mode = 0;
            _ = parameters.Group();
            double origin = ParameterUtil.ToDouble(parameters.Origin());
            double originSource = ParameterUtil.ToDouble(parameters.OriginSource());
            if (global::App.Controls.ParameterExtensions.IsAtLeastOne(parameters.LimitSource()))
            {
                if (origin > 0d && originSource > 0d)
                    mode = 2;
                else if (origin > 0d)
                    mode = 1;
                else if (originSource > 0d)
                    mode = 6;
            }
            else
            {
                if (origin > 0d && originSource > 0d)
                    mode = 4;
                else if (origin > 0d)
                    mode = 3;
                else if (originSource > 0d)
                    mode = 5;
            }
            SetVariable(modeName, new Parameter(mode));
            // The origin variable takes Origin when it is positive, otherwise OriginSource, even
            // when that is zero as well.
            if (ParameterUtil.ToDouble(parameters.Origin()) > 0d)
                SetVariable(originName, parameters.Origin());
            else
                SetVariable(originName, parameters.OriginSource());
            // Both offsets are written as given, with no positivity check.
            SetVariable(offsetName, parameters.Offset());
            SetVariable(offsetSourceName, parameters.OffsetSource());
            // Scale takes ScaleSource when it is positive, otherwise Pivot; for example
            // ScaleSource 0 and Pivot 5 writes 5.
            if (ParameterUtil.ToDouble(parameters.ScaleSource()) > 0d)
                SetVariable(scaleName, parameters.ScaleSource());
            else
                SetVariable(scaleName, parameters.Pivot());
            // The limit takes PivotSource when it is positive, otherwise Limit.
            if (ParameterUtil.ToDouble(parameters.PivotSource()) > 0d)
                SetVariable(limitName, parameters.PivotSource());
            else
                SetVariable(limitName, parameters.Limit());
        }

        private void ResetPrimaryParameters()
        {
            ResetVariables(
                ResourceStrings.PrimaryModeName(),
                ResourceStrings.PrimaryOriginName(),
                ResourceStrings.LookupString4386(),
                ResourceStrings.LookupString4387(),
                ResourceStrings.LookupString4388(),
                ResourceStrings.PrimaryOffsetName(),
                ResourceStrings.PrimaryOffsetSourceName(),
                ResourceStrings.LookupString4389(),
                ResourceStrings.PrimaryScaleName(),
                ResourceStrings.LookupString4390(),
                ResourceStrings.LookupString4391());
        }

        private void ResetSecondaryParameters()
        {
            ResetVariables(
                ResourceStrings.SecondaryModeName(),
                ResourceStrings.SecondaryOriginName(),
                ResourceStrings.LookupString4392(),
                ResourceStrings.LookupString4393(),
                ResourceStrings.LookupString4394(),
                ResourceStrings.SecondaryOffsetName(),
                ResourceStrings.SecondaryOffsetSourceName(),
                ResourceStrings.LookupString4395(),
                ResourceStrings.SecondaryScaleName(),
                ResourceStrings.LookupString4396(),
                ResourceStrings.LookupString4397());
        }

        /// <summary>
        /// Every name gets a fresh Parameter(0); names whose variable is not found are skipped by
        /// SetVariable.
        /// </summary>
        private void ResetVariables(params string[] names)
        {
            foreach (string name in names)
            {
                SetVariable(name, new Parameter(0));
            }
        }

        private void SetVariable(string name, Parameter parameter)
        {
            // The lookup uses the same flags as the direct setters above.
            ParameterValue value = AttributeFinder.GetFragmentVariableValue(fragment, name, true, false, true);
            // A name the lookup cannot resolve is skipped with no error, so unresolved variables
            // are left unchanged.
            if (value != null)
            {
                value.Set(parameter);
            }
        }

        #region Private fields

        /// <summary>
        /// Rebind can replace this, and every later read, write and LCS change works on the
        /// replacement.
        /// </summary>
        Fragment3D fragment;
        /// <summary>
        /// Used only when BuildOperationData runs an operation.
        /// </summary>
        BasePoint3D targetPoint;
        /// <summary>
        /// Chooses between the two fixing calls in ReplaceLcs.
        /// </summary>
        bool hasConnectorParameters;
        /// <summary>
        /// Passed to OperationRegistry along with the target point.
        /// </summary>
        global::Profiles.IRecordRepository context;
        /// <summary>
        /// The same resource text is FindResult's fallback variable name.
        /// </summary>
        string sourceLcsName = ResourceStrings.CachedText004();

        #endregion Private fields

        // IIdentified and IComponentFactory read the id through a method; it stands here as a property.
        uint IIdentified.GetId() => GetId;

        uint IComponentFactory.GetId() => GetId;

        /// <summary>
        /// Writes a parameter into the fragment variable that ReadParameterValue reads for the same id; other ids
        /// and values that are not parameters are ignored.
        /// </summary>
        public void SetValue(ParameterId id, object value)
        {
            // Ids that VariableName does not map, and values that are not a Parameter, write
            // nothing.
            string name = VariableName(id);
            if (name != null && value is Parameter parameter)
                SetVariable(name, parameter);
        }

        /// <summary>
        /// The expression of the fragment variable kept for the id, read by the fragment's object id.
        /// </summary>
        public global::App.Controls.MeasureSpec FindResult(ParameterId id)
        {
            // The string built from the fragment's object id is paired with the id's variable
            // name, or with the fallback resource text when the id has none.
            return global::App.Controls.MeasureSpec.Create(GetId.ToString(), VariableName(id) ?? ResourceStrings.CachedText004());
        }

        /// <summary>
        /// Binds the fragment's length to the distance from its LCS to the point, as ConnectorFragment does.
        /// </summary>
        public void BindPoint(ModelPoint3D point, out Variable variable)
        {
            // The out variable stays null on each early return, so callers can test it to see
            // whether a binding was made.
            variable = null;
            LCS target = TargetLcs;
            // A point with no owner, or a fragment with no target LCS, leaves the length
            // untouched.
            if (point == null || point.Owner == null || target == null)
                return;
            // The length variable is the one ReadParameterValue returns for RadiusAlt.
            ParameterValue length = FindAttribute(FragmentHelper.PositiveVariableName);
            if (length == null)
                return;
            // The point's reference is cast to ModelObject and one resource string in its name is
            // replaced by another; the same replacement is made on the target LCS name inside the
            // expression.
            string pointName = ((ModelObject)point.Reference).Name.Replace(ResourceStrings.yk(), ResourceStrings.aMo());
            string targetName = target.Name;
            // The new variable belongs to the fragment's document, and its expression measures
            // from the edited target name to the point name.
            variable = new Variable(fragment.Document)
            {
                Expression = global::App.Controls.MeasureSpec.Create(targetName.Replace(ResourceStrings.yk(), ResourceStrings.aMo()), pointName, default(global::App.Controls.DimensionKind), targetName).ToString()
            };
            // The variable is regenerated before the fragment's length is set to it.
            variable.Regenerate(false);
            // From here the fragment's length variable holds this variable instead of a fixed
            // value.
            length.Set(variable);
        }

        // A connector keeps no points or surfaces of its own: these leave it unchanged, as ConnectorFragment's do.
        public void AttachPoint(ModelPoint3D point)
        {
        }

        public void DetachPoint(ModelPoint3D point)
        {
        }

        public void Attach(INotchSurface surface, JointStyle style)
        {
        }

        /// <summary>
        /// The plane closest to the operation the fragment stands for (null when its id is no operation).
        /// </summary>
        public App.Ranges.PlanarDimension FindClosestPlane(System.Collections.Generic.IReadOnlyCollection<BasePlane> planes, double tolerance, JointStyle style)
        {
            // No fragment gives a null result without any lookup; otherwise the operation is built
            // from the fragment's own document.
            App.Ranges.IOperationBody operation = fragment != null ? BuildOperationData(fragment.Document) : null;
            return operation?.FindClosestPlane(planes, tolerance, style);
        }

        /// <summary>
        /// Maps the same ids to the same variables as the attribute cases of ReadParameterValue, so
        /// SetValue writes what that method reads.
        /// </summary>
        private static string VariableName(ParameterId id)
        {
            switch (id)
            {
                case ParameterId.HeightAlt: return FragmentHelper.LookupKey002;
                case ParameterId.Depth: return FragmentHelper.LookupKey004;
                case ParameterId.RadiusAlt: return FragmentHelper.PositiveVariableName;
                case ParameterId.Width: return FragmentHelper.LookupKey026;
                case ParameterId.WidthAlt: return FragmentHelper.LookupKey001;
                case ParameterId.Height: return FragmentHelper.LookupKey003;
                case ParameterId.Angle: return FragmentHelper.LookupKey008;
                case ParameterId.AngleAlt: return FragmentHelper.LookupKey007;
            }
            // Geometry and profile ids have no variable and map to null.
            return null;
        }
    }
}
