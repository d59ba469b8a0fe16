/*
 * Keeps one placed element's position, orientation and length editable in a model document through
 * a box, a length and a transform manipulator, and draws axis and tracking lines as decorations.
 * ReadGeometry reads the feature's axes and length into working fields. During a drag, the
 * manipulator handlers fill a preview state (_xSC, _ySC, _zSC, _referenceCoordPoint, _bufLenPar,
 * _lengthMove), which GetReferencePoints and SetManipulatorStep prefer over the working state. A
 * commit resets that state and applies document changes. Editors can be linked with AttachTo: the
 * dependent editor then mirrors its reference's drags through events, and either copies the
 * reference's placement or, when chained, binds its transformations and length expression to the
 * reference. Most public commands follow one order: reset preview, add a transformation, apply
 * changes, update the feature, raise Committed, refresh the manipulators, raise FrameChanged.
 */
using System;
using System.Collections.Generic;
using a;
using C;
using D;
using E;
using G;
using J;
using e;
using h;
using x;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Model3D.Visual.Manipulators;

namespace App.Fragments
{
    /// <summary> 
    /// Вспомогательный объект для редактирования положения детали 
    /// </summary> 
    public class PlacementEditor : IDisposable
    {
        #region Поля для расчёта 
        /// <summary>
        /// Target of every ApplyChanges call; it also supplies the unit scale and the decoration
        /// manager.
        /// </summary>
        private Document _doc; // документ 
        /// <summary>
        /// Read only by UpdateBoxManipulator, which shows the box only when this flag and _isActive
        /// are both true.
        /// </summary>
        private bool _visibility = true; // Флаг видимости манипулятора бокса
        /// <summary>
        /// Exposed through GetShowLength/SetShowLength. SetManipulatorStep shows the length handle
        /// only when this flag and _isActive are true and there is no reference object.
        /// </summary>
        private bool _isAvailable = true; // Флаг видимости манипулятора длины
        /// <summary>
        /// UpdateTransformManipulator ANDs this flag with _isActive and the absence of a reference
        /// object.
        /// </summary>
        private bool _isPreviewManipulator = true; // Флаг видимости манипулятора поворота
        /// <summary>
        /// Section offset in document units. CaptureOrientation multiplies it by _stepScale to
        /// shift the axis origin across the section.
        /// </summary>
        private TFlex.Drawing.Point _profileOffset = new TFlex.Drawing.Point(0d, 0d); // Смещение профиля относительно оси
        /// <summary>
        /// Checked by AttachTo so an editor cannot be attached to itself. It is also used as the
        /// decoration key, so each editor replaces only its own lines.
        /// </summary>
        private Guid _id = Guid.NewGuid(); // Идентификатор редактора
        /// <summary>
        /// Converts document units to model units by multiplication. With 0.001, a manipulator
        /// value of 250 becomes 0.25 in LengthEnqueued, and GetScaledLength divides it back to 250.
        /// </summary>
        private double _stepScale = 0.001; // Масштаб единиц документа
        /// <summary>
        /// Minimum length in document units. Multiplied by _stepScale it is the lower bound of the
        /// length handle and the floor in UpdateMeasuredLength; with a scale of 0.001 the floor is
        /// 0.001.
        /// </summary>
        private double _minLength = 1d; // Минимальная длина

        /// <summary>
        /// Set by Activate and Deactivate. All three manipulators are shown only while it is true.
        /// </summary>
        private bool _isActive; // Редактирование активно
        private bool _isTracking; // Отображать линию до точки длины
        private bool _isAnchored; // Отображать линию оси
        /// <summary>
        /// When true, an attached editor takes its length from the reference's expression and
        /// rebinds its transformations to the reference LCS. When false, it copies the reference's
        /// placement and length once.
        /// </summary>
        private bool _isChained; // Положение связано с опорным объектом

        /// <summary>
        /// The edited feature. Every transformation group, length binding and update call in this
        /// class goes to it.
        /// </summary>
        private FeatureHandle _direction; // Редактируемый элемент
        private BoxManipulator _boxManipulator = null; // Манипулятор бокса
        private LengthDiameterManipulator _lengthManipulator = null; // Манипулятор длины 
        private ObjectTransformManipulator _rotateManipulator = null; // Манипулятор для редактирования положения объекта 
        /// <summary>
        /// Set by AttachTo. While it is not null, the length and transform manipulators stay
        /// hidden, because this editor only follows the reference.
        /// </summary>
        private PlacementEditor _referenceObject; // Опорный объект 
        private TFlex.Model.Parameter _lengthParam = null; // Параметр, хранящий длину компонента 
        /// <summary>
        /// Built from the feature in the constructor and orthonormalized there. AttachTo compares
        /// its origin with the reference's solver.
        /// </summary>
        private AxisSolver _originKRS; // Расчёт системы координат объекта
        /// <summary>
        /// Offset from the reference solver's origin to this solver's origin, expressed in the
        /// reference's local axes by AttachTo.
        /// </summary>
        private Direction _unitRotateReference; // Смещение относительно опорного объекта
        private double? _lastModifiedStep;
        /// <summary>
        /// Not null only between BeginEdit and EndEdit.
        /// </summary>
        private Guid? _manipulatorWindowGuid; // Идентификатор текущего сеанса редактирования
        /// <summary>
        /// Direction last passed to SetDirection. Attached editors copy it in AttachTo,
        /// OnReferenceFrameChanged and OnReferenceDirectionChanged.
        /// </summary>
        private ModelDirection _rotateReference; // Направление, заданное пользователем
        /// <summary>
        /// Context whose section offset ReadGeometry rereads on every refresh. SetContext replaces
        /// it.
        /// </summary>
        private EditContext _dataProfil; // Данные профиля
        #endregion

        #region ### ПЕРЕМЕННЫЕ ### Координатные системы 
        /// <summary>
        /// Base point from SetBasePoint or copied from the reference object. The code here only
        /// stores and forwards it.
        /// </summary>
        private ModelPoint3D _origin; // Базовая точка 
        /// <summary>
        /// Point that defines the length. While it is set, UpdateMeasuredLength projects it onto
        /// the axis and UpdateDecorations draws a tracking line to it. Binding the length to a
        /// parameter clears it.
        /// </summary>
        private ModelPoint3D _punktNew; // Точка, задающая длину 
        private DecorationManager _decorationManager;

        /// <summary>
        /// Section width and height from the feature. They are the box depth and height, and half
        /// of each offsets the box corner from the axis.
        /// </summary>
        private double _depth;
        private double _height;
        #endregion

        #region Направления осей элемента
        /// <summary>
        /// Working axes, normalized in ReadGeometry and replaced by CaptureOrientation(false) after
        /// a rotation drag.
        /// </summary>
        private BaseDirection _directionOrtX; // Направление оси X 
        private BaseDirection _directionOrtY; // Направление оси Y 
        private BaseDirection _directionOrtZ; // Направление оси Z 
        /// <summary>
        /// Starts at 0 along _movingVector, so End minus Start is the working length in model
        /// units.
        /// </summary>
        private BaseInterval _projectionMovingVector; // Интервал длины вдоль оси 
        private CoordinateFrame _movingVector; // Ось элемента 
        #endregion

