/*
 * Builds a point-placed feature along one shared path. Each public method packs its form-specific
 * inputs into a small initializer object, logs, and passes that object's Apply to Create as a
 * callback. Create clones the fragment parameters and attaches an item made by a named session
 * from the resolver. It then makes a new feature, clears its points and parameters, sets the
 * position, runs the callback, and applies direction, center and flags. The three initializers
 * differ only in the inputs they carry and their setter order; in all of them diameter goes to d,
 * length to E, additional to e and the flag to F.
 */
using NLog;
using System;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using D;
using f;
using i;
using Localization;
using Bootstrap;
using Fragments;

namespace Factories
{
    using Strings = Localization.Strings;

    /// <summary>
    /// Creates a point-placed rod feature in three forms: from parameters only, from two picked
    /// points, or from three picked points.
    /// </summary>
    public interface IPointFeatureFactory
    {
        PointFeature CreateFromParameters(Document document, IFragmentParameters parameters, PointsLCS pointsLcs, BaseDirection direction, BasePoint3D center,
               RulerPosition position, RulerAlignment alignment, bool lcsRelative, Parameter diameter, Parameter length, Parameter additional, bool forceUpdate);

        PointFeature CreateFromTwoPoints(Document document, IFragmentParameters parameters, PointsLCS pointsLcs, BaseDirection direction, ModelPoint3D modelPoint1, ModelPoint3D modelPoint2, BasePoint3D center,
               RulerPosition position, RulerAlignment alignment, bool lcsRelative, Parameter diameter, Parameter length, Parameter additional, bool forceUpdate);

        PointFeature CreateFromThreePoints(Document document, IFragmentParameters parameters, PointsLCS pointsLcs, BaseDirection direction, ModelPoint3D modelPoint1, ModelPoint3D modelPoint2, ModelPoint3D modelPoint3, BasePoint3D center,
               RulerPosition position, RulerAlignment alignment, bool lcsRelative, Parameter diameter, Parameter length, Parameter additional, bool forceUpdate);

    }
    /// <summary>
    /// Holds no state beyond the injected logger and resolver, and every call builds a new feature.
    /// </summary>
    internal class PointFeatureFactory : IPointFeatureFactory
    {
        private readonly ILogger Logger;
        /// <summary>
        /// Used only in Create, which resolves a new named fragment session from it on each call.
        /// </summary>
        private readonly IResolver _producerFactory;
        public PointFeatureFactory(ILogger logger, IResolver producerFactory)
        {
            Logger = logger;
            _producerFactory = producerFactory;
        }

