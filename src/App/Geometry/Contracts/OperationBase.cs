/*
 * Base for an operation that holds a pending interval, a builder, input and pending output
 * parameter sets and three holders that can report themselves enabled, and drives them through
 * UpdateFeature. UpdateFeature first hands a pending interval to the builder and promotes pending
 * output parameters to input. Unless it runs after a parameter change, it then calls the abstract
 * hook for each enabled holder, ungroups the bodies and applies then commits changes. On every
 * path it then runs PrepareUpdate, calls Complete when the operation is not finished, and commits
 * the builder, turning a failed commit into a document diagnostic and a log entry.
 * FindClosestPlane picks a plane along the builder's start axis and wraps it in a PlanarDimension.
 */
using App.Ranges;
using C;
using Fragments;
using Localization;
using System.Collections.Generic;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Geometry.Contracts
{
    public abstract class OperationBase
    {
        /// <summary>
        /// Pending range: UpdateFeature passes it to the builder and then clears it, so each value
        /// is applied once.
        /// </summary>
        private TFlex.Model.Model3D.Geometry.BaseInterval interval;
        private INotchProfile builder;
        private IDimensionSet inputParameters;
        /// <summary>
        /// Pending parameters: UpdateFeature moves them into the input slot and clears this one, so
        /// a second call does not promote them again.
        /// </summary>
        private IDimensionSet outputParameters;
        private IDirectionHolder options;
        private IValueHolder limits;
        private IDirectedPoint dimensions;

        #region Свойства
        public static readonly string SourceTag = Localization2.ResourceStrings.aga();
        /// <summary>
        /// Диапазон параметрической кривой
        /// </summary>
        public TFlex.Model.Model3D.Geometry.BaseInterval Interval()
        {
            return this.interval;
        }
        protected void SetInterval(TFlex.Model.Model3D.Geometry.BaseInterval value)
        {
            this.interval = value;
        }
        /// <summary>
        /// Данные по операции
        /// </summary>
        public INotchProfile Builder()
        {
            return this.builder;
        }
        protected void SetBuilder(INotchProfile value)
        {
            this.builder = value;
        }
        public IDimensionSet InputParameters()
        {
            return this.inputParameters;
        }
        protected void SetInputParameters(IDimensionSet value)
        {
            this.inputParameters = value;
        }
        public IDimensionSet OutputParameters()
        {
            return this.outputParameters;
        }
        protected void SetOutputParameters(IDimensionSet value)
        {
            this.outputParameters = value;
        }

        /// <summary>
        /// GetSurface, GetNotchPlane and GetFrame return the options, limits and dimensions holders
        /// respectively; UpdateFeature reads these getters to choose which hooks to run.
        /// </summary>
        public IDirectionHolder GetSurface()
        {
            return this.options;
        }
        protected void SetOptions(IDirectionHolder value)
        {
            this.options = value;
        }
        /// <summary>
        /// Информация о побиении
        /// </summary>
        public IValueHolder GetNotchPlane()
        {
            return this.limits;
        }
        protected void SetLimits(IValueHolder value)
        {
            this.limits = value;
        }
        public IDirectedPoint GetFrame()
        {
            return this.dimensions;
        }
        protected void SetDimensions(IDirectedPoint value)
        {
            this.dimensions = value;
        }
        #endregion

        #region Абстрактные методы
        public abstract Axis2[] Vertices();
        public abstract App.Dialogs.IParameterSet PrimaryBody();
        protected abstract void SetPrimaryBody(App.Dialogs.IParameterSet body);
        public abstract App.Dialogs.IParameterSet SecondaryBody();
        protected abstract void SetSecondaryBody(App.Dialogs.IParameterSet body);
        public abstract bool IsFinished();
        public abstract TFlex.Model.Model3D.Operation Operation();
        public abstract void ResetFrame();
        /// <summary>
        /// Обработка побиений
        /// </summary>
        public abstract void Refresh();
        public abstract void Reset();
        public abstract void CommitChanges();
        public abstract void RebuildJoins();
        protected abstract void ApplyChanges();
        protected abstract void ReleaseFaces();
        /// <summary>
        /// Разовый пересчет проретога. (после предпросмотра операция снова в риме изменения)
        /// </summary>
        public abstract void Complete();

        /// <summary>
        /// Получает информацию по проретогу, из распила - проретог распла
        /// </summary>
        /// <returns>Список пар соединенных вершин проретогов</returns>
        public abstract List<KeyValuePair<Axis2, Axis2>> GetPairs();

        /// <summary>
        /// Возвращает список координат всех точек проретога
        /// </summary>
        public abstract IEnumerable<Axis2> EnumeratePoints();
        #endregion
        #region Обработка обобщений проретога
        /// <summary>
        /// Отвечает за очистку данных из кеша полочек, побиений, распилов
        /// </summary>
        /// <param name="afterParameterChange">Если true- фильтр, в случае если изменений не было</param>
        public virtual void UpdateFeature(bool afterParameterChange = false)
        {
            // Both the interval and the builder must be present; if either is null the interval is
            // kept for a later call.
            if (this.Interval() != null && this.Builder() != null)
            {
                this.Builder().SetRange(this.Interval());
                this.SetInterval(null);
            }
            if (this.OutputParameters() != null)
            {
                // The input slot now holds the same object that was the output, and the input
                // check at the hook step below sees this promoted set.
                this.SetInputParameters(this.OutputParameters());
                this.SetOutputParameters(null);
            }
            // With afterParameterChange true every hook down to CommitChanges is skipped, but
            // PrepareUpdate, Complete and the builder commit below still run.
            if (!afterParameterChange)
            {
                // Each hook runs only when its holder exists and reports IsEnabled; a holder that
                // is null or disabled skips its hook without error.
                if (this.GetFrame() != null && this.GetFrame().IsEnabled())
                {
                    this.ResetFrame();
                }
                if (this.GetNotchPlane() != null && this.GetNotchPlane().IsEnabled())
                {
                    this.Refresh();
                }
                if (this.GetSurface() != null && this.GetSurface().IsEnabled())
                {
                    this.Reset();
                }
                // If the input set is a ParameterSet, it counts as enabled when its start or end
                // was set or its limits were given since its last Reset.
                if (this.InputParameters() != null && this.InputParameters().IsEnabled())
                {
                    this.RebuildJoins();
                }
                // ReleaseFaces runs once if either body is grouped, and then every body that
                // exists is ungrouped, so the next call does not release the faces again.
                if ((this.PrimaryBody() != null && this.PrimaryBody().IsGrouped()) || (this.SecondaryBody() != null && this.SecondaryBody().IsGrouped()))
                {
                    this.ReleaseFaces();
                    if (this.PrimaryBody() != null)
                    {
                        this.PrimaryBody().SetIsGrouped(false);
                    }
                    if (this.SecondaryBody() != null)
                    {
                        this.SecondaryBody().SetIsGrouped(false);
                    }
                }
                // Changes are applied before they are committed, after all the per-holder hooks
                // have run.
                this.ApplyChanges();
                this.CommitChanges();
            }
            // The default PrepareUpdate does nothing; subclasses can override it to add work that
            // runs on both paths.
            this.PrepareUpdate();
            if (!this.IsFinished())
            {
                this.Complete();
            }
            if (this.Builder() != null)
            {
                // A failed commit does not propagate: it adds an error diagnostic to the
                // operation's document when there is an operation, then logs the exception
                // message.
                try
                {
                    this.Builder().Commit();
                }

                catch (System.Exception ex)
                {
                    if (this.Operation() != null)
                    {
                        // Any failure while reaching the document or adding the diagnostic is
                        // swallowed, so the log entry below is still written.
                        try
                        {

                            this.Operation().Document.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Error, LocalizedStrings.LocalizedText91()));
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    Log.Error(ex.Message);
                }
            }
        }
        /// <summary>
        /// Произвольный функционал операции, запускается при обработке
        /// </summary>
        protected virtual void PrepareUpdate()
        {
        }
        #endregion
        #region Получение плоскостей на детали
        /// <summary>
        /// Получает информацию по плоскости по которой работает операция
        /// </summary>
        /// <param name="planes">Список возможных плоскостей</param>
        /// <param name="tolerance">Погрешность sravnenia</param>
        /// <param name="resultType">Тип необходимой плоскости</param>
        /// <returns>Плоскость подхдящая под условия</returns>
        public virtual PlanarDimension FindClosestPlane(System.Collections.Generic.IReadOnlyCollection<TFlex.Model.Model3D.Geometry.BasePlane> planes, double tolerance, JointStyle resultType)
        {
            // Assumes a builder is set; its start interval is the axis every plane is measured
            // along.
            Axis2 operationContextPosition = this.Builder().GetStartInterval();
            // Starting at double.MaxValue lets the first qualifying plane always win; strict
            // comparisons below keep the earlier plane when two are equally near.
            double minDistance = double.MaxValue;
            PlanarDimension clampingInfo = null;
            TFlex.Model.Model3D.Geometry.BasePlane basePlane = null;
            CurvePoint closestPoint = null;
            foreach (TFlex.Model.Model3D.Geometry.BasePlane current in planes)
            {
                // Only the first intersection point of each plane is used, and planes that do not
                // meet the axis are skipped.
                CurvePoint[] array = operationContextPosition.IntersectPlane(current);
                if (array != null && array.Length != 0)
                {
                    // Signed position of that point along the axis; its sign decides which side of
                    // the start the plane lies on.
                    double position = operationContextPosition.ParameterAt(array[0].Point);
                    // Plain takes the nearest plane ahead (position >= 0), Reinforced the
                    // nearest behind (position <= 0, compared by magnitude), Sealed the nearest on
                    // either side. Example: positions 3 and -1 pick 3, -1 and -1 in turn.
                    if (resultType == JointStyle.Plain)
                    {
                        if (position >= 0.0)
                        {
                            if (position < minDistance)
                            {
                                basePlane = current;
                                minDistance = position;
                                closestPoint = array[0];
                            }
                        }
                    }
                    else if (resultType == JointStyle.Reinforced)
                    {
                        if (position <= 0.0)
                        {
                            position = System.Math.Abs(position);
                            if (position < minDistance)
                            {
                                basePlane = current;
                                minDistance = position;
                                closestPoint = array[0];
                            }
                        }
                    }
                    else if (resultType == JointStyle.Sealed)
                    {
                        position = System.Math.Abs(position);
                        if (position < System.Math.Abs(minDistance))
                        {
                            basePlane = current;
                            minDistance = position;
                            closestPoint = array[0];
                        }
                    }
                }
            }
            // If no plane qualified, the method returns null; otherwise basePlane and closestPoint
            // were set together in the same branch.
            if (closestPoint != null)
            {
                // The as cast yields null when the concrete operation does not implement
                // IFeatureElement; only the first returned constraint is wrapped.
                INotchDefinition[] clampingContexts = MateBuilder.GetPlanePairConstraints(this as IFeatureElement, basePlane, null, 0.0, 0.0);
                clampingInfo = new PlanarDimension(resultType, clampingContexts[0], operationContextPosition, closestPoint, basePlane);
            }
            return clampingInfo;
        }
        public virtual void ApplyNames(string[] names)
        {
        }
        /// <summary>
        /// Получает информацию по плоскости по которой работает операция
        /// </summary>
        /// <returns>Плоскость подхдящая под условия</returns>
        public PlanarDimension FindClosestToPlane(TFlex.Model.Model3D.Geometry.BasePlane plane, JointStyle resultType, double tolerance, BasePoint3D point = null)
        {
            // Wraps the single plane in a read-only list, so the result is that plane or null
            // under the same direction rules.
            return this.FindClosestPlane(new List<BasePlane>
            {
                plane
            }.AsReadOnly(), tolerance, resultType);
        }

        /// <summary>
        /// Получает информацию по грани детали по которой работает операция
        /// </summary>
        public PlanarDimension FindClosestToFace(BaseFace face, JointStyle resultType)
        {
            return null;
        }
        /// <summary>
        /// Позиция операции
        /// </summary>
        public Axis2 GetReferencePoint()
        {
            // Returns the same axis that FindClosestPlane measures along, or null while no builder
            // is set.
            if (this.Builder() != null)
            {
                return this.Builder().GetStartInterval();
            }
            return null;
        }
        #endregion
    }
}