        #region Изменённое положение
        /// <summary>
        /// Preview state, null outside a drag. Each reader falls back to the working fields when it
        /// is null.
        /// </summary>
        private Direction _xSC; // Новое направление оси X 
        private Direction _ySC; // Новое направление оси Y 
        private Direction _zSC; // Новое направление оси Z 
        private CoordinateFrame _referenceCoordPoint; // Новая ось элемента 
        /// <summary>
        /// Preview length in model units. In GetReferencePoints it overrides both _lengthMove and
        /// the working length.
        /// </summary>
        private double? _bufLenPar; // Новая длина 
        /// <summary>
        /// Length from an in-progress length drag, in model units. Binding a length resets it to 0;
        /// a positive value replaces the working length unless _bufLenPar is set.
        /// </summary>
        private double _lengthMove; // Длина, заданная манипулятором 
        /// <summary>
        /// Last length written by SetManipulatorStep, in model units.
        /// </summary>
        private double _lengthValue; // Текущая длина 
        #endregion

        #region ### СОБЫТИЯ ### 
        /// <summary>
        /// These events are private. Other objects subscribe only through the Add/Remove methods
        /// below, while AttachTo and DetachFromReference reach RebaseRequested and ChainApplied of
        /// another instance directly.
        /// </summary>
        private event EventHandler<ValueChangedEventArgs2> ValueChanged;
        private event EventHandler<double> LengthChanging;
        private event EventHandler<double> LengthChanged;
        private event EventHandler FrameChanged;
        private event EventHandler LayoutChanged;
        private event EventHandler EndDragged;
        private event EventHandler PointChanged;
        private event EventHandler ValueApplied;
        private event EventHandler DirectionChanged;
        private event EventHandler<Guid> EditStarted;
        private event EventHandler RebaseRequested;
        private event EventHandler ChainApplied;
        private event EventHandler<LCS> LcsChanged;
        private event EventHandler Committed;

        // The events under the names 038's placement command subscribes by (one name for several event types).
        public void AddFrameChangedHandler(EventHandler<Guid> handler) => AddEditStartedHandler(handler);

        /// <summary>
        /// Overload resolution by delegate type: an EventHandler&lt;LCS&gt; passed here is attached
        /// to LcsChanged, not FrameChanged.
        /// </summary>
        public void AddFrameChangedHandler(EventHandler<LCS> handler) => AddLcsChangedHandler(handler);

        /// <summary>
        /// An EventHandler&lt;double&gt; passed here goes to LengthChanged, which
        /// SetManipulatorStep raises with the length in model units.
        /// </summary>
        public void AddLayoutChangedHandler(EventHandler<double> handler) => AddLengthChangedHandler(handler);

        public void AddValueChangedHandler(EventHandler<ValueChangedEventArgs2> handler)
        {
            ValueChanged += handler;
        }

        public void RemoveValueChangedHandler(EventHandler<ValueChangedEventArgs2> handler)
        {
            ValueChanged -= handler;
        }

        public void AddLengthChangingHandler(EventHandler<double> handler)
        {
            LengthChanging += handler;
        }

        public void RemoveLengthChangingHandler(EventHandler<double> handler)
        {
            LengthChanging -= handler;
        }

        public void AddLengthChangedHandler(EventHandler<double> handler)
        {
            LengthChanged += handler;
        }

        public void RemoveLengthChangedHandler(EventHandler<double> handler)
        {
            LengthChanged -= handler;
        }

        public void AddFrameChangedHandler(EventHandler handler)
        {
            FrameChanged += handler;
        }

        public void RemoveFrameChangedHandler(EventHandler handler)
        {
            FrameChanged -= handler;
        }

        public void AddLayoutChangedHandler(EventHandler handler)
        {
            LayoutChanged += handler;
        }

        public void RemoveLayoutChangedHandler(EventHandler handler)
        {
            LayoutChanged -= handler;
        }

        public void AddEndDraggedHandler(EventHandler handler)
        {
            EndDragged += handler;
        }

        public void RemoveEndDraggedHandler(EventHandler handler)
        {
            EndDragged -= handler;
        }

        public void AddPointChangedHandler(EventHandler handler)
        {
            PointChanged += handler;
        }

        public void RemovePointChangedHandler(EventHandler handler)
        {
            PointChanged -= handler;
        }

        public void AddValueAppliedHandler(EventHandler handler)
        {
            ValueApplied += handler;
        }

        public void RemoveValueAppliedHandler(EventHandler handler)
        {
            ValueApplied -= handler;
        }

        public void AddDirectionChangedHandler(EventHandler handler)
        {
            DirectionChanged += handler;
        }

        public void RemoveDirectionChangedHandler(EventHandler handler)
        {
            DirectionChanged -= handler;
        }

        public void AddEditStartedHandler(EventHandler<Guid> handler)
        {
            EditStarted += handler;
        }

        public void RemoveEditStartedHandler(EventHandler<Guid> handler)
        {
            EditStarted -= handler;
        }

        public void AddLcsChangedHandler(EventHandler<LCS> handler)
        {
            LcsChanged += handler;
        }

        public void RemoveLcsChangedHandler(EventHandler<LCS> handler)
        {
            LcsChanged -= handler;
        }

        public void AddCommittedHandler(EventHandler handler)
        {
            Committed += handler;
        }

        public void RemoveCommittedHandler(EventHandler handler)
        {
            Committed -= handler;
        }
        #endregion

        #region Свойства
        public bool GetIsTracking()
        {
            return _isTracking;
        }

        public void SetIsTracking(bool value)
        {
            _isTracking = value;
        }

        public bool GetIsAnchored()
        {
            return _isAnchored;
        }

        public void SetIsAnchored(bool value)
        {
            _isAnchored = value;
        }

        public bool GetIsChained()
        {
            return _isChained;
        }

        public void SetIsChained(bool value)
        {
            _isChained = value;
        }

        public ModelPoint3D GetBasePoint()
        {
            return _origin;
        }

        public ModelPoint3D GetMeasuredPoint()
        {
            return _punktNew;
        }

        public double GetLengthValue()
        {
            return _lengthValue;
        }

        private void SetLengthValue(double value)
        {
            _lengthValue = value;
        }

        /// <summary>
        /// Converts the stored model length back to document units, for example 0.25 / 0.001 = 250.
        /// </summary>
        public double GetScaledLength()
        {
            return GetLengthValue() / _stepScale;
        }

        public FeatureHandle GetFeature()
        {
            return _direction;
        }

        public bool GetShowLength()
        {
            return _isAvailable;
        }

        public void SetShowLength(bool value)
        {
            _isAvailable = value;
        }

        public bool GetIsActive()
        {
            return _isActive;
        }

        private void SetIsActive(bool value)
        {
            _isActive = value;
        }

        /// <summary>
        /// Holds the parameter most recently set by ApplyParameter or
        /// ActivateOrCreateDistanceParameter, or the variable produced by BindLengthToPoint.
        /// </summary>
        public TFlex.Model.Parameter GetCurrentParameter()
        {
            return _lengthParam;
        }
        #endregion

        /// <summary> 
        /// Конструктор объекта для редактирования положения профиля 
        /// </summary> 
        public PlacementEditor(FeatureHandle barPattern, Document doc, EditContext Profil)
        {
            // Both decoration lines are enabled by default.
            SetIsAnchored(true);
            SetIsTracking(true);

            _dataProfil = Profil;
            _doc = doc;
            // Read here and again on every ReadGeometry, so a changed context takes effect on the
            // next refresh.
            _profileOffset = Profil.C().GetSectionOffset();
            _stepScale = new UnitConverter(doc).Scale;
            _direction = barPattern;

            // The solver below and every transformation call in this class go through
            // _direction.R(), so a null result stops construction with EditorException.
            if (_direction.R() == null)
                throw new EditorException(StringResources.GetText31(), 321, StringResources.GetText32(), StringResources.GetText33());

            _originKRS = new AxisSolver(_direction.R());

            // The solver is fixed from this point on; later edits do not rebuild it.
            _originKRS.Orthonormalize(); // Вычисляем систему координат объекта
        }

