/*
 * Abstract base for notch surfaces that leaves all geometry to subclasses. It keeps one integer,
 * starting at 0, which SetChangeVersion writes and GetIndex reads. Each write raises a private
 * event, even when the value does not change, and handlers subscribe through AddChanged and
 * RemoveChanged.
 */
using App.Geometry.Contracts;
using System;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Fragments
{
    public abstract class SurfaceOperationBase : INotchSurface
    {
        private int _Index;

        private event EventHandler OnIndexChanged;

        public abstract bool IsVisible();

        public abstract void SetActive(bool value);

        public abstract BaseSurface Surface();

        public abstract NotchKind Target();

        public abstract double GetMinValue();

        public abstract double GetMaxValue();

        public abstract double GetTolerance();

        public abstract SurfaceParameters GetShape();

        public abstract a.ElementKind GetAxis();

        public abstract INotchSurface Clone();

        public int GetIndex()
        {
            return _Index;
        }

        public void SetChangeVersion(int value)
        {
            _Index = value;
            // The null check skips raising the event when no handler is subscribed.
            if (OnIndexChanged != null)
            {
                OnIndexChanged(this, EventArgs.Empty);
            }
        }

        public void AddChanged(EventHandler handler)
        {
            OnIndexChanged += handler;
        }

        public void RemoveChanged(EventHandler handler)
        {
            OnIndexChanged -= handler;
        }

        protected SurfaceOperationBase()
        {
        }
    }
}