        /// <summary>
        /// Diameter, length and additional parameter are captured in an initializer whose Apply
        /// runs inside the shared Create once the base settings are in place.
        /// </summary>
        public PointFeature CreateFromParameters(Document document, IFragmentParameters parameters, PointsLCS pointsLcs, BaseDirection direction, BasePoint3D center,
                             RulerPosition position, RulerAlignment alignment, bool lcsRelative, Parameter diameter, Parameter length, Parameter additional, bool forceUpdate)
        {
            // No model points are captured in this form; diameter, length and additional are
            // stored as first, second and third parameter.
            var z = new LinearResultInitializer()
            {
                firstParameter = diameter,
                alignment = alignment,
                secondParameter = length,
                thirdParameter = additional,
                forceUpdate = forceUpdate
            };
            Logger.Info(Strings.Text4());
            // Passing the bound method keeps Create unaware of which form is being built; the
            // initializer instance stays alive through the delegate until Create calls it.
            Action<PointFeature> u = z.Apply;
            var y = Create(document, pointsLcs, parameters, position, direction, center, lcsRelative, u);
            // When Create throws, this completion message is never logged, because the exception
            // passes straight out of this method.
            Logger.Info(Strings.Text5());
            return y;
        }
        public PointFeature CreateFromTwoPoints(Document document, IFragmentParameters parameters, PointsLCS pointsLcs, BaseDirection direction,
                             ModelPoint3D modelPoint1, ModelPoint3D modelPoint2, BasePoint3D center,
                             RulerPosition position, RulerAlignment alignment, bool lcsRelative, Parameter diameter, Parameter length, Parameter additional, bool forceUpdate)
        {
            // The diameter, the two points, the additional parameter, the alignment, the flag and
            // the length are applied in this order inside Create.
            var y = new PointResultInitializer()
            {
                firstParameter = diameter,
                startPoint = modelPoint1,
                endPoint = modelPoint2,
                secondParameter = additional,
                alignment = alignment,
                flag = forceUpdate,
                thirdParameter = length
            };
            Logger.Info(Strings.Text6());
            // Here additional is stored as secondParameter and length as thirdParameter, the
            // reverse of the parameter-only form, yet Apply still sends each to the same setter as
            // there.
            Action<PointFeature> u = y.Apply;
            var t = Create(document, pointsLcs, parameters, position, direction, center, lcsRelative, u);
            Logger.Info(Strings.Text7());
            return t;
        }
        public PointFeature CreateFromThreePoints(Document document, IFragmentParameters parameters, PointsLCS pointsLcs, BaseDirection direction,
                             ModelPoint3D modelPoint1, ModelPoint3D modelPoint2, ModelPoint3D modelPoint3,
                             BasePoint3D center,
                             RulerPosition position, RulerAlignment alignment, bool lcsRelative, Parameter diameter, Parameter length, Parameter additional, bool forceUpdate)
        {
            // In the three-point form, the additional parameter is applied before the diameter and
            // length, unlike in the other two forms.
            var y = new AngularResultInitializer()
            {
                startPoint = modelPoint1,
                endPoint = modelPoint2,
                centerPoint = modelPoint3,
                alignment = alignment,
                firstParameter = additional,
                flag = forceUpdate,
                secondParameter = diameter,
                thirdParameter = length
            };
            Logger.Info(Strings.Text8());
            Action<PointFeature> u = y.Apply;
            // modelPoint3 is the initializer's center point, applied through c, and is separate
            // from the center argument that Create applies on its own later.
            var t = Create(document, pointsLcs, parameters, position, direction, center, lcsRelative, u);
            Logger.Info(Strings.Text9());
            return t;
        }
        /// <summary>
        /// Shared construction path for all three forms. Any exception is logged and then rethrown,
        /// so callers see the original failure.
        /// </summary>
        private PointFeature Create(Document document, PointsLCS pointsLcs, IFragmentParameters parameters, RulerPosition position, BaseDirection direction, BasePoint3D center, bool lcsRelative, Action<PointFeature> initialize)
        {
            try
            {
                Logger.Debug(Strings.Text10());
                var y = J.FragmentParametersCloner.Clone(parameters);
                // The producer obtained here is disposed by the using block as soon as its result
                // has been handed to y.
                using (var m = _producerFactory.ResolveNamed<IFragmentSession>(Strings.Text11(), new IArgument[] { new TypedConstructorArgument<IFragmentParameters>(parameters) }))
                {
                    // The item is built from the original parameters but stored on the clone y,
                    // and y is what the feature receives below.
                    y.SetItem(m.CreateItem(parameters));
                }

                // Each call makes a new feature, and its points and parameters are cleared before
                // any setting, so they start empty before the steps that follow.
                var p = new PointFeature(document, pointsLcs);
                p.ClearPoints();
                p.ClearParameters();
                p.A(y);
                p.A(position);
                // The form-specific settings run after the placement position is set and before
                // the direction, center and flags are applied.
                initialize(p);
                // A null direction is skipped, leaving whatever the feature already holds.
                if (direction != null)
                {
                    p.A(direction);
                }
                // Unlike direction, center has no null check and is passed on as given.
                p.A(center);
                p.E(lcsRelative);
                // This call comes after every other setting and always passes the constant true.
                p.A(true);
                Logger.Debug(Strings.Text12());
                return p;
            }
            catch (Exception e)
            {
                // The error is logged with its message text and exception; the bare throw that
                // follows keeps the original stack trace for the caller.
                global::Logging.LoggerExtensions.LogError(Logger, Strings.Text13(), e);
                throw;
            }
        }

        /// <summary>
        /// Settings for the parameter-only form; its Apply makes five setter calls and sets no
        /// points.
        /// </summary>
        private sealed class LinearResultInitializer
        {
            public Parameter firstParameter;
            public RulerAlignment alignment;
            public Parameter secondParameter;
            public Parameter thirdParameter;
            public bool forceUpdate;

            /// <summary>
            /// Calls run in the order d, A, E, e, F, so the diameter is set before alignment and
            /// the flag comes last.
            /// </summary>
            internal void Apply(PointFeature result)
            {
                result.d(firstParameter);
                result.A(alignment);
                result.E(secondParameter);
                result.e(thirdParameter);
                result.F(forceUpdate);
            }
        }

        /// <summary>
        /// Settings for the two-point form; the start and end points are set between the diameter
        /// and the additional parameter.
        /// </summary>
        private sealed class PointResultInitializer
        {
            public Parameter firstParameter;
            public ModelPoint3D startPoint;
            public ModelPoint3D endPoint;
            public Parameter secondParameter;
            public RulerAlignment alignment;
            public bool flag;
            public Parameter thirdParameter;

            /// <summary>
            /// Order is d, b, C, e, A, F, E, so the length is the final setting in this form.
            /// </summary>
            internal void Apply(PointFeature result)
            {
                result.d(firstParameter);
                result.b(startPoint);
                result.C(endPoint);
                result.e(secondParameter);
                result.A(alignment);
                result.F(flag);
                result.E(thirdParameter);
            }
        }

        /// <summary>
        /// Settings for the three-point form; the third picked point is held as centerPoint.
        /// </summary>
        private sealed class AngularResultInitializer
        {
            public ModelPoint3D startPoint;
            public ModelPoint3D endPoint;
            public ModelPoint3D centerPoint;
            public RulerAlignment alignment;
            public Parameter firstParameter;
            public bool flag;
            public Parameter secondParameter;
            public Parameter thirdParameter;

            /// <summary>
            /// All three points are set before any parameter, then alignment, additional, flag,
            /// diameter and finally length.
            /// </summary>
            internal void Apply(PointFeature result)
            {
                result.b(startPoint);
                result.C(endPoint);
                result.c(centerPoint);
                result.A(alignment);
                result.e(firstParameter);
                result.F(flag);
                result.d(secondParameter);
                result.E(thirdParameter);
            }
        }
    }
}