        #region Вспомогательные функций для объектов 
        /// <summary> 
        /// Создает необходимые манипуляторы (если они еще не созданы) 
        /// </summary> 
        public void Activate()
        {
            // Each manipulator is created only once, so calling Activate again neither duplicates
            // nor resubscribes the handlers.
            SetIsActive(true);

            if (_boxManipulator == null)
            {
                _boxManipulator = new BoxManipulator(false, false, false);
                _boxManipulator.UseDynamicEditor = true;
            }

            if (_lengthManipulator == null) // Создаем манипулятор длины, если он еще не создан
            {
                _lengthManipulator = new LengthDiameterManipulator();
                _lengthManipulator.UseDynamicEditor = true;

                // Обработка событий манипулятора
                _lengthManipulator.ValueEnqueued += LengthEnqueued;
                // ValueEnqueued fires during the drag and ValueCommited when it is released;
                // EndDrag only forwards EndDragged.
                _lengthManipulator.ValueCommited += OnLengthCommited;
                _lengthManipulator.EndDrag += OnEndDrag;

                // The lower bound is in model units: 1 * 0.001 = 0.001 with the default scale.
                _lengthManipulator.SetRangeLength(_minLength * _stepScale, Double.MaxValue); // Задает допустимый диапазон изменения длины
            }

            if (_rotateManipulator == null)
            {
                _rotateManipulator = new ObjectTransformManipulator();
                _rotateManipulator.UseDynamicEditor = true;
                // Enqueued events produce a preview, and committed events write the working axes
                // and apply changes.
                _rotateManipulator.ModificationEnqueued += ModificationEnqueued; // Обработка событий манипулятора
                _rotateManipulator.ModificationCommited += ModificationCommited;
            }
            // A dependent editor hides these two handles; SetManipulatorStep and
            // UpdateTransformManipulator apply the same rule again during the refresh.
            if (_referenceObject != null)
            {
                _lengthManipulator.Visible = false;
                _rotateManipulator.Visible = false;
            }
            // Positions all manipulators and sets their visibility from the flags.
            RefreshManipulators();
        }

