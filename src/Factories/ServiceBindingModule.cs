/*
 * Registers three factories as Ninject singletons and defines two helpers. FragmentFactory asks
 * the parameters' Builder for a 3D fragment, regenerates and tags it, and wraps it in a
 * ProfileFragmentHandle that shares the injected resolver. It then runs the handle's O step,
 * logging any failure instead of throwing it. TextOffsetCalculator combines a ruler label's
 * rotated bounds, a rotated point, and the chosen ruler position and alignment into an offset.
 * That offset is divided back by the document's unit scale before it is returned.
 */
using Ninject;
using Ninject.Modules;
using NLog;
using System;
using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using D;
using f;
using G;
using i;
using j;
using Localization;
using Bootstrap;
using Fragments;

namespace Factories
{
    using Strings = Localization.Strings;

    public class ServiceBindingModule : NinjectModule
    {
        /// <summary>
        /// With singleton scope, every request for one of these interfaces from the same kernel
        /// returns one shared factory instance.
        /// </summary>
        public override void Load()
        {
            this.Bind<IFragmentFactory>().To<FragmentFactory>().InSingletonScope();
            this.Bind<IPathFeatureFactory>().To<PathFeatureFactory>().InSingletonScope();
            this.Bind<IPointFeatureFactory>().To<PointFeatureFactory>().InSingletonScope();
        }
    }
    public interface IFragmentFactory
    {
        /// <summary>
        /// Создает профиль во фрагменте, и возвращает ссылку на него
        /// </summary>
        ProfileFragmentHandleBase Create(IFragmentParameters parameters, Document document, LCS lcs, string name = null, BasePoint3D center = null,
               bool lcsRelative = false);

    }
    internal class FragmentFactory : IFragmentFactory
    {
        private readonly IResolver _producerFactory;
        private readonly ILogger Logger;

        public FragmentFactory(IResolver producerFactory, ILogger logger)
        {
            _producerFactory = producerFactory;
            Logger = logger;
        }
        /// <summary>
        /// The result is null when the Builder yields no fragment. Otherwise it is the handle,
        /// returned even if its O step threw.
        /// </summary>
        public ProfileFragmentHandleBase Create(IFragmentParameters profile, Document document, LCS lcs, string name = null, BasePoint3D center = null, bool lcsRelative = false)
        {
            Logger.Info(Strings.Text0());
            ProfileFragmentHandleBase l = null;
            Fragment3D fragment;
            if (lcs != null)
            {
                if (String.IsNullOrEmpty(name))
                {
                    // An empty or null name becomes "". With lcsRelative, BuildFragment is used;
                    // without it, CreateFragment is used, and the named overload below also passes
                    // a trailing empty string.
                    fragment = lcsRelative ? profile.Builder.BuildFragment(document, lcs, "") : profile.Builder.CreateFragment(document, lcs, "");
                }
                else
                {
                    fragment = lcsRelative ? profile.Builder.BuildFragment(document, lcs, name) : profile.Builder.CreateFragment(document, lcs, name, "");
                }
                // Helper objects are hidden only on fragments created against an LCS.
                if (fragment != null)
                {
                    App.Controls.FragmentExtensions.HideHelperObjects(fragment);
                }
            }
            else
            {
                // Without an LCS, both the name and the lcsRelative flag are ignored.
                fragment = profile.Builder.CreateFragment(document);
            }
            if (fragment != null)
            {
                // The fragment is regenerated and given its text attribute before the handle wraps
                // it, so the handle sees the finished fragment.
                fragment.Regenerate(false);
                fragment.GetAttributes().SetTextAttribute(FragmentAttributeNames.aca, Df.jJ);

                l = new ProfileFragmentHandle(fragment, _producerFactory, center);
            }
            if (l != null)
            {
                try
                {
                    l.O();
                }
                catch (Exception e)
                {
                    // The exception is only logged, so callers still receive a handle whose O step
                    // did not complete.
                    global::Logging.LoggerExtensions.LogError(Logger, Strings.Text2(), e);
                }
            }
            Logger.Info(Strings.Text3());
            return l;
        }
    }

    public static class TextOffsetCalculator
    {
        /// <summary>
        /// Returns 0 when ruler is null. It also returns 0 in PositionInPolyline mode when either
        /// selected point is null, and for any position or alignment without a case below.
        /// </summary>
        public static double CalculateTextOffset(Document document, RulerLabel ruler, RulerAlignment rulerAlignment,
                               RulerPosition rulerPosition, Point point, Parameter addition,
                               ModelPoint3D selectedPoint1, ModelPoint3D selectedPoint2)
        {
            double y = 0;
            if (ruler != null)
            {
                // Here addition must be non-null. The loop adds 360 until the angle is
                // non-negative, so -450 becomes 270, while values of 360 or more are kept
                // unchanged.
                double angle = addition.Value;
                while (angle < 0) angle += 360;
                UnitConverter uc = new UnitConverter(document);
                Rectangle rulerRectangle = ruler.GetRotatedBounds(angle, global::a.LabelScale.Get());
                global::Geometry.Point2D offset = new global::Geometry.Point2D(point.X, point.Y);
                // The point is rotated by the negative angle about the origin and then multiplied
                // by the unit scale. The division at the end reverses that scaling.
                offset = offset.RotateAround(new global::Geometry.Point2D(0, 0), global::Geometry.AngleExtensions.ToRadians(-angle));
                offset.X = offset.X * uc.Scale;
                offset.Y = offset.Y * uc.Scale;
                switch (rulerPosition)
                {
                    case RulerPosition.PositionInPolyline:
                        ModelPoint3D point1 = selectedPoint1;
                        ModelPoint3D point2 = selectedPoint2;
                        if (point1 != null && point2 != null)
                        {
                            // Starts from half the span between the points, minus the rotated
                            // point's X. For example, with points 100 apart and offset.X 10, y is
                            // 40 before alignment.
                            y = point1.Distance(point2) / 2 - offset.X;
                            switch (rulerAlignment)
                            {
                                case RulerAlignment.Left:
                                    // Since angle is non-negative here, half the height is used
                                    // for [0, 90] and for 180 or more, and half the width for
                                    // angles strictly between 90 and 180. Center alignment leaves
                                    // y unchanged.
                                    if (angle >= 0 && angle <= 90 || angle >= 180)
                                    {
                                        y -= rulerRectangle.Height / 2;
                                    }
                                    else
                                    {
                                        y -= rulerRectangle.Width / 2;
                                    }
                                    break;
                                case RulerAlignment.Right:
                                    y += rulerRectangle.Width / 2;
                                    break;
                            }
                        }
                        break;
                    // At the end of the polyline, only the label width matters: 0 for Left, half
                    // the width for Center, and the full width for Right. The rotated point is
                    // ignored.
                    case RulerPosition.EndOfPolyline:
                        switch (rulerAlignment)
                        {
                            case RulerAlignment.Left:
                                y = 0;
                                break;
                            case RulerAlignment.Center:
                                y = rulerRectangle.Width / 2;
                                break;
                            case RulerAlignment.Right:
                                y = rulerRectangle.Width;
                                break;
                        }
                        break;
                }
                // Every branch's y is divided by the unit scale, including the ones based only on
                // the label rectangle.
                y /= uc.Scale;
            }
            return y;
        }
    }
}
