/*
 * Keeps three interactive 3D manipulators in step with one shared frame and a set of dimensions.
 * The three are a box showing a cut volume, a length/diameter handle at the box's far end, and an
 * object-transform handle. The frame is a center point with three direction vectors, and the
 * dimensions are base length, length offset, thickness and cut height. The Configure methods set
 * the frame and dimensions, rebuild each manipulator and then apply visibility; SyncFromTransform
 * reads the frame back from the transform manipulator or an LCS target and records the move as
 * translation. Length drags turn the scaled raw value into lengthOffset, redraw the box and raise
 * valueCalculating; a commit raises parameterCommitted and then folds the offset into the base
 * length. Transform drags and commits resynchronize the box and length handle and then raise
 * modificationEnqueued or modificationCommitted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Model3D.Visual.Manipulators;




namespace App.Model.Processing
{
    /// <summary>
    /// Модификация - манипулятор
    /// </summary>
    public class ObjectManipulator : IDisposable
    {

        #region Предопределения:
        /// <summary>
        /// Индентификатор
        /// </summary>
        private Guid id = Guid.Empty;

        /// <summary>
        /// Returns the GUID assigned in the constructor; the == operator compares exactly this
        /// value.
        /// </summary>
        public Guid SessionId()
        {
            return id;
        }
        #endregion

        /// <summary>
        /// Является ли манипулятор активным //Manipulator active value.
        /// </summary>
        private bool manipulatorsVisible = true;
        public bool ManipulatorsVisible()
        {
            return manipulatorsVisible;
        }
        /// <summary>
        /// Stores the flag and pushes it at once to each manipulator that exists now. Manipulators
        /// created afterwards get it only when ApplyVisibility runs again, as it does at the end of
        /// each Configure method.
        /// </summary>
        public void SetManipulatorsVisible(bool visible)
        {
            manipulatorsVisible = visible;
            ApplyVisibility();
        }
        /// <summary>
        /// Визуальный объект
        /// </summary>
        private Object3D target;

        public Object3D Target()
        {
            return target;
        }
        /// <summary>
        /// Внутренний манипулятор
        /// </summary>
        private BoxManipulator boxManipulator;
        /// <summary>
        /// Внешний манипулятор
        /// </summary>
        private LengthDiameterManipulator lengthManipulator;
        /// <summary>
        /// Трансформационный манипулятор
        /// </summary>
        private ObjectTransformManipulator transformManipulator;
        /// <summary>
        /// Длина нижнего основания
        /// </summary>
        private double baseLength;
        /// <summary>
        /// Приращение длины
        /// </summary>
        private double lengthOffset;
        /// <summary>
        /// Толщина
        /// </summary>
        private double thickness;
        /// <summary>
        /// Высота выреза 
        /// </summary>
        private double cutHeight;
        /// <summary>
        /// Делать ли выносную длину?
        /// </summary>
        private bool lengthEnabled = true;
        public bool LengthEnabled()
        {
            return lengthEnabled;
        }
        public void SetLengthEnabled(bool enabled)
        {
            lengthEnabled = enabled;
            // Disabling hides, disposes and drops the length manipulator, and any exception on the
            // way is swallowed so the flag change still stands. Enabling rebuilds the handle from
            // the current frame, creating and subscribing a new instance when none exists.
            if (!lengthEnabled)
            {
                try
                {
                    if (lengthManipulator != null)
                    {
                        lengthManipulator.Visible = false;
                        lengthManipulator.Dispose();
                        // Clearing the field lets UpdateLengthManipulator create a fresh instance
                        // with its own event subscriptions if length editing is enabled again.
                        lengthManipulator = null;
                    }
                }
                catch (Exception)
                {
                }
            }
            else
            {
                UpdateLengthManipulator();
            }
        }
        /// <summary>
        /// Делать ли трансформ манипулятор
        /// </summary>
        private bool transformEnabled = true;
        /// <summary>
        /// Координаты центра выреза
        /// </summary>
        private BasePoint3D center;
        /// <summary>
        /// Координаты центра нижнего основания
        /// </summary>
        private BasePoint3D initialPoint;
        /// <summary>
        /// Вектор Х нижнего основания
        /// </summary>
        private BaseDirection directionX;
        /// <summary>
        /// Вектор Y нижнего основания
        /// </summary>
        private BaseDirection directionY;
        /// <summary>
        /// Вектор Z нижнего основания
        /// </summary>
        private BaseDirection directionZ;
        /// <summary>
        /// Коэффициент масштабирования
        /// </summary>
        private double scale;
        /// <summary>
        /// Направление последнего смещения
        /// </summary>
        private BaseDirection translation = new Direction(0, 0, 0);
        public double Scale()
        {
            return scale;
        }
        /// <summary>
        /// Scale multiplies the raw values reported by the length manipulator before they become
        /// lengthOffset; for example, a value of 5000 at scale 0.001 gives an offset of 5.
        /// </summary>
        public void SetScale(double value)
        {
            scale = value;
        }

        /// <summary>
        /// Положение центра выреза в LCS профиля
        /// </summary>
        private Dictionary<Guid, BasePoint3D> storedPoints = new Dictionary<Guid, BasePoint3D>();

        /// <summary>
        /// Событие для вызова происходит после применения длины
        /// </summary>
        private ManipulatorEventHandler<ParameterPointEventArgs> parameterCommitted;
        /// <summary>
        /// Lock-free add: it reads the delegate, builds a combined one and swaps it in only if the
        /// field still holds what was read. If another thread changed the field in between,
        /// CompareExchange returns the newer value and the loop retries with it. This overload adds
        /// to parameterCommitted, which is raised when a length edit is committed.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddModificationEnqueued(ManipulatorEventHandler<ParameterPointEventArgs> handler)
        {
            ManipulatorEventHandler<ParameterPointEventArgs> current = parameterCommitted;
            ManipulatorEventHandler<ParameterPointEventArgs> original;
            do
            {
                original = current;
                ManipulatorEventHandler<ParameterPointEventArgs> combined = (ManipulatorEventHandler<ParameterPointEventArgs>)Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref parameterCommitted, combined, original);
            }
            while (current != original);
        }
        /// <summary>
        /// Same compare-and-swap retry loop, but using Delegate.Remove; removing a handler that was
        /// never added leaves the list as it was. This overload removes from parameterCommitted.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveModificationEnqueued(ManipulatorEventHandler<ParameterPointEventArgs> handler)
        {
            ManipulatorEventHandler<ParameterPointEventArgs> current = parameterCommitted;
            ManipulatorEventHandler<ParameterPointEventArgs> original;
            do
            {
                original = current;
                ManipulatorEventHandler<ParameterPointEventArgs> combined = (ManipulatorEventHandler<ParameterPointEventArgs>)Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref parameterCommitted, combined, original);
            }
            while (current != original);
        }
        /// <summary>
        /// Событие для вызова происходит, когда манипулирование находится в стадии вычислений
        /// </summary>
        private ManipulatorEventHandler<ScalarEventArgs> valueCalculating;
        /// <summary>
        /// Adds to valueCalculating, which is raised for each intermediate length value during a
        /// drag; it uses the same retrying compare-and-swap.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddModificationEnqueued(ManipulatorEventHandler<ScalarEventArgs> handler)
        {
            ManipulatorEventHandler<ScalarEventArgs> current = valueCalculating;
            ManipulatorEventHandler<ScalarEventArgs> original;
            do
            {
                original = current;
                ManipulatorEventHandler<ScalarEventArgs> combined = (ManipulatorEventHandler<ScalarEventArgs>)Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref valueCalculating, combined, original);
            }
            while (current != original);
        }
        /// <summary>
        /// Removes from valueCalculating with the same retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveModificationEnqueued(ManipulatorEventHandler<ScalarEventArgs> handler)
        {
            ManipulatorEventHandler<ScalarEventArgs> current = valueCalculating;
            ManipulatorEventHandler<ScalarEventArgs> original;
            do
            {
                original = current;
                ManipulatorEventHandler<ScalarEventArgs> combined = (ManipulatorEventHandler<ScalarEventArgs>)Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref valueCalculating, combined, original);
            }
            while (current != original);
        }
        /// <summary>
        /// Событие для вызова происходит, когда манипулирование находится в стадии вычислений
        /// </summary>
        private ManipulatorEventHandler<EventArgs> modificationEnqueued;
        /// <summary>
        /// Adds to modificationEnqueued, which is raised after the frame is resynchronized during a
        /// transform drag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddModificationEnqueued(ManipulatorEventHandler<EventArgs> handler)
        {
            ManipulatorEventHandler<EventArgs> current = modificationEnqueued;
            ManipulatorEventHandler<EventArgs> original;
            do
            {
                original = current;
                ManipulatorEventHandler<EventArgs> combined = (ManipulatorEventHandler<EventArgs>)Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref modificationEnqueued, combined, original);
            }
            while (current != original);
        }
        /// <summary>
        /// Removes from modificationEnqueued with the same retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveModificationEnqueued(ManipulatorEventHandler<EventArgs> handler)
        {
            ManipulatorEventHandler<EventArgs> current = modificationEnqueued;
            ManipulatorEventHandler<EventArgs> original;
            do
            {
                original = current;
                ManipulatorEventHandler<EventArgs> combined = (ManipulatorEventHandler<EventArgs>)Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref modificationEnqueued, combined, original);
            }
            while (current != original);
        }

        /// <summary>
        /// Событие для вызова происходит после применения трафаретных изменений
        /// </summary>
        private ManipulatorEventHandler<EventArgs> modificationCommitted;
        /// <summary>
        /// Adds to modificationCommitted, which is raised after a transform edit is committed and
        /// the box and length handle are rebuilt.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddModificationCommitted(ManipulatorEventHandler<EventArgs> handler)
        {
            ManipulatorEventHandler<EventArgs> current = modificationCommitted;
            ManipulatorEventHandler<EventArgs> original;
            do
            {
                original = current;
                ManipulatorEventHandler<EventArgs> combined = (ManipulatorEventHandler<EventArgs>)Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref modificationCommitted, combined, original);
            }
            while (current != original);
        }
        /// <summary>
        /// Removes from modificationCommitted with the same retry loop.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveModificationCommitted(ManipulatorEventHandler<EventArgs> handler)
        {
            ManipulatorEventHandler<EventArgs> current = modificationCommitted;
            ManipulatorEventHandler<EventArgs> original;
            do
            {
                original = current;
                ManipulatorEventHandler<EventArgs> combined = (ManipulatorEventHandler<EventArgs>)Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref modificationCommitted, combined, original);
            }
            while (current != original);
        }
        #region Методы:
        /// <summary>
        /// Задать позицию центра грани профиля
        /// </summary>
        public void StorePointProjection(Guid key, BasePoint3D point)
        {
            // Expresses the point in the current frame. Each axis runs through center along one
            // normalized direction, and the point's parameter on that axis becomes one stored
            // coordinate. GetStoredPoint rebuilds the point from these coordinates and whatever
            // frame is current then. Needs center and the directions set by a Configure method
            // first; Dictionary.Add throws if the key is already stored.
            C.Axis2 axisX = new C.Axis2(center, directionX.NormalizedVector());
            C.Axis2 axisY = new C.Axis2(center, directionY.NormalizedVector());
            C.Axis2 axisZ = new C.Axis2(center, directionZ.NormalizedVector());
            double x = axisX.ParameterAt(point);
            double y = axisY.ParameterAt(point);
            double z = axisZ.ParameterAt(point);
            storedPoints.Add(key, new Point3D(x, y, z));
        }
        /// <summary>
        /// Получить позицию центра грани профиля
        /// </summary>
        public Point3D GetStoredPoint(Guid key)
        {
            // An unknown key yields (0,0,0) rather than an exception. Otherwise the stored
            // coordinates are applied to the current frame; for example, stored (10,0,5) with
            // center (100,0,0) and unit axes gives (110,0,5).
            Point3D point3D = new Point3D(0, 0, 0);
            if (storedPoints.ContainsKey(key))
            {
                BasePoint3D basePoint3D = storedPoints[key];
                point3D = center + directionX * basePoint3D.X + directionY * basePoint3D.Y + directionZ * basePoint3D.Z;
            }
            return point3D;
        }

        /// <summary>
        /// Получить точку манипулятора
        /// </summary>
        public BasePoint3D GetOrigin()
        {
            // Returns the current frame origin, which SyncFromTransform and ConfigureTranslated
            // move; GetInitialPoint instead keeps the point given to ConfigureBox.
            return center;
        }
        /// <summary>
        /// Получить направляющие и параметры координат центра трафаретного выреза профиля
        /// </summary>
        public void GetAxes(out double offset, out BaseDirection shift, out BaseDirection axisX, out BaseDirection axisY, out BaseDirection axisZ)
        {
            // Hands out the frame and last translation as they stand. Translation is zero after
            // ConfigureFromFrame or a length drag. After ConfigureTranslated it is the given
            // shift, and after SyncFromTransform it is the change of center.
            offset = lengthOffset;
            axisX = directionX;
            axisY = directionY;
            axisZ = directionZ;
            shift = translation;
        }
        /// <summary>
        /// Получить увеличение высоты выреза
        /// </summary>
        public double GetOffset()
        {
            return lengthOffset;
        }
        /// <summary>
        /// Получить смещение манипуляции
        /// </summary>
        public BaseDirection GetTranslation()
        {
            return translation;
        }
        /// <summary>
        /// Задать родительский элемент для выреза
        /// </summary>
        public void AttachTo(Object3D parent)
        {
            // The null-conditional calls skip manipulators not yet created;
            // UpdateLengthManipulator and UpdateTransformManipulator attach a non-null target when
            // they create them later.
            target = parent;
            lengthManipulator?.SetParentObject(target);
            transformManipulator?.SetObject(target);
            transformManipulator?.SetParentObject(target);
        }
        /// <summary>
        /// Синхронная перерисовка манипуляторов
        /// </summary>
        public void Rebuild()
        {
            // Reads the frame from the transform manipulator or LCS target first, so the box and
            // length handle are redrawn at the new position. Unlike RefreshPlacement, it also
            // moves the length handle.
            SyncFromTransform();
            UpdateBoxManipulator();
            UpdateLengthManipulator();
        }
        #endregion

        #region Конструкторы:
        /// <summary>
        /// Создает пустой манипулятор
        /// Create empty manipulator.
        /// </summary>
        public ObjectManipulator(double scaleFactor)
        {
            // Each constructor gives the instance a new GUID, which is what == compares.
            SetScale(scaleFactor);
            id = Guid.NewGuid();
        }
        /// <summary>
        /// Создает пустой манипулятор
        /// </summary>
        public ObjectManipulator()
        {
            // Default scale of 0.001 for raw length values.
            SetScale(0.001);
            id = Guid.NewGuid();
        }
        /// <summary>
        /// Создает пустой манипулятор
        /// </summary>
        public ObjectManipulator(bool useTransform, bool useLength)
        {
            SetScale(0.001);
            // These flags are set before any manipulator exists and decide whether the Configure
            // methods create the length and transform manipulators at all.
            lengthEnabled = useLength;
            transformEnabled = useTransform;
            id = Guid.NewGuid();
        }
        /// <summary>
        /// Создает пустой манипулятор
        /// </summary>
        public ObjectManipulator(bool useTransform, bool useLength, double scaleFactor) : this(useTransform, useLength)
        {
            // The chained constructor has already set scale 0.001 and an id; both are replaced
            // here.
            SetScale(scaleFactor);
            id = Guid.NewGuid();
        }
        /// <summary>
        /// Получить позицию грани манипулятора
        /// </summary>
        public BasePoint3D GetInitialPoint()
        {
            return initialPoint;
        }
        public void Dispose()
        {
            // Each manipulator is disposed in its own try block, so an exception from one still
            // lets the others be disposed; the exceptions are swallowed.
            try
            {
                if (lengthManipulator != null)
                {
                    lengthManipulator.Dispose();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (transformManipulator != null)
                {
                    transformManipulator.Dispose();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (boxManipulator != null)
                {
                    boxManipulator.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Задать параметры выреза для профиля
        /// </summary>
        public void ConfigureBox(double length, double delta, BasePoint3D point, BaseDirection axisX, BaseDirection axisY, BaseDirection axisZ, double width, double height)
        {
            // Sets the full cut geometry; initialPoint keeps the given point, while center starts
            // there and moves later. Translation is left unchanged. The box and length handle are
            // built first, then the transform manipulator is created, and finally visibility is
            // applied to all of them, including newly created ones.
            baseLength = length;
            lengthOffset = delta;
            initialPoint = point;
            cutHeight = height;
            thickness = width;
            center = point;
            directionX = axisX;
            directionY = axisY;
            directionZ = axisZ;
            UpdateBoxManipulator();
            UpdateLengthManipulator();
            UpdateTransformManipulator();
            ApplyVisibility();
        }
        /// <summary>
        /// Задать параметры выреза для профиля
        /// </summary>
        public void ConfigureFromFrame(double delta, BasePoint3D point, BaseDirection axisX, BaseDirection axisY, BaseDirection axisZ)
        {
            // Like ConfigureBox, but keeps the previous base length, thickness, cut height and
            // initial point. Translation is reset to zero because the frame is given absolutely.
            lengthOffset = delta;
            directionX = axisX;
            directionY = axisY;
            directionZ = axisZ;
            center = point;
            translation = new Direction(0, 0, 0);
            UpdateBoxManipulator();
            UpdateLengthManipulator();
            UpdateTransformManipulator();
            ApplyVisibility();
        }
        /// <summary>
        /// Задать параметры выреза для профиля
        /// </summary>
        public void ConfigureTranslated(double delta, BaseDirection shift, BaseDirection axisX, BaseDirection axisY, BaseDirection axisZ)
        {
            lengthOffset = delta;
            directionX = axisX;
            directionY = axisY;
            directionZ = axisZ;
            // The shift is relative: it is added to the current center and remembered as
            // translation. For example, center (100,0,0) shifted by (0,20,0) becomes (100,20,0).
            center = center + shift;
            translation = shift;
            UpdateBoxManipulator();
            UpdateLengthManipulator();
            UpdateTransformManipulator();
            ApplyVisibility();
        }
        /// <summary>
        /// Задать параметры выреза для профиля
        /// </summary>
        public void SetExtents(double width, double height)
        {
            // Only the box depends on width and height, so only the box is rebuilt.
            cutHeight = height;
            thickness = width;
            UpdateBoxManipulator();
        }
        /// <summary>
        /// Задать параметры выреза для профиля
        /// </summary>
        public void SetOffset(double delta)
        {
            // Only the length handle is repositioned here; the box picks up the new offset the
            // next time UpdateBoxManipulator runs.
            lengthOffset = delta;
            UpdateLengthManipulator();
        }
        /// <summary>
        /// Задать высоту выреза
        /// </summary>
        public void SetBaseAndOffset(double length, double delta)
        {
            // Both the length handle and the box use baseLength + lengthOffset, so both are
            // rebuilt.
            baseLength = length;
            lengthOffset = delta;
            UpdateLengthManipulator();
            UpdateBoxManipulator();
        }
        #endregion
        /// <summary>
        /// Сброс изменений
        /// </summary>
        public void RefreshPlacement()
        {
            // Re-reads the frame and redraws the box; unlike Rebuild, the length handle is not
            // moved.
            SyncFromTransform();
            UpdateBoxManipulator();
        }
        private void ApplyVisibility()
        {
            // Only manipulators that exist are touched; disabled or not-yet-built ones are null
            // and skipped.
            if (transformManipulator != null)
            {
                transformManipulator.Visible = manipulatorsVisible;
            }
            if (boxManipulator != null)
            {
                boxManipulator.Visible = manipulatorsVisible;
            }
            if (lengthManipulator != null)
            {
                lengthManipulator.Visible = manipulatorsVisible;
            }
        }
        /// <summary>
        /// Синхронная перерисовка внутреннего манипулятора
        /// </summary>
        private void UpdateBoxManipulator()
        {
            // Created on first call and reused by every later update.
            if (boxManipulator == null)
            {
                boxManipulator = new BoxManipulator(false, false, false);
                boxManipulator.UseDynamicEditor = true;
            }
            // The corner is shifted half the thickness along -Y and half the cut height along -Z,
            // so the box is centered on the X axis through center and runs along X for baseLength
            // + lengthOffset. For example, center at the origin, unit axes, thickness 10, height
            // 20, base 100 and offset 5 give corner (0,-5,-10) and a 105 × 10 × 20 box.
            Point3D point3D = center + ((directionY * (0 - thickness)) / 2) + ((directionZ * (0 - cutHeight)) / 2);
            boxManipulator.Reset(point3D, directionX, directionY, directionZ, baseLength + lengthOffset, thickness, cutHeight);
        }
        /// <summary>
        /// Синхронно перерисовывает внешний манипулятор
        /// </summary>
        private void UpdateLengthManipulator()
        {
            // When length editing is disabled, nothing is created or moved, so a disposed handle
            // stays null.
            if (lengthEnabled)
            {
                // The handle sits at the box's far end and points along X; for example, base 100,
                // offset 5 and center at the origin place it at (105,0,0).
                Axis axis = new Axis(center + directionX * (baseLength + lengthOffset), directionX);
                if (lengthManipulator == null)
                {
                    // Event handlers are attached only at creation, so repeated updates never
                    // subscribe twice.
                    lengthManipulator = new LengthDiameterManipulator();
                    lengthManipulator.EnableDiameter = true;
                    lengthManipulator.EnableLength = true;
                    lengthManipulator.VisibleLength = true;
                    lengthManipulator.VisibleDiameter = true;
                    lengthManipulator.UseDynamicEditor = true;
                    lengthManipulator.ValueEnqueued += OnLengthValueEnqueued;
                    lengthManipulator.ValueCommited += OnLengthValueCommited;
                }
                if (target != null)
                {
                    lengthManipulator.SetParentObject(target);
                }
                // Reinitialized on every call so the handle follows the current frame and length.
                lengthManipulator.Initalize(axis, axis.Direction, 0, 0);
            }
        }
        /// <summary>
        /// Действия после примения координат
        /// </summary>
        private void OnLengthValueCommited(object sender, LengthDiameterManipulator.ValueCommitedEventArgs e)
        {
            // The committed parameter value, times scale, becomes the increment over the base
            // length; for example, 5000 at scale 0.001 gives 5.
            lengthOffset = App.Controls.ParameterExtensions.GetDoubleValue(e.Parameter) * Scale();
            UpdateBoxManipulator();
            // Subscribers run while lengthOffset still holds the committed increment, so GetOffset
            // returns that increment to them.
            if (parameterCommitted != null)
            {
                ManipulatorEventHandler<ParameterPointEventArgs> handler = parameterCommitted;
                handler?.Invoke(this, new ParameterPointEventArgs(e.Parameter, e.ObjectModelPoint));
            }
            // The handle is placed at base + offset before folding, which is the same end point
            // the folded values describe.
            UpdateLengthManipulator();
            // Folding the increment into the base and zeroing the offset makes the next drag
            // measure from the new end; base 100 and offset 5 become base 105 and offset 0.
            baseLength = baseLength + lengthOffset;
            lengthOffset = 0;
        }
        /// <summary>
        /// Действия перед применением координат
        /// </summary>
        private void OnLengthValueEnqueued(object sender, LengthDiameterManipulator.ValueEnqueuedEventArgs e)
        {
            // A length drag is not a move, so translation is cleared. Each intermediate value
            // replaces the offset rather than adding to it. Only the box is redrawn; the length
            // handle stays put until commit.
            this.translation = new Direction(0, 0, 0);
            this.lengthOffset = (double)e.Value * Scale();
            this.UpdateBoxManipulator();
            // The local copy is what gets invoked, so a concurrent remove between the check and
            // the call cannot null it out.
            if (this.valueCalculating != null)
            {
                ManipulatorEventHandler<ScalarEventArgs> handler = this.valueCalculating;
                handler?.Invoke(this, new ScalarEventArgs(e.Value));
            }
        }
        /// <summary>
        /// Синхронная перерисовка трафаретного манипулятора
        /// </summary>
        private void UpdateTransformManipulator()
        {
            // With transforms disabled nothing is created, so SyncFromTransform falls back to an
            // LCS target.
            if (!transformEnabled)
            {
                return;
            }
            // Handlers are subscribed only when the manipulator is created, so each event is
            // handled once.
            if (transformManipulator == null)
            {
                transformManipulator = new ObjectTransformManipulator();
                transformManipulator.UseDynamicEditor = true;
                transformManipulator.ModificationEnqueued += OnModificationEnqueued;
                transformManipulator.ModificationCommited += new EventHandler<ModificationCommitedEventArgs>(OnModificationCommited);
                if (target != null)
                {
                    transformManipulator.SetObject(target);
                    transformManipulator.SetParentObject(target);
                }
            }
            // Called on every update so the manipulator follows a target assigned after it was
            // created.
            transformManipulator.SetObject(target);
        }
        /// <summary>
        /// Действия после применения трафаретных изменений
        /// </summary>
        private void OnModificationCommited(object sender, ModificationCommitedEventArgs e)
        {
            // Reads the committed frame first so the box and length handle are redrawn around the
            // new position before subscribers are notified.
            SyncFromTransform();
            UpdateBoxManipulator();
            UpdateLengthManipulator();
            if (modificationCommitted != null)
            {
                ManipulatorEventHandler<EventArgs> handler = modificationCommitted;
                handler?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Действия перед применением трафаретных изменений
        /// </summary>
        private void OnModificationEnqueued(object sender, ModificationEnqueuedEventArgs e)
        {
            // The same resync runs during an in-progress transform drag, so the box and handle
            // move live with it.
            SyncFromTransform();
            UpdateBoxManipulator();
            UpdateLengthManipulator();
            if (modificationEnqueued != null)
            {
                ManipulatorEventHandler<EventArgs> handler = modificationEnqueued;
                handler?.Invoke(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Проверка манипуляторов после трафаретного изменени
        /// </summary>
        private void SyncFromTransform()
        {
            // Source priority: the transform manipulator if it exists, otherwise a target that is
            // an LCS; with neither, the frame is left unchanged. Translation is computed before
            // center is overwritten, so it holds the move since the previous sync; for example,
            // center (100,0,0) and new origin (100,0,30) give (0,0,30).
            Point3D origin = null;
            Direction direction = null;
            Direction direction2 = null;
            Direction direction3 = null;
            if (transformManipulator != null)
            {
                transformManipulator.GetOrientation(true, ref origin, ref direction, ref direction2, ref direction3);
                translation = origin - center;
                center = origin;
                directionX = direction;
                directionY = direction2;
                directionZ = direction3;
            }
            else if (target != null && target is LCS)
            {
                LCS lCS = (LCS)target;
                // The LCS origin is wrapped in a new Point3D before being stored as center.
                origin = new Point3D(lCS.Geometry.Origin);
                translation = origin - center;
                center = origin;
                directionX = lCS.Geometry.DirectionX;
                directionY = lCS.Geometry.DirectionY;
                directionZ = lCS.Geometry.DirectionZ;
            }
        }
        #region Перегрузка Операторов:
        public static bool operator ==(ObjectManipulator left, ObjectManipulator right)
        {
            // Casting to object compares references directly, so these null checks do not recurse
            // into this operator.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            // Two distinct instances are equal only if they share an id, and each constructor
            // assigns a new one.
            return left.id == right.id;
        }
        public static bool operator !=(ObjectManipulator left, ObjectManipulator right)
        {
            return !(left == right);
        }
        #endregion

        /// <summary>
        /// Handler type for all four events: the sender is typed as ObjectManipulator rather than
        /// object, and the argument type must derive from EventArgs.
        /// </summary>
        public delegate void ManipulatorEventHandler<T0>(ObjectManipulator sender, T0 e) where T0 : EventArgs;
    }
}