        /// <summary>
        /// Окончание перетаскивания ручки длины
        /// </summary>
        private void OnEndDrag(object sender, ManipulatorEventArgs e)
        {
            EndDragged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Скрывает манипуляторы
        /// </summary>
        public void Deactivate()
        {
            // The manipulators are only hidden and kept, so a later Activate reuses them with
            // their subscriptions.
            SetIsActive(false);
            if (_boxManipulator != null) _boxManipulator.Visible = false;
            if (_lengthManipulator != null) _lengthManipulator.Visible = false;
            if (_rotateManipulator != null) _rotateManipulator.Visible = false;
        }

        /// <summary> 
        /// Пересчитывает геометрию и обновляет манипуляторы. 
        /// </summary> 
        public void RefreshManipulators()
        {
            // Order matters: ReadGeometry fills the axes and interval that the three updates read,
            // and the box and length handle prefer any preview values still set.
            ReadGeometry();
            UpdateBoxManipulator();
            SetManipulatorStep();
            UpdateTransformManipulator();
        }

        public void SetBasePoint(ModelPoint3D modelPoint3D)
        {
            // Clears the preview so the refresh below draws the committed geometry.
            UnsetModificationVariables();

            _origin = modelPoint3D;
            _punktNew = modelPoint3D;

            // Adds a transformation to the last base group that points the X axis at the point;
            // the group index count - 1 requires at least one group.
            _direction.R().Transformations.GetBaseTransfGroupAt(_direction.R().Transformations.GetBaseTransfCount() - 1)
                .AddDirectAxisToPointTransf(TransformationCoordinate.X, modelPoint3D);

            // Distance from the axis start to the point, measured on the geometry read before this
            // change, in model units; dividing by _stepScale turns 0.5 into 500 document units.
            double value = _movingVector.GetPointAt(_projectionMovingVector.Start).Distance(modelPoint3D);

            UpdatePointByValue(modelPoint3D, value / _stepScale);
            // Document changes are applied before the feature is updated and read back by
            // RefreshManipulators.
            _doc.ApplyChanges(); // Применение
            _direction.A(true); // обновление объекта

            // PointChanged and ValueApplied come after FrameChanged. Attached editors copy _origin
            // and _punktNew in those handlers, after they have resynchronized on FrameChanged.
            Committed?.Invoke(this, EventArgs.Empty);
            RefreshManipulators();
            RaiseFrameChanged();

            PointChanged?.Invoke(this, EventArgs.Empty);
            ValueApplied?.Invoke(this, EventArgs.Empty);
        }

        public void SetDirection(ModelDirection modelDirection)
        {
            UnsetModificationVariables();

            // Stored before the transformation so attached editors can copy it when
            // DirectionChanged fires.
            _rotateReference = modelDirection;

            _direction.R().Transformations.GetBaseTransfGroupAt(_direction.R().Transformations.GetBaseTransfCount() - 1)
                .AddDirectAxisByAxisToDirectionTransf(TransformationCoordinate.X, TransformationCoordinate.Y, modelDirection);

            // The LCS is regenerated before ApplyChanges so the document recomputes with the new
            // orientation.
            _direction.RegenerateLcs();
            _doc.ApplyChanges(); // Применение
            _direction.A(true); // обновление объекта

            Committed?.Invoke(this, EventArgs.Empty);
            RefreshManipulators();
            RaiseFrameChanged();

            DirectionChanged?.Invoke(this, EventArgs.Empty);
        }

        #region Поворот на 90 градусов
        /// <summary>
        /// Each call adds another 90-degree rotation to the last base group, so repeated calls
        /// accumulate; four calls about one axis add up to 360 degrees.
        /// </summary>
        public void RotateAboutX()
        {
            UnsetModificationVariables();

            _direction.R().Transformations.GetBaseTransfGroupAt(_direction.R().Transformations.GetBaseTransfCount() - 1).AddRotateTransf(TransformationCoordinate.X, 90);

            _direction.RegenerateLcs();
            _doc.ApplyChanges(); // Применение
            _direction.A(true); // обновление объекта

            Committed?.Invoke(this, EventArgs.Empty);
            RefreshManipulators();
            RaiseFrameChanged();
        }

        public void RotateAboutY()
        {
            UnsetModificationVariables();

            _direction.R().Transformations.GetBaseTransfGroupAt(_direction.R().Transformations.GetBaseTransfCount() - 1).AddRotateTransf(TransformationCoordinate.Y, 90);

            _direction.RegenerateLcs();
            _doc.ApplyChanges(); // Применение
            _direction.A(true); // обновление объекта

            Committed?.Invoke(this, EventArgs.Empty);
            RefreshManipulators();
            RaiseFrameChanged();
        }

        public void RotateAboutZ()
        {
            UnsetModificationVariables();

            _direction.R().Transformations.GetBaseTransfGroupAt(_direction.R().Transformations.GetBaseTransfCount() - 1).AddRotateTransf(TransformationCoordinate.Z, 90);

            _direction.RegenerateLcs();
            _doc.ApplyChanges(); // Применение
            _direction.A(true); // обновление объекта

            Committed?.Invoke(this, EventArgs.Empty);
            RefreshManipulators();
            RaiseFrameChanged();
        }
        #endregion

        /// <summary> 
        /// Освобождение ресурсов 
        /// </summary> 
        public void Dispose()
        {
            // Detaching first unsubscribes from the reference, so it no longer calls into this
            // editor.
            DetachFromReference();
            if (_boxManipulator != null)
            {
                _boxManipulator.Visible = false;
                _boxManipulator = null;
            }
            if (_lengthManipulator != null)
            {
                _lengthManipulator.Visible = false;
                _lengthManipulator = null;
            }
            if (_rotateManipulator != null)
            {
                _rotateManipulator.Visible = false;
                _rotateManipulator = null;
            }
            // The decoration manager exists only after UpdateDecorations has run at least once.
            if (_decorationManager == null) return;

            _decorationManager.RemoveAllDecorations();
            _decorationManager = null;
        }
        #endregion

        public void SetContext(EditContext newProfile)
        {
            // The new context's section offset is picked up by the ReadGeometry inside
            // RefreshManipulators.
            _dataProfil = newProfile;
            RefreshManipulators();
            RaiseFrameChanged();
        }

        public void ApplyChaining(bool value)
        {
            // FrameChanged is raised before any rebase, so attached editors read the new chaining
            // flag in OnReferenceFrameChanged.
            _isChained = value;
            RaiseFrameChanged();
            // Turning chaining off only changes the flag; existing transformation groups stay as
            // they are.
            if (!value) return;

            // Rebases this feature and lets dependents rebind to its LCS, then regenerates and
            // refreshes. ChainApplied finally makes each dependent do the same.
            RebaseDependents();
            _doc.ApplyChanges();
            _direction.RegenerateLcs();
            _direction.A(true); // обновление объекта
            RefreshManipulators();

            ChainApplied?.Invoke(this, EventArgs.Empty);
        }

        #region Работа с деталью
        private void LengthEnqueued(object sender, LengthDiameterManipulator.ValueEnqueuedEventArgs e)
        {
            // Every enqueued value starts a new session GUID, so EditStarted fires on each step of
            // the drag.
            BeginEdit();
            // Document units to model units: 300 * 0.001 = 0.3.
            _lengthMove = e.Value * _stepScale;
            // The box shows _lengthMove as long as no preview length in _bufLenPar overrides it.
            UpdateBoxManipulator();

            LengthChanging?.Invoke(this, _lengthMove);
            // LayoutChanged lets attached editors mirror the drag in OnReferenceLayoutChanged.
            RaiseLayoutChanged();
        }

        private void OnLengthCommited(object sender, LengthDiameterManipulator.ValueCommitedEventArgs e)
        {
            EndEdit();
            ModelPoint3D p = e.ObjectModelPoint;
            // The picked point is dropped when it or its owner is null, or when its owner is a
            // topology reference to something other than a vertex. Owners of other types are kept.
            if (p == null || p.Owner == null || p.Owner is TopolReference topolReference && !(topolReference.Topol is BaseVertex) && !(p.Owner is Node3D))
            {
                p = null;
            }

            // Old preview length and point are cleared before the new length source is bound.
            _bufLenPar = null;
            _punktNew = null;
            // Without a usable point, the length is bound to the committed parameter. With a
            // point, the length is bound to that point and the number is taken from the parameter.
            if (p == null && e.Parameter.Variable == null)
            {
                ActivateOrCreateDistanceParameter(e.Parameter);
            }
            else if (p == null)
            {
                ActivateOrCreateDistanceParameter(e.Parameter);
            }
            else
            {
                UpdatePointByValue(p, ParameterValues.B(e.Parameter));
            }
            RaiseFrameChanged();
        }
        #endregion

        /// <summary>
        /// Задаёт параметр длины элемента.
        /// </summary>
        public void ApplyParameter(TFlex.Model.Parameter value)
        {
            // Clearing the point stops the tracking line and any point-based length recalculation.
            _punktNew = null;
            UnsetModificationVariables(); // Сброс изменений 
            ((ParameterBinder)_direction).A(value); // Установить параметр 
            _lengthParam = value; // Длина 
            _doc.ApplyChanges();
            // The feature is updated after ApplyChanges so the refresh reads the new length.
            _direction.A(true); // обновление объекта 
            RefreshManipulators();
            RaiseFrameChanged();
        }

        /// <summary>
        /// Во время редактирования положения.
        /// </summary>
        private void ModificationEnqueued(object sender, ModificationEnqueuedEventArgs e)
        {
            BeginEdit();
            // Order matters: the preview axes and frame must exist before
            // UpdateMeasuredLength(true) projects the length point onto the preview frame.
            CaptureOrientation(true);
            UpdateMeasuredLength(true);
            UpdateBoxManipulator();
            SetManipulatorStep();
            // LayoutChanged makes attached editors copy this preview during the drag.
            RaiseLayoutChanged();
        }

        /// <summary>
        /// По окончанию редактирования положения.
        /// </summary>
        private void ModificationCommited(object sender, ModificationCommitedEventArgs e)
        {
            EndEdit();
            // After the preview is reset, CaptureOrientation(false) writes the new working axes,
            // and UpdateMeasuredLength(false) measures along them and moves the interval end.
            UnsetModificationVariables();
            CaptureOrientation(false);
            UpdateMeasuredLength(false);
            UpdateBoxManipulator();
            SetManipulatorStep();

            Committed?.Invoke(this, EventArgs.Empty);
            _doc.ApplyChanges();
            // The point-based length is cleared only after the box and length handle have been
            // drawn with it.
            _bufLenPar = null;
            RaiseFrameChanged();
            // Only chained editors rebase onto the global system and notify dependents with
            // ChainApplied.
            if (!_isChained) return;

            UnsetModificationVariables();
            RebaseDependents();
            _doc.ApplyChanges();
            _direction.RegenerateLcs();
            _direction.A(true); // обновление объекта
            RefreshManipulators();

            ChainApplied?.Invoke(this, EventArgs.Empty);
        }

        /// <summary> 
        /// Переводит объект в глобальную систему координат и перепривязывает зависимые объекты 
        /// </summary> 
        private void RebaseDependents()
        {
            // Only attached editors subscribe to RebaseRequested, so without dependents the
            // transformations stay untouched.
            if (RebaseRequested == null) return;

            // Replaces every group with a single empty group of type ToKRS and applies changes
            // before dependents read this LCS.
            _direction.R().Transformations.DeleteAllBaseTransfGroups();
            _direction.R().Transformations.SourceCSType = TransformationLCSType.ToKRS;
            _direction.R().Transformations.AddBaseTransfGroup();
            _direction.R().MarkChanged();
            _doc.ApplyChanges();

            // Each dependent's OnReferenceRebased rebuilds its groups against this feature's LCS;
            // the ApplyChanges calls below recompute them.
            RebaseRequested.Invoke(this, EventArgs.Empty);

            _doc.ApplyChanges();
            LcsChanged?.Invoke(this, _direction.R());
            // The transform manipulator is re-pointed because the feature's transformation groups
            // were replaced.
            _rotateManipulator?.SetObject(_direction.R());
            _rotateManipulator?.SetParentObject(_direction.R());
            _doc.ApplyChanges();
        }

        /// <summary> 
        /// Возвращает текущее изменённое положение 
        /// </summary> 
        public void ReadState(out Direction xDirection, out Direction yDirection, out Direction zDirection, out CoordinateFrame frame, out double? length, out double lengthMove)
        {
            // Returns the raw preview fields, which are null outside a drag unless mirrored from a
            // reference.
            xDirection = _xSC;
            yDirection = _ySC;
            zDirection = _zSC;
            frame = _referenceCoordPoint;
            length = _bufLenPar;
            lengthMove = _lengthMove;
        }

        /// <summary> 
        /// Возвращает рабочее положение элемента 
        /// </summary> 
        public void ReadWorkingState(out Direction xDirection, out Direction yDirection, out Direction zDirection, out CoordinateFrame frame, out double? length, out double lengthMove)
        {
            // Returns copies of the working axes. The length prefers the preview length and
            // otherwise uses the interval length.
            xDirection = new Direction(_directionOrtX);
            yDirection = new Direction(_directionOrtY);
            zDirection = new Direction(_directionOrtZ);
            frame = _movingVector;
            length = _bufLenPar.HasValue ? _bufLenPar : _projectionMovingVector.End - _projectionMovingVector.Start;
            lengthMove = _lengthMove;
        }

        /// <summary> 
        /// Рассчитывает переход от текущего положения к изменённому 
        /// </summary> 
        public AxisSolver CreateAxisSolver(out double length)
        {
            AxisSolver result = null;
            // Current frame of the feature: origin from the feature geometry, X along the axis, Y
            // from the working Y axis, with tolerance 0.001.
            AxisSolver current = new AxisSolver(new Point3D(_direction.R().Geometry.Origin), new Direction(_movingVector.c()), new Direction(_directionOrtY), 0.001);
            current.Orthonormalize();
            // A transition exists only while a preview frame and preview Y are set; otherwise the
            // result is null, which OnReferenceLayoutChanged checks.
            if (_referenceCoordPoint != null && _ySC != null)
            {
                AxisSolver modified = new AxisSolver(new Point3D(_referenceCoordPoint.GetOrigin()), new Direction(_referenceCoordPoint.c()), new Direction(_ySC), 0.001);
                // The solver that moves the current frame onto the previewed frame; dependents
                // apply it to their own frames.
                result = current.GetMoveTo(modified);
            }
            length = _bufLenPar.HasValue ? _bufLenPar.Value : _projectionMovingVector.End - _projectionMovingVector.Start;
            return result;
        }

        #region Работа с опорным объектом
        /// <summary> 
        /// Привязывает объект к опорному объекту 
        /// </summary> 
        public void AttachTo(PlacementEditor caller)
        {
            // An editor with the same _id is ignored, so an editor cannot follow itself.
            if (caller._id == _id) return;
            // Drops the handlers of any earlier reference before the new one is stored.
            DetachFromReference();
            _referenceObject = caller;

            _isChained = _referenceObject.GetIsChained();

            // The handlers take (object, EventArgs), so these calls bind to the EventHandler
            // overloads, not to the Guid, LCS or double ones.
            caller.AddLayoutChangedHandler(OnReferenceLayoutChanged);
            caller.AddFrameChangedHandler(OnReferenceFrameChanged);
            caller.AddPointChangedHandler(OnReferencePointChanged);
            caller.AddValueAppliedHandler(OnReferenceValueApplied);
            caller.AddDirectionChangedHandler(OnReferenceDirectionChanged);
            // Private events of another instance are reachable here because both objects are of
            // this class.
            caller.RebaseRequested += OnReferenceRebased;
            caller.ChainApplied += OnReferenceChainApplied;

            _origin = _referenceObject.GetBasePoint();
            _punktNew = _referenceObject.GetMeasuredPoint();
            _rotateReference = _referenceObject._rotateReference;
            // Copies the reference's placement when not chained, or binds this length to the
            // reference expression when chained.
            SyncWithReference();

            AxisSolver referenceSolver = _referenceObject._originKRS;
            Direction offset = _originKRS.GetOrigin() - referenceSolver.GetOrigin();
            // Stores this origin's offset from the reference origin in the reference's local axes.
            _unitRotateReference = referenceSolver.ToLocal(offset);
            if (!_isChained) return;

            // Because OnReferenceRebased was subscribed above, this rebase also rebinds this
            // feature's groups to the reference LCS.
            _referenceObject.RebaseDependents();
            _direction.RegenerateLcs();
            _direction.A(false);
            RefreshManipulators();
        }

        private void DetachFromReference()
        {
            // Removes the same seven handlers that AttachTo added.
            if (_referenceObject == null) return;
            _referenceObject.RemoveLayoutChangedHandler(OnReferenceLayoutChanged);
            _referenceObject.RemoveFrameChangedHandler(OnReferenceFrameChanged);
            _referenceObject.RemovePointChangedHandler(OnReferencePointChanged);
            _referenceObject.RemoveValueAppliedHandler(OnReferenceValueApplied);
            _referenceObject.RemoveDirectionChangedHandler(OnReferenceDirectionChanged);
            _referenceObject.RebaseRequested -= OnReferenceRebased;
            _referenceObject.ChainApplied -= OnReferenceChainApplied;
        }

        private void OnReferenceDirectionChanged(object sender, EventArgs e)
        {
            // Follows the reference's direction only if this editor already had one of its own.
            if (_rotateReference != null)
            {
                _rotateReference = _referenceObject._rotateReference;
            }
        }

        private void OnReferenceChainApplied(object sender, EventArgs e)
        {
            _direction.RegenerateLcs();
            _direction.A(true);
            RefreshManipulators();
        }

        private void OnReferenceRebased(object sender, EventArgs e)
        {
            // Replaces the groups with one ToElement group bound to the reference feature's LCS;
            // the reference's RebaseDependents applies the changes afterwards.
            _direction.R().Transformations.DeleteAllBaseTransfGroups();
            _direction.R().Transformations.SourceCSType = TransformationLCSType.ToElement;
            _direction.R().Transformations.AddBaseTransfGroup().SetLCS(_referenceObject._direction.R(), true);
        }

        private void OnReferenceValueApplied(object sender, EventArgs e)
        {
            if (_referenceObject == null) return;
            _punktNew = _referenceObject.GetMeasuredPoint();
        }

        private void OnReferencePointChanged(object sender, EventArgs e)
        {
            if (_referenceObject == null) return;
            _origin = _referenceObject.GetBasePoint();
        }

        private void OnReferenceFrameChanged(object sender, EventArgs e)
        {
            // Full resync on a reference commit: copy the flags and points, reapply placement or
            // the expression, drop the preview, and re-read the geometry.
            _isChained = _referenceObject._isChained;
            _origin = _referenceObject.GetBasePoint();
            _punktNew = _referenceObject.GetMeasuredPoint();
            _rotateReference = _referenceObject._rotateReference;
            SyncWithReference();
            UnsetModificationVariables();
            RefreshManipulators();
        }

        /// <summary> 
        /// Повторяет изменения положения опорного объекта во время его редактирования 
        /// </summary> 
        private void OnReferenceLayoutChanged(object sender, EventArgs e)
        {
            if (_referenceObject == null) return;

            // Unchained: the reference's current-to-preview move is applied to this editor's own
            // frame, so it moves rigidly with the reference.
            if (!_referenceObject._isChained)
            {
                AxisSolver current = new AxisSolver(new Point3D(_direction.R().Geometry.Origin), new Direction(_movingVector.c()), new Direction(_directionOrtY), 0.001);
                AxisSolver referenceSolver = _referenceObject.CreateAxisSolver(out _);
                // The solver is null while the reference has no preview frame, for example during
                // its length drag; then only the length is mirrored.
                if (referenceSolver != null)
                {
                    AxisSolver moved = current.ApplyMove(referenceSolver);
                    _referenceCoordPoint = new CoordinateFrame(moved.GetOrigin(), moved.GetAxisX());
                    _xSC = moved.GetAxisX();
                    _ySC = moved.GetAxisY();
                    _zSC = moved.GetAxisZ();
                }
                _lengthMove = _referenceObject._lengthMove;
                UpdateMeasuredLength(true);
                // A positive drag length clears the point-based length so the box shows the
                // dragged length, because _bufLenPar would override it in GetReferencePoints.
                if (_lengthMove > 0d)
                {
                    _bufLenPar = null;
                }
                UpdateBoxManipulator();
                return;
            }

            // Chained: copy the reference's preview axes and rebuild this origin from its offsets
            // to the reference frame.
            _referenceObject.ReadState(out Direction xDirection, out Direction yDirection, out Direction zDirection, out CoordinateFrame modifiedFrame, out double? length, out double lengthMove);
            _referenceObject.ReadWorkingState(out Direction workingX, out Direction workingY, out Direction workingZ, out CoordinateFrame workingFrame, out _, out _);

            _xSC = xDirection;
            _ySC = yDirection;
            _zSC = zDirection;

            // This origin is measured along each working axis of the reference, giving offsets
            // such as (0, 0.2, 0).
            CoordinateFrame workingAxisX = new CoordinateFrame(workingFrame.GetOrigin(), workingX);
            CoordinateFrame workingAxisY = new CoordinateFrame(workingFrame.GetOrigin(), workingY);
            CoordinateFrame workingAxisZ = new CoordinateFrame(workingFrame.GetOrigin(), workingZ);
            if (modifiedFrame != null)
            {
                CoordinateFrame modifiedAxisX = new CoordinateFrame(modifiedFrame.GetOrigin(), xDirection);
                CoordinateFrame modifiedAxisY = new CoordinateFrame(modifiedFrame.GetOrigin(), yDirection);
                CoordinateFrame modifiedAxisZ = new CoordinateFrame(modifiedFrame.GetOrigin(), zDirection);
                double offsetX = workingAxisX.GetDistanceAlong(_movingVector.GetOrigin());
                double offsetY = workingAxisY.GetDistanceAlong(_movingVector.GetOrigin());
                double offsetZ = workingAxisZ.GetDistanceAlong(_movingVector.GetOrigin());
                CoordinateFrame source = modifiedFrame ?? workingFrame;
                // The same offsets are laid along the preview axes: with (0, 0.2, 0) the new
                // origin is the preview origin plus 0.2 times the preview Y.
                _referenceCoordPoint = new CoordinateFrame(source.GetOrigin() + modifiedAxisX.c() * offsetX + modifiedAxisY.c() * offsetY + modifiedAxisZ.c() * offsetZ, source.c());
            }
            // The reference's preview and drag lengths are copied as they are, including null and
            // 0.
            _bufLenPar = length;
            _lengthMove = lengthMove;
            UpdateBoxManipulator();
        }

        /// <summary> 
        /// Согласует положение и длину с опорным объектом 
        /// </summary> 
        private void SyncWithReference()
        {
            if (!_isChained)
            {
                SelectionOfRelevantObject();
                return;
            }
            BindToReferenceExpression();
        }

        /// <summary> 
        /// Переносит положение и длину опорного объекта 
        /// </summary> 
        private void SelectionOfRelevantObject()
        {
            // Resets this feature to one empty ToKRS group. The reference's LcsChanged is then
            // raised with this editor as sender and this feature's LCS.
            _direction.R().Transformations.DeleteAllBaseTransfGroups();
            _direction.R().Transformations.SourceCSType = TransformationLCSType.ToKRS;
            _direction.R().Transformations.AddBaseTransfGroup();

            _referenceObject.LcsChanged?.Invoke(this, _direction.R());
            _doc.ApplyChanges();
            _direction.RegenerateLcs();
            _direction.A(true); // обновление объекта 
            // Geometry is re-read after the update so the length step below measures on the new
            // axes.
            ReadGeometry();

            // The reference's length source decides how this length is set: a number, a point or a
            // parameter. A null parameter leaves the length unchanged.
            object refPunk = _referenceObject.GetCurrentParameter();
            if (refPunk is double number)
            {
                ResetVirtualManipulatorComponent(number);
                return;
            }

            if (refPunk is ModelPoint3D)
            {
                ApplyReferencePoint();
                return;
            }

            if (!(refPunk is TFlex.Model.Parameter parameter)) return;
            ResetVirtualManipulatorComponent(parameter);
        }

        /// <summary> 
        /// Связывает длину с выражением опорного объекта 
        /// </summary> 
        private void BindToReferenceExpression()
        {
            // The reference's length expression text becomes a new variable bound to this feature,
            // so both lengths are evaluated from the same expression.
            ExpressionResult expression = ((ParameterBinder)_referenceObject._direction).GetLengthExpression(BindingKind.Length);
            ((ParameterBinder)_direction).A(new TFlex.Model.Variable(_doc) { Expression = expression.ToString() });
            _doc.ApplyChanges();
            _direction.A(true);
        }

        /// <summary> 
        /// Устанавливает длину, заданную числом 
        /// </summary> 
        private void ResetVirtualManipulatorComponent(double value)
        {
            ActivateOrCreateDistanceParameter(value);
        }

        /// <summary> 
        /// Устанавливает длину, заданную параметром 
        /// </summary> 
        private void ResetVirtualManipulatorComponent(TFlex.Model.Parameter par)
        {
            ActivateOrCreateDistanceParameter(par);
        }

        private void ApplyReferencePoint()
        {
            // Measures the length point on the working axis, then binds this length to that point.
            UpdateMeasuredLength(false);
            UpdatePointByValue(_punktNew, 0d);
        }
        #endregion

        /// <summary> 
        /// Начало сеанса редактирования 
        /// </summary> 
        private void BeginEdit()
        {
            // Each call makes a new GUID; subscribers of EditStarted, including handlers added
            // through AddFrameChangedHandler(EventHandler<Guid>), receive it.
            _manipulatorWindowGuid = Guid.NewGuid();
            EditStarted?.Invoke(this, _manipulatorWindowGuid.Value);
        }

        /// <summary> 
        /// Окончание сеанса редактирования 
        /// </summary> 
        private void EndEdit()
        {
            _manipulatorWindowGuid = null;
            _lastModifiedStep = null;
        }

        /// <summary> 
        /// Применяет изменения объекта 
        /// </summary> 
        public void ApplyObject(Object3D object3D)
        {
            // Clears the preview, raises LcsChanged, then applies, regenerates and refreshes in
            // the same order as the other commit paths.
            UnsetModificationVariables();
            LcsChanged?.Invoke(this, _direction.R());
            _doc.ApplyChanges();
            _direction.RegenerateLcs();
            _direction.A(true);
            RefreshManipulators();
            RaiseFrameChanged();
        }

        /// <summary>
        /// Задаёт длину параметром
        /// </summary>
        private void ActivateOrCreateDistanceParameter(TFlex.Model.Parameter par)
        {
            // Binding the length to a parameter clears the point and the drag length, so the box
            // falls back to the feature's length.
            _lengthParam = par;
            _punktNew = null;
            ((ParameterBinder)_direction).A(par);
            _lengthMove = 0d;

            _doc.ApplyChanges();
            _direction.A(true); // обновление объекта 
            RefreshManipulators();

            // The numeric value is computed only when ValueChanged has subscribers.
            if (ValueChanged != null)
            {
                double value = ParameterValues.B(par);
                ValueChanged.Invoke(this, new ValueChangedEventArgs2 { Value = par, Number = value });
            }

            ValueApplied?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Задаёт длину точкой
        /// </summary>
        private void UpdatePointByValue(ModelPoint3D p, TFlex.Model.Parameter r)
        {
            _punktNew = p;
            ((ParameterBinder)_direction).BindLengthToPoint(p, out TFlex.Model.Variable newVariable);
            _lengthParam = newVariable;
            _lengthMove = 0d;
            _doc.ApplyChanges();
            _direction.A(true);
            RefreshManipulators();

            if (ValueChanged != null)
            {
                // Value is the new variable, while Number is computed from the parameter passed
                // in.
                ValueChanged.Invoke(this, new ValueChangedEventArgs2 { Value = _lengthParam, Number = ParameterValues.B(r) });
            }

            ValueApplied?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseFrameChanged()
        {
            FrameChanged?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseLayoutChanged()
        {
            LayoutChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary> 
        /// Сбросить изменённое положение и длину 
        /// </summary> 
        public void UnsetModificationVariables()
        {
            // _lengthMove and _punktNew are kept, so after this call GetReferencePoints uses the
            // working axes and either a drag length or the feature's length.
            _referenceCoordPoint = null;
            _bufLenPar = null;
            _xSC = null;
            _ySC = null;
            _zSC = null;
        }

        #region Расчёт геометрии и манипуляторов
        /// <summary> 
        /// Считывает ось и размеры сечения элемента 
        /// </summary> 
        private void ReadGeometry()
        {
            _profileOffset = _dataProfil.C().GetSectionOffset();
            // Working axes are normalized, so products with section sizes give distances in model
            // units.
            _directionOrtX = _direction.i().GetAxes().GetAxisX().NormalizedVector();
            _directionOrtY = _direction.i().GetAxes().GetAxisY().NormalizedVector();
            _directionOrtZ = _direction.i().GetAxes().GetAxisZ().NormalizedVector();
            // Ends of the feature's length interval on its curve; the frame runs from start toward
            // end.
            Point3D start = _direction.i().C().GetPointAt(_direction.i().GetLengthInterval().Start);
            Point3D end = _direction.i().C().GetPointAt(_direction.i().GetLengthInterval().End);
            _movingVector = new CoordinateFrame(start, (end - start).NormalizedVector());
            // The interval runs from 0 to the end's distance along the frame: with start (0,0,0)
            // and end (0,0,0.5) it is [0, 0.5], a length of 0.5.
            _projectionMovingVector = new Interval(0d, _movingVector.GetDistanceAlong(end));
            _depth = _direction.i().GetSectionSize().GetWidth();
            _height = _direction.i().GetSectionSize().GetHeight();
        }

        /// <summary> 
        /// Получить угол бокса, направления осей, длину и базовую точку. 
        /// </summary> 
        private void GetReferencePoints(out BasePoint3D rect, out BaseDirection direction, out BaseDirection direction1, out BaseDirection direction2, out double scales, out BasePoint3D basePoint)
        {
            // Preview axes and origin take priority over the working ones, member by member.
            direction = _xSC != null ? _xSC : _directionOrtX;
            direction1 = _ySC != null ? _ySC : _directionOrtY;
            direction2 = _zSC != null ? _zSC : _directionOrtZ;

            basePoint = _referenceCoordPoint != null ? _referenceCoordPoint.GetOrigin() : _movingVector.GetOrigin();

            // Length priority is preview length, then a positive drag length, then the interval
            // length; with _lengthMove 0.3 and no preview length the result is 0.3.
            scales = _lengthMove > 0d ? _lengthMove : _projectionMovingVector.End - _projectionMovingVector.Start;

            // The corner is shifted back by half the section along Y and Z so the box is centred
            // on the axis: with depth 0.1 and height 0.2 it is base - 0.05Y - 0.1Z.
            rect = basePoint + (direction1 * -_depth) / 2d + (direction2 * -_height) / 2d;

            if (!_bufLenPar.HasValue) return;
            scales = _bufLenPar.Value;
        }

        /// <summary> 
        /// Обновляет манипулятор бокса 
        /// </summary> 
        private void UpdateBoxManipulator()
        {
            // The box exists only after Activate.
            if (_boxManipulator == null) return;
            try
            {
                GetReferencePoints(out BasePoint3D rect, out BaseDirection directionX, out BaseDirection directionY, out BaseDirection directionZ, out double length, out BasePoint3D basePoint);
                _boxManipulator.Reset(rect, directionX, directionY, directionZ, length, _depth, _height);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as EditorException with code 1003, keeping the original
                // message.
                throw new EditorException(ex.Message, 1003, StringResources.GetText34(), StringResources.GetText33());
            }
            _boxManipulator.Visible = _isActive && _visibility;
            // Decorations are redrawn on every box update, so they follow previews as well.
            UpdateDecorations();
        }

        /// <summary> 
        /// Рисует вспомогательные линии оси и длины 
        /// </summary> 
        private void UpdateDecorations()
        {
            if (_decorationManager == null)
            {
                // The manager is fetched once per editor and then kept until Dispose.
                _decorationManager = DecorationManager.GetManager(_doc);
            }

            string key = _id.ToString();
            // The previous lines of this editor are removed under its key before new ones are
            // added.
            _decorationManager.RemoveDecoration(key);

            GetReferencePoints(out BasePoint3D rect, out BaseDirection directionX, out BaseDirection directionY, out BaseDirection directionZ, out double length, out BasePoint3D basePoint);

            List<Decoration> decorations = new List<Decoration>();
            // The axis line runs from 0.01 before the base to 0.01 past the end, with arrows on
            // both ends; for length 0.5 it spans -0.01 to 0.51 along X.
            if (GetIsAnchored())
            {
                Point3D start = basePoint + directionX * -0.01;
                Point3D end = basePoint + directionX * (length + 0.01);
                foreach (DecorationLine line in DecorationFactory.GetInstance().CreateArrowLines(start, end, 0.02, 5, DecorationFactory.ArrowStyle.Both))
                {
                    decorations.Add(line);
                }
            }

            if (GetIsTracking() && _punktNew != null)
            {
                // The tracking line joins the length point and the axis end, extended past each by
                // a quarter of the gap between them.
                Point3D axisEnd = basePoint + directionX * length;
                Direction offset = axisEnd - _punktNew;
                Point3D start = _punktNew + offset * -0.25;
                Point3D end = axisEnd + offset * 0.25;
                foreach (DecorationLine line in DecorationFactory.GetInstance().CreateArrowLines(start, end, 0.02, 5, DecorationFactory.ArrowStyle.None))
                {
                    decorations.Add(line);
                }
            }

            // All lines go into one container keyed by _id, so the next update can remove them
            // together.
            DecorationContainer container = new DecorationContainer(key);
            foreach (Decoration decoration in decorations)
            {
                container.AddDecoration(decoration);
            }
            _decorationManager.AddDecoration(container);
        }

        /// <summary> 
        /// Перерисовывает манипулятор длины.
        /// </summary> 
        private void SetManipulatorStep()
        {
            if (_lengthManipulator == null) return; // Если объект еще не создан, возвращаемся
            try
            {
                // The handle is laid along the preview frame while one exists, otherwise along the
                // working axis.
                CoordinateFrame csCh = _referenceCoordPoint != null ? _referenceCoordPoint : _movingVector;

                // The handle starts at the interval start, which ReadGeometry sets to 0.
                Point3D localCenter = csCh.GetPointAt(_projectionMovingVector.Start);
                double scale = _projectionMovingVector.End - _projectionMovingVector.Start;
                if (_bufLenPar.HasValue)
                {
                    scale = _bufLenPar.Value;
                }

                // The manipulator works in document units: a length of 0.5 is passed as 0.5 /
                // 0.001 = 500.
                _lengthManipulator.Initalize(new Axis(localCenter, csCh.c().NormalizedVector()),
                    csCh.c().NormalizedVector(), 0d, scale / _stepScale);

                // The stored value stays in model units, as LengthChanged does.
                SetLengthValue(scale);

                LengthChanged?.Invoke(this, scale);
            }
            catch (Exception ex)
            {
                // Failures are rethrown as EditorException with code 1080, keeping the original
                // message.
                throw new EditorException(ex.Message, 1080, StringResources.GetText35(), StringResources.GetText33());
            }
            // The length handle is shown only for an active, independent editor whose length
            // handle is enabled.
            _lengthManipulator.Visible = _isActive && _isAvailable && _referenceObject == null;
        }

        /// <summary> 
        /// Обновляет манипулятор положения.
        /// </summary> 
        private void UpdateTransformManipulator()
        {
            if (_rotateManipulator == null)
            {
                return;
            }
            // Object and parent are both the feature's LCS, and are set again on every refresh.
            _rotateManipulator.SetObject(_direction.R());
            _rotateManipulator.SetParentObject(_direction.R());
            _rotateManipulator.Visible = GetIsActive() && _isPreviewManipulator && _referenceObject == null;
        }

        /// <summary> 
        /// Считывает ориентацию с манипулятора положения 
        /// </summary> 
        /// <param name="isPreview">Если true, то положение сохраняется как изменённое </param> 
        private void CaptureOrientation(bool isPreview)
        {
            // The preview length is cleared before reading, so UpdateMeasuredLength can recompute
            // it for the new orientation.
            _bufLenPar = null;

            if (_rotateManipulator == null) return;

            // The manipulator starts from the working origin and axes and writes its current
            // orientation back into them.
            Point3D orig = new Point3D(_movingVector.GetOrigin());
            Direction dirOrtX = new Direction(_directionOrtX);
            Direction dirOrtY = new Direction(_directionOrtY);
            Direction dirOrtZ = new Direction(_directionOrtZ);

            _rotateManipulator.GetOrientation(true, ref orig, ref dirOrtX, ref dirOrtY, ref dirOrtZ);

            // The origin is shifted by the section offset across the section: an offset of (10,
            // 20) at scale 0.001 moves it -0.01 along Y and -0.02 along Z.
            Point3D position = orig +
                               (dirOrtY * -_profileOffset.X) * _stepScale +
                               (dirOrtZ * -_profileOffset.Y) * _stepScale;

            // In preview mode only the preview fields change. In commit mode the preview is
            // cleared and the working axes and frame are replaced.
            if (isPreview)
            {
                _xSC = dirOrtX;
                _ySC = dirOrtY;
                _zSC = dirOrtZ;
                _referenceCoordPoint = new CoordinateFrame(position, dirOrtX);
                return;
            }

            _referenceCoordPoint = null;
            _xSC = null;
            _ySC = null;
            _zSC = null;
            _directionOrtX = dirOrtX;
            _directionOrtY = dirOrtY;
            _directionOrtZ = dirOrtZ;
            _movingVector = new CoordinateFrame(position, dirOrtX);
        }

        /// <summary> 
        /// Пересчитывает длину по точке, задающей длину 
        /// </summary> 
        private void UpdateMeasuredLength(bool isPreview)
        {
            // Without a length point the length is left unchanged.
            if (_punktNew == null) return;

            if (isPreview)
            {
                // The distance is signed: it is negated when the projection lies behind the
                // origin, then raised to the minimum. A point 0.4 behind gives -0.4, which becomes
                // 0.001.
                CoordinateFrame frame = _referenceCoordPoint != null ? _referenceCoordPoint : _movingVector;
                Point3D projection = frame.ProjectPoint(_punktNew);
                BasePoint3D start = frame.GetOrigin();
                double distance = projection.Distance(start);
                if ((projection - start).NormalizedVector() * frame.c() < 0d)
                {
                    distance *= -1d;
                }
                if (distance < _minLength * _stepScale)
                {
                    distance = _minLength * _stepScale;
                }
                _bufLenPar = distance;
                return;
            }

            // Same measurement on the working axis. In commit mode a clamp also adds a diagnostic
            // message to the document.
            Point3D axisProjection = _movingVector.ProjectPoint(_punktNew);
            BasePoint3D axisStart = _movingVector.GetOrigin();
            double length = axisProjection.Distance(axisStart);
            if ((axisProjection - axisStart).NormalizedVector() * _movingVector.c() < 0d)
            {
                length *= -1d;
            }
            if (length < _minLength * _stepScale)
            {
                length = _minLength * _stepScale;
                _doc.Diagnostics.Add(new DiagnosticsMessage(default(DiagnosticsMessageType), Messages.ar()));
            }
            _bufLenPar = length;
            // The working interval end moves to start + length, so later refreshes without a
            // preview use the measured length.
            _projectionMovingVector = new Interval(_projectionMovingVector.Start, _projectionMovingVector.Start + length);
        }
        #endregion

        /// <summary> 
        /// Привязывает объекты к системе координат объекта caller 
        /// </summary> 
        internal static void PropagateTransforms(PlacementEditor caller, PlacementEditor[] otherTransformationObject)
        {
            // Gives the caller one empty group, then binds every listed editor to the caller's LCS
            // with a ToElement group.
            caller._direction.R().Transformations.DeleteAllBaseTransfGroups();
            caller._direction.R().Transformations.AddBaseTransfGroup();
            caller._doc.ApplyChanges();
            foreach (var oneItem in otherTransformationObject)
            {
                oneItem._direction.R().Transformations.DeleteAllBaseTransfGroups();
                oneItem._direction.R().Transformations.SourceCSType = TransformationLCSType.ToElement;
                oneItem._direction.R().Transformations.AddBaseTransfGroup().SetLCS(caller._direction.R(), true);
            }
            // Changes are applied before LcsChanged is raised and again after it. The caller's
            // transform manipulator must exist, so Activate must have run on the caller.
            caller._doc.ApplyChanges();
            caller.LcsChanged?.Invoke(caller, caller._direction.R());
            caller._doc.ApplyChanges();
            caller._rotateManipulator.SetObject(caller._direction.R());
            caller._rotateManipulator.SetParentObject(caller._direction.R());
        }
    }
}
