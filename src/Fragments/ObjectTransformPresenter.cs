/*
 * Wraps a plane feature so a form or an editor can drive it through one object, and adds an
 * on-screen move manipulator, an angle manipulator and a transformation panel that stay in step
 * through one local coordinate system. Most getters and setters pass straight through to the
 * feature; the null-checked ones return a neutral default when no feature is held. Create or show
 * the panel first, react to panel, drag and angle events, and release everything with
 * DisposeManipulators or Dispose. AngularDimension, ManipulatorSettings, PlanarDimension and
 * CoordinateSystemBuilder are small data carriers, and the builder names the linked parameters
 * bound to a coordinate system.
 */
namespace Fragments
{
    /// <summary>
    /// Класс формы установки параметров конструктивного элемента
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    public class ObjectTransformPresenter : System.IDisposable, App.Ranges.IOperationBody, App.Model.Processing.IModelObjectList
    {
        #region Параметры и структуры
        /// <summary>
        /// The wrapped feature that every call is delegated to; it is set once by a constructor and
        /// never replaced, so the manipulators and the panel always act on this feature's LCS.
        /// </summary>
        private IPlaneFeature feature;
        #endregion

        #region Свойства
        /// <summary>
        /// Живет ли форма создания культура
        /// </summary>
        public bool IsTransformActive()
        {
            return feature.IsTransformActive();
        }

        public void SetEnabled(bool enabled)
        {
            feature.SetEnabled(enabled);
        }

        /// <summary>
        /// Returns a copy of the feature's selected item, so a caller that edits the result does
        /// not change the feature's own selection; with no feature it returns null.
        /// </summary>
        public App.Fragments.FragmentBase GetSelectedItem()
        {
            if (feature != null)
            {
                return feature.GetSelectedItem().GetCopy();
            }
            return null;
        }

        /// <summary>
        /// With no feature, this and the two getters below return a new Parameter(0) rather than
        /// null, so callers can read .Value without a null check.
        /// </summary>
        public TFlex.Model.Parameter GetPrimaryParameter()
        {
            if (feature != null)
            {
                return feature.GetPrimaryParameter();
            }
            return new TFlex.Model.Parameter(0);
        }

        public TFlex.Model.Parameter GetSecondaryParameter()
        {
            if (feature != null)
            {
                return feature.GetSecondaryParameter();
            }
            return new TFlex.Model.Parameter(0);
        }

        public TFlex.Model.Parameter GetTertiaryParameter()
        {
            if (feature != null)
            {
                return feature.GetTertiaryParameter();
            }
            return new TFlex.Model.Parameter(0);
        }

        public App.Geometry.Contracts.EdgeKind GetDimensionType()
        {
            return feature.GetDimensionType();
        }

        /// <summary>
        /// Returns the feature's LCS only when it is a PointsLCS; any other LCS type, or no LCS at
        /// all, gives null.
        /// </summary>
        public TFlex.Model.Model3D.PointsLCS GetPointsLcs()
        {
            TFlex.Model.Model3D.LCS temp = feature.GetLcs();
            return (TFlex.Model.Model3D.PointsLCS)((temp is TFlex.Model.Model3D.PointsLCS) ? temp : null);
        }

        public TFlex.Model.Document GetDocument()
        {
            return feature.GetDocument();
        }

        public bool IsModified()
        {
            return modified;
        }

        private void SetModified(bool value)
        {
            modified = value;
        }

        public TFlex.Model.ModelObject Source()
        {
            return feature.GetModelObject();
        }

        /// <summary>
        /// Returns the fixed value Custom whatever the feature holds.
        /// </summary>
        public App.Geometry.Contracts.ProfileType Category()
        {
            return App.Geometry.Contracts.ProfileType.Custom;
        }

        /// <summary>
        /// The feature is cast to IOperationBody here and in the other geometry members below, so
        /// these calls go to the feature's IOperationBody implementation.
        /// </summary>
        public TFlex.Model.Model3D.Geometry.BasePoint3D Origin()
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).Origin();
            }
            return null;
        }

        public void Origin(TFlex.Model.Model3D.Geometry.BasePoint3D point)
        {
            if (feature != null)
            {
                ((App.Ranges.IOperationBody)feature).Origin(point);
            }
        }

        /// <summary>
        /// Returns an empty array instead of null when there is no feature, so callers can
        /// enumerate the result directly.
        /// </summary>
        public C.Axis2[] Vertices()
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).Vertices();
            }
            return new C.Axis2[0];
        }

        public C.Axis2 Primary()
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).Primary();
            }
            return null;
        }

        public TFlex.Model.Model3D.Geometry.BaseInterval Range()
        {
            if (feature != null)
            {
                return feature.Range();
            }
            return null;
        }

        /// <summary>
        /// Returns the fixed value Boolean regardless of the feature.
        /// </summary>
        public App.Geometry.Contracts.ParameterKind Type()
        {
            return App.Geometry.Contracts.ParameterKind.Boolean;
        }

        /// <summary>
        /// Adds the handler without a lock: it combines the handler into a snapshot of the delegate
        /// and swaps it in only if the field still holds that snapshot. If another thread changed
        /// the field in between, CompareExchange returns the newer value and the loop retries with
        /// it, so no concurrent add or remove is lost. Combining a null handler leaves the list
        /// unchanged.
        /// </summary>
        public void AddParameterChangedHandler(System.EventHandler<TFlex.Model.Parameter> handler)
        {
            System.EventHandler<TFlex.Model.Parameter> current = parameterChanged;
            System.EventHandler<TFlex.Model.Parameter> previous;
            do
            {
                previous = current;
                System.EventHandler<TFlex.Model.Parameter> combined = (System.EventHandler<TFlex.Model.Parameter>)System.Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange<System.EventHandler<TFlex.Model.Parameter>>(ref parameterChanged, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Same compare-and-swap loop as the add method, using Delegate.Remove. Removing a handler
        /// that was never added returns the snapshot unchanged, so the swap succeeds at once and
        /// nothing happens.
        /// </summary>
        public void RemoveParameterChangedHandler(System.EventHandler<TFlex.Model.Parameter> handler)
        {
            System.EventHandler<TFlex.Model.Parameter> current = parameterChanged;
            System.EventHandler<TFlex.Model.Parameter> previous;
            do
            {
                previous = current;
                System.EventHandler<TFlex.Model.Parameter> combined = (System.EventHandler<TFlex.Model.Parameter>)System.Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange<System.EventHandler<TFlex.Model.Parameter>>(ref parameterChanged, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// The transformation panel currently bound to the LCS; it is set by CreateTransformPanel
        /// or ShowTransformPanel and cleared by DisposeManipulators.
        /// </summary>
        private TFlex.Command.Object3dTransformationForm transformForm;

        /// <summary>
        /// Non-null exactly while the move manipulator is live; Create/ShowTransformPanel check it
        /// so that a second call does not build another manipulator.
        /// </summary>
        private TFlex.Model.Model3D.Visual.Manipulators.ObjectTransformManipulator transformManipulator;

        /// <summary>
        /// Last direction passed to SetDirection; it is compared with each new value so a repeated
        /// call with the same direction does nothing.
        /// </summary>
        private TFlex.Model.Model3D.Geometry.BaseDirection direction;

        /// <summary>
        /// Created only when the feature's dimension type is Mixed; every angle refresh method
        /// returns early while this is null.
        /// </summary>
        private TFlex.Model.Model3D.Visual.Manipulators.AngularSizeManipulator angleManipulator;

        /// <summary>
        /// Set to true when a panel and manipulator are attached, and back to false on construction
        /// and in DisposeManipulators.
        /// </summary>
        private bool modified;

        /// <summary>
        /// Handlers added through AddParameterChangedHandler; it is raised only from
        /// OnAngleCommitted.
        /// </summary>
        private System.EventHandler<TFlex.Model.Parameter> parameterChanged;
        #endregion

        /// <summary>
        /// Загружаем класс созданного конструктива
        /// </summary>
        public ObjectTransformPresenter(TFlex.Model.Document document)
        {
            // Creates a new feature for the document through the current document view, with no
            // LCS bound yet and the presenter not modified.
            feature = App.Geometry.Contracts.OperationRegistry.CurrentDocumentView.CreateFeature(document);
            SetModified(false);
        }

        /// <summary>
        /// Конструктор формы обработки пользователем готового конструктива
        /// </summary>
        public ObjectTransformPresenter(TFlex.Model.Document document, TFlex.Model.Model3D.PointsLCS lcs)
        {
            // Builds a feature, binds it to an existing points LCS, regenerates it with
            // UpdateFeature(true), applies the document changes and then puts its model object
            // into the localized group. If the model object is not an Object3D, the cast gives
            // null and that null is what goes to GroupPlacer.
            feature = App.Geometry.Contracts.OperationRegistry.CurrentDocumentView.CreateFeature(document);
            feature.SetPointsLcs(lcs);
            SetModified(false);
            feature.UpdateFeature(true);
            document.ApplyChanges(true);
            string groupName = global::Localization.ResourceStrings2.ResourceText103();
            TFlex.Model.ModelObject element = feature.GetModelObject();
            App.Controls.GroupPlacer.AddObjectToGroup(document, groupName, (TFlex.Model.Model3D.Object3D)((element is TFlex.Model.Model3D.Object3D) ? element : null));
        }

        /// <summary>
        /// Runs the same grouping as the LCS constructor; use it after the document-only
        /// constructor once the feature has a model object.
        /// </summary>
        public void AddToGroup(TFlex.Model.Document document)
        {
            string groupName = global::Localization.ResourceStrings2.ResourceText103();
            TFlex.Model.ModelObject element = feature.GetModelObject();
            App.Controls.GroupPlacer.AddObjectToGroup(document, groupName, (TFlex.Model.Model3D.Object3D)((element is TFlex.Model.Model3D.Object3D) ? element : null));
        }

        /// <summary>
        /// Загружаем класс без создания (для редакторов)
        /// </summary>
        public ObjectTransformPresenter(IPlaneFeature planeFeature)
        {
            // Wraps a feature that already exists without creating or regenerating anything; the
            // caller keeps the feature's current state.
            feature = planeFeature;
            SetModified(false);
        }

        /// <summary>
        /// Установка зеркальности
        /// </summary>
        public virtual void UpdateFeature(bool mirrored)
        {
            if (feature != null)
            {
                feature.UpdateFeature(mirrored);
            }
        }

        public virtual void SetSelectedItem(App.Fragments.FragmentBase item)
        {
            feature.SetSelectedItem(item);
        }

        /// <summary>
        /// Nothing happens unless the new direction differs from the cached one. When the LCS is a
        /// PointsLCS and the direction is a ModelDirection, a Z-axis set-direction step is added to
        /// the LCS's last transformation group and the manipulator and panel are refreshed.
        /// Otherwise the feature handles the direction itself. Both paths cache the new direction.
        /// </summary>
        public virtual void SetDirection(TFlex.Model.Model3D.Geometry.BaseDirection newDirection)
        {
            if (direction != newDirection)
            {
                if (feature.GetLcs() != null && feature.GetLcs() is TFlex.Model.Model3D.PointsLCS && newDirection is TFlex.Model.Model3D.Geometry.ModelDirection)
                {
                    TFlex.Model.Model3D.LCS temp = feature.GetLcs();
                    TFlex.Model.Model3D.PointsLCS PLCS = (TFlex.Model.Model3D.PointsLCS)((temp is TFlex.Model.Model3D.PointsLCS) ? temp : null);
                    ((TFlex.Model.Model3D.TransformationGroupBase)((TFlex.Model.Model3D.Object3D)PLCS).Transformations.GetBaseTransfGroupAt(((TFlex.Model.Model3D.Object3D)PLCS).Transformations.GetBaseTransfCount() - 1)).AddSetAxisDirectionTransf(TFlex.Model.Model3D.TransformationCoordinate.Z, (TFlex.Model.Model3D.Geometry.ModelDirection)(newDirection is TFlex.Model.Model3D.Geometry.ModelDirection ? newDirection : null));
                    UpdateTransformManipulator();
                    UpdateTransformForm();
                    direction = newDirection;
                }
                else
                {
                    feature.SetDirection(newDirection);
                    direction = newDirection;
                }
            }
        }

        /// <summary>
        /// Установка координатной системы в объект
        /// </summary>
        public void SetPointsLcs(TFlex.Model.Model3D.PointsLCS lcs)
        {
            feature.SetPointsLcs(lcs);
        }

        /// <summary>
        /// Рестарт формы 
        /// </summary>
        public virtual void Close()
        {
            feature.Restart();
        }

        /// <summary>
        /// Установка параметра привязки точки объекта
        /// </summary>
        public void ApplyParameter(TFlex.Model.Parameter parameter)
        {
            feature.ApplyParameter(parameter);
        }

        /// <summary>
        /// Установка модели по которой будет создан конструктив
        /// </summary>
        public void SetModelObject(TFlex.Model.ModelObject modelObject)
        {
            feature.SetModelObject(modelObject);
        }

        /// <summary>
        /// Установка угла (вывод выноски размера)
        /// </summary>
        public void SetParameter(TFlex.Model.Parameter parameter)
        {
            // The value goes to the feature's angle, the same value that OnAngleCommitted writes
            // when the on-screen angle is dragged.
            feature.SetAngle(parameter);
        }

        public void SetStartPoint(TFlex.Model.Model3D.Geometry.ModelPoint3D point)
        {
            feature.SetStartPoint(point);
        }

        public void SetEndPoint(TFlex.Model.Model3D.Geometry.ModelPoint3D point)
        {
            feature.SetEndPoint(point);
        }

        public void SetCenterPoint(TFlex.Model.Model3D.Geometry.ModelPoint3D point)
        {
            feature.SetCenterPoint(point);
        }

        /// <summary>
        /// Установка вариант инвертирования конструктива
        /// </summary>
        public void SetDimensionType(App.Geometry.Contracts.EdgeKind kind)
        {
            feature.SetDimensionType(kind);
        }

        /// <summary>
        /// Установка вариант видимости конструктива
        /// </summary>
        public void SetAxisOrientation(App.Geometry.Contracts.SurfaceRole role)
        {
            feature.SetAxisOrientation(role);
        }

        public App.Geometry.Contracts.SurfaceRole GetAxisOrientation()
        {
            return feature.GetAxisOrientation();
        }

        /// <summary>
        /// Булево создания сплайнового конструктива
        /// </summary>
        public void SetFlipped(bool flipped)
        {
            if (flipped)
            {
                feature.SetSplineFlag(new TFlex.Model.Parameter(1));
            }
            else
            {
                feature.SetSplineFlag(new TFlex.Model.Parameter(0));
            }
            UpdateAngleManipulator();
        }

        /// <summary>
        /// Установка типоразмера сплайнового конструктива
        /// </summary>
        public void SetRawParameter(TFlex.Model.Parameter parameter)
        {
            feature.SetSplineSize(parameter);
        }

        /// <summary>
        /// Adds a 90-degree rotation about X to the last transformation group of the points LCS;
        /// each call stacks one more step, so four calls turn a full 360. The panel and move
        /// manipulator are refreshed before ApplyChanges, and the angle manipulator after it,
        /// because it reads plane and radius from the feature. Without a PointsLCS the call does
        /// nothing.
        /// </summary>
        public void RotateX()
        {
            if (feature.GetLcs() != null && feature.GetLcs() is TFlex.Model.Model3D.PointsLCS)
            {
                TFlex.Model.Model3D.LCS temp = feature.GetLcs();
                TFlex.Model.Model3D.PointsLCS PLCS = (TFlex.Model.Model3D.PointsLCS)((temp is TFlex.Model.Model3D.PointsLCS) ? temp : null);
                ((TFlex.Model.Model3D.TransformationGroupBase)((TFlex.Model.Model3D.Object3D)PLCS).Transformations.GetBaseTransfGroupAt(((TFlex.Model.Model3D.Object3D)PLCS).Transformations.GetBaseTransfCount() - 1)).AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.X, new TFlex.Model.Parameter(90));
                UpdateTransformForm();
                UpdateTransformManipulator();
                feature.GetDocument().ApplyChanges();
                UpdateAngleManipulator();
            }
        }

        /// <summary>
        /// Same as RotateX but adds a 90-degree step about Y to the last transformation group.
        /// </summary>
        public void RotateY()
        {
            if (feature.GetLcs() != null && feature.GetLcs() is TFlex.Model.Model3D.PointsLCS)
            {
                TFlex.Model.Model3D.LCS temp = feature.GetLcs();
                TFlex.Model.Model3D.PointsLCS PLCS = (TFlex.Model.Model3D.PointsLCS)((temp is TFlex.Model.Model3D.PointsLCS) ? temp : null);
                ((TFlex.Model.Model3D.TransformationGroupBase)((TFlex.Model.Model3D.Object3D)PLCS).Transformations.GetBaseTransfGroupAt(((TFlex.Model.Model3D.Object3D)PLCS).Transformations.GetBaseTransfCount() - 1)).AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.Y, new TFlex.Model.Parameter(90));
                UpdateTransformForm();
                UpdateTransformManipulator();
                feature.GetDocument().ApplyChanges();
                UpdateAngleManipulator();
            }
        }

        /// <summary>
        /// Same as RotateX but adds a 90-degree step about Z to the last transformation group.
        /// </summary>
        public void RotateZ()
        {
            if (feature.GetLcs() != null && feature.GetLcs() is TFlex.Model.Model3D.PointsLCS)
            {
                TFlex.Model.Model3D.LCS temp = feature.GetLcs();
                TFlex.Model.Model3D.PointsLCS PLCS = (TFlex.Model.Model3D.PointsLCS)((temp is TFlex.Model.Model3D.PointsLCS) ? temp : null);
                ((TFlex.Model.Model3D.TransformationGroupBase)((TFlex.Model.Model3D.Object3D)PLCS).Transformations.GetBaseTransfGroupAt(((TFlex.Model.Model3D.Object3D)PLCS).Transformations.GetBaseTransfCount() - 1)).AddRotateTransf(TFlex.Model.Model3D.TransformationCoordinate.Z, new TFlex.Model.Parameter(90));
                UpdateTransformForm();
                UpdateTransformManipulator();
                feature.GetDocument().ApplyChanges();
                UpdateAngleManipulator();
            }
        }

        /// <summary>
        /// Builds the move manipulator and a new panel for the feature's LCS, wires both events and
        /// marks the presenter modified. It returns that panel, or null when a manipulator already
        /// exists or the feature has no LCS. The angle manipulator is checked on its own and is
        /// built whenever none exists and the dimension type is Mixed, even if no panel was built.
        /// </summary>
        public TFlex.Command.Object3dTransformationForm CreateTransformPanel()
        {
            TFlex.Command.Object3dTransformationForm dlForm = null;
            if (transformManipulator == null && feature.GetLcs() != null)
            {
                transformManipulator = new TFlex.Model.Model3D.Visual.Manipulators.ObjectTransformManipulator();
                transformManipulator.SetObject((TFlex.Model.Model3D.Object3D)feature.GetLcs());
                transformManipulator.SetParentObject((TFlex.Model.Model3D.Object3D)feature.GetLcs());
                transformManipulator.Visible = true;
                dlForm = new TFlex.Command.Object3dTransformationForm((TFlex.Model.Model3D.Object3D)feature.GetLcs());
                // Panel edits go to OnTransformFormChanged and manipulator drags go to
                // OnModificationCommitted; each of these handlers refreshes the other view, which
                // keeps panel and manipulator in step.
                dlForm.Changed += OnTransformFormChanged;
                SetModified(true);
                transformForm = dlForm;
                transformManipulator.ModificationCommited += OnModificationCommitted;
            }
            
                // The angle manipulator shows angles in degrees and uses the dynamic editor;
                // UpdateAngleManipulator then places it, or hides it if the feature gives no angle
                // plane or a zero radius.
                if (angleManipulator == null && feature.GetDimensionType() == App.Geometry.Contracts.EdgeKind.Mixed)
                {
                    angleManipulator = new TFlex.Model.Model3D.Visual.Manipulators.AngularSizeManipulator();
                    angleManipulator.UseDynamicEditor = true;
                    angleManipulator.ViewUnit = TFlex.Model.Model3D.Visual.Manipulators.ViewUnits.Degree;
                    angleManipulator.AngleCommited += OnAngleCommitted;
                    UpdateAngleManipulator();
                }

            return dlForm;
        }

        /// <summary>
        /// Like CreateTransformPanel, but binds a panel the caller supplies and calls Update on it
        /// so it shows the LCS's current state before the manipulator becomes visible. The panel is
        /// taken only when a new manipulator is built; otherwise it is ignored.
        /// </summary>
        public void ShowTransformPanel(TFlex.Command.Object3dTransformationForm form)
        {
            if (transformManipulator == null && feature.GetLcs() != null)
            {
                transformManipulator = new TFlex.Model.Model3D.Visual.Manipulators.ObjectTransformManipulator();
                transformManipulator.SetObject((TFlex.Model.Model3D.Object3D)feature.GetLcs());
                transformManipulator.SetParentObject((TFlex.Model.Model3D.Object3D)feature.GetLcs());
                form.Update();
                transformManipulator.Visible = true;
                form.Changed += OnTransformFormChanged;
                SetModified(true);
                transformForm = form;
                transformManipulator.ModificationCommited += OnModificationCommitted;
            }
            
                if (angleManipulator == null && feature.GetDimensionType() == App.Geometry.Contracts.EdgeKind.Mixed)
                {
                    angleManipulator = new TFlex.Model.Model3D.Visual.Manipulators.AngularSizeManipulator();
                    angleManipulator.UseDynamicEditor = true;
                    angleManipulator.ViewUnit = TFlex.Model.Model3D.Visual.Manipulators.ViewUnits.Degree;
                    angleManipulator.AngleCommited += OnAngleCommitted;
                    UpdateAngleManipulator();
                }
        }

        /// <summary>
        /// Writes the committed angle into the feature, applies the document changes, then passes
        /// the same Parameter to each handler added with AddParameterChangedHandler, with the
        /// manipulator as sender.
        /// </summary>
        void OnAngleCommitted(object sender, TFlex.Model.Model3D.Visual.Manipulators.AngularSizeManipulator.AngleCommitedEventArgs args)
        {
            feature.SetAngle(args.Parameter);
            feature.GetDocument().ApplyChanges();

            if (parameterChanged != null)
                parameterChanged(sender, args.Parameter);
        }

        /// <summary>
        /// Обновление манипулятора значения угла
        /// </summary>
        public void RefreshAll()
        {
            UpdateAngleManipulator();
            UpdateTransformManipulator();
        }

        /// <summary>
        /// Places the angle manipulator on the feature's angle plane with the plane's X axis as
        /// zero direction and the tertiary parameter as current angle. The rotation axis runs
        /// against the plane normal unless GetAngleSide().Value is exactly 1.0; for example side 0
        /// gives −normal and side 1 gives +normal. A null plane or a radius of exactly 0.0 hides
        /// the manipulator.
        /// </summary>
        private void UpdateAngleManipulator()
        {
            if (angleManipulator == null)
            {
                return;
            }
            TFlex.Model.Model3D.Geometry.Plane plane = feature.GetAnglePlane();
            double radius = feature.GetAngleRadius();
            if (plane != (TFlex.Model.Model3D.Geometry.Plane)null && radius != 0.0)
            {
                TFlex.Model.Model3D.Geometry.Point3D PointPl = new TFlex.Model.Model3D.Geometry.Point3D(plane.Origin);
                angleManipulator.Visible = true;
                TFlex.Model.Model3D.Geometry.Axis axis = new TFlex.Model.Model3D.Geometry.Axis(PointPl, new TFlex.Model.Model3D.Geometry.Direction(plane.Normal) * -1.0);
                if (feature.GetAngleSide().Value == 1.0)
                {
                    axis = new TFlex.Model.Model3D.Geometry.Axis(PointPl, new TFlex.Model.Model3D.Geometry.Direction(plane.Normal));
                }
                angleManipulator.SetAxis(axis, new TFlex.Model.Model3D.Geometry.Direction(plane.XAxis));
                angleManipulator.Radius = radius;
                angleManipulator.ResetAngle(feature.GetTertiaryParameter().Value);
                angleManipulator.ViewUnit = TFlex.Model.Model3D.Visual.Manipulators.ViewUnits.Degree;
            }
            else
            {
                angleManipulator.Visible = false;
            }
        }

        /// <summary>
        /// Applies the panel's values to the LCS first, so the manipulator rebind, the angle
        /// refresh and ApplyChanges that follow all see the moved LCS.
        /// </summary>
        private void OnTransformFormChanged(object sender, TFlex.Command.Object3dTransformationForm.ChangedEventArgs args)
        {
            transformForm.ApplyTransformation((TFlex.Model.Model3D.Object3D)feature.GetLcs());
            {
                UpdateTransformManipulator();
                UpdateAngleManipulator();
                feature.GetDocument().ApplyChanges();
            }
        }

        /// <summary>
        /// After a drag, the document is regenerated before the angle manipulator and the panel are
        /// refreshed, so both read the committed position.
        /// </summary>
        private void OnModificationCommitted(object sender, TFlex.Model.Model3D.Visual.Manipulators.ModificationCommitedEventArgs args)
        {
            feature.GetDocument().ApplyChanges();
            UpdateAngleManipulator();
            UpdateTransformForm();
        }

        private void UpdateTransformForm()
        {
            if (transformForm != null)
            {
                transformForm.Update();
            }
        }

        /// <summary>
        /// Rebinds object and parent to whatever LCS the feature holds now, so the manipulator
        /// follows the feature after rotations or direction changes.
        /// </summary>
        private void UpdateTransformManipulator()
        {
            if (transformManipulator != null)
            {
                transformManipulator.SetObject((TFlex.Model.Model3D.Object3D)feature.GetLcs());
                transformManipulator.SetParentObject((TFlex.Model.Model3D.Object3D)feature.GetLcs());
            }
        }

        /// <summary>
        /// Unsubscribes the panel's Changed event, hides and disposes both manipulators and nulls
        /// their fields so a later Create/ShowTransformPanel builds them again. The panel reference
        /// is cleared together with the move manipulator, and the modified flag is reset. The
        /// feature itself is left untouched.
        /// </summary>
        public void DisposeManipulators()
        {
            if (transformForm != null)
            {
                transformForm.Changed -= OnTransformFormChanged;
            }
            if (transformManipulator != null)
            {
                transformManipulator.Visible = false;
                transformManipulator.Dispose();
                transformManipulator = null;
                transformForm = null;
            }
            if (angleManipulator != null)
            {
                angleManipulator.Visible = false;
                angleManipulator.Dispose();
                angleManipulator = null;
            }
            SetModified(false);
        }

        /// <summary>
        /// Releases only the manipulators and panel binding; the wrapped feature is not disposed.
        /// </summary>
        public void Dispose()
        {
            DisposeManipulators();
        }

        public object GetSessionObject()
        {
            if (feature != null)
            {
                return feature.GetSessionObject();
            }
            return null;
        }

        public TFlex.Model.Parameter GetParameterValue()
        {
            if (feature != null)
            {
                return feature.GetParameterValue();
            }
            return null;
        }

        public TFlex.Model.Model3D.Geometry.ModelPoint3D GetStartPoint()
        {
            if (feature != null)
            {
                return feature.GetStartPoint();
            }
            return null;
        }

        public TFlex.Model.Model3D.Geometry.ModelPoint3D GetEndPoint()
        {
            if (feature != null)
            {
                return feature.GetEndPoint();
            }
            return null;
        }

        public TFlex.Model.Model3D.Geometry.ModelPoint3D GetCenterPoint()
        {
            if (feature != null)
            {
                return feature.GetCenterPoint();
            }
            return null;
        }

        public TFlex.Model.Parameter GetSizeParameter()
        {
            if (feature != null)
            {
                return feature.GetSizeParameter();
            }
            return null;
        }

        public TFlex.Model.Model3D.Geometry.ModelDirection GetDirection()
        {
            if (feature != null)
            {
                return feature.GetDirection();
            }
            return null;
        }

        public void SetSurface(TFlex.Model.Model3D.Geometry.ModelSurface surface)
        {
            if (feature != null)
            {
                feature.SetSurface(surface);
            }
        }

        public void AttachSurface(TFlex.Model.Model3D.Geometry.ModelSurface surface)
        {
            if (feature != null)
            {
                feature.AttachSurface(surface);
            }
        }

        /// <summary>
        /// With no feature this returns Chamfered instead of null, as ApplyPlaneHit does below.
        /// </summary>
        public App.Geometry.Contracts.NotchKind ApplyToPlane(TFlex.Model.Model3D.Geometry.BasePlane plane, double offset = 0.0)
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).ApplyToPlane(plane, offset);
            }
            return App.Geometry.Contracts.NotchKind.Chamfered;
        }

        public App.Geometry.Contracts.INotchSurface ExtractFaceGeometry(TFlex.Model.Model3D.Geometry.BaseFace face, bool outer = true, double offset = 0.0)
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).ExtractFaceGeometry(face, outer, offset);
            }
            return null;
        }

        public App.Ranges.PlanarDimension FindClosestPlane(System.Collections.Generic.IReadOnlyCollection<TFlex.Model.Model3D.Geometry.BasePlane> planes, double offset, App.Geometry.Contracts.JointStyle style)
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).FindClosestPlane(planes, offset, style);
            }
            return null;
        }

        public void SetPoint3D(TFlex.Model.Model3D.Geometry.BasePoint3D point)
        {
            if (feature != null)
            {
                feature.SetPoint3D(point);
            }
        }

        public App.Ranges.PlanarDimension FindClosestToPlane(TFlex.Model.Model3D.Geometry.BasePlane plane, App.Geometry.Contracts.JointStyle style, double offset, TFlex.Model.Model3D.Geometry.BasePoint3D point = null)
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).FindClosestToPlane(plane, style, offset, point);
            }
            return null;
        }

        public App.Geometry.Contracts.NotchKind ApplyPlaneHit(App.Ranges.PlanarDimension dimension, double offset = 0.0)
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).ApplyPlaneHit(dimension, offset);
            }
            return App.Geometry.Contracts.NotchKind.Chamfered;
        }

        public App.Ranges.PlanarDimension FindClosestToFace(TFlex.Model.Model3D.Geometry.BaseFace face, App.Geometry.Contracts.JointStyle style)
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).FindClosestToFace(face, style);
            }
            return null;
        }

        public void ClearSelection()
        {
            if (feature != null)
            {
                feature.ClearSelection();
            }
        }

        /// <summary>
        /// Returns a new empty list when there is no feature, so callers may add to it or enumerate
        /// it.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<C.Axis2, C.Axis2>> GetPairs()
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).GetPairs();
            }
            return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<C.Axis2, C.Axis2>>();
        }

        public C.Axis2 GetReferencePoint()
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).GetReferencePoint();
            }
            return null;
        }

        public C.CurvePointCollection ProjectSample(C.Axis2 sample)
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).ProjectSample(sample);
            }
            return null;
        }

        /// <summary>
        /// Unlike Vertices and GetPairs, this returns null rather than an empty sequence when there
        /// is no feature.
        /// </summary>
        public System.Collections.Generic.IEnumerable<C.Axis2> EnumeratePoints()
        {
            if (feature != null)
            {
                return ((App.Ranges.IOperationBody)feature).EnumeratePoints();
            }
            return null;
        }

        /// <summary>
        /// An empty array with no feature, so callers can loop without a null check.
        /// </summary>
        public TFlex.Model.ModelObject[] GetObjects()
        {
            if (feature != null)
            {
                return feature.GetObjects();
            }
            return new TFlex.Model.ModelObject[0];
        }

        /// <summary>
        /// Localized caption and hint, read once when the type is first used and shared by all
        /// instances.
        /// </summary>
        public static readonly string CaptionText = Localization2.ResourceStrings.LookupString4207();

        public static readonly string HintText = Localization2.ResourceStrings.LookupString4208();
    }

    /// <summary>
    /// Служебный класс для удобообработки плоскости формирующей внутренний угол
    /// </summary>
    public class AngularDimension : App.Ranges.PlanarDimension
    {
        /// <summary>
        /// The definition and style are passed to the base in the other order, because
        /// PlanarDimension takes style first. The angle is taken from the axis parameter at the
        /// point and raised in steps of 2π until it is not negative. For example −1.0 becomes
        /// 5.283, and −7.0 goes to −0.717 and then to 5.566.
        /// </summary>
        public AngularDimension(App.Geometry.Contracts.INotchDefinition definition, App.Geometry.Contracts.JointStyle style, C.Axis2 axis, C.CurvePoint point, TFlex.Model.Model3D.Geometry.BasePlane plane) : base(style, definition, axis, point, plane)
        {
            SetAngle(axis.ParameterAt(point.Point));
            while (GetAngle() < 0.0)
            {
                SetAngle(GetAngle() + 6.2831853071795862);
            }
        }
        private void AlignNormal()
        {
            TFlex.Model.Model3D.Geometry.BaseDirection normal = GetPlane().Normal;
            if (GetAxis().Direction * normal < 0.0)
            {
                normal = normal * -1.0;
            }
        }
        public override TFlex.Model.Model3D.Visual.Decoration[] GetDecorations()
        {
            AlignNormal();
            return base.GetDecorations();
        }
    }

    /// <summary>
    /// Holds processing options with these defaults: offset 0, gap 1000, angle 90, gaps allowed,
    /// Secondary LCS orientation and Mixed dimension type.
    /// </summary>
    public class ManipulatorSettings : App.Geometry.Contracts.ProcessingOptions
    {
        #region Параметры и структуры
        /// <summary>
        /// Read by Engine() and written by Scale(double).
        /// </summary>
        private double offset;

        /// <summary>
        /// Read by the parameterless Scale() and written by SetReversed.
        /// </summary>
        private bool noGaps;

        /// <summary>
        /// Read by CreateDefault() and written by SetTolerance.
        /// </summary>
        private double gap;

        /// <summary>
        /// Plain stored number; nothing here converts it between degrees and radians.
        /// </summary>
        private double angle;

        private App.Geometry.Contracts.SurfaceRole lcsOrientation;

        private App.Geometry.Contracts.EdgeKind dimensionType;
        #endregion

        #region Свойства
        /// <summary>
        /// Смещение нуля координатной системы
        /// </summary>
        public double Engine()
        {
            return offset;
        }

        public void Scale(double value)
        {
            offset = value;
        }

        /// <summary>
        /// Не добавлять пропуски?
        /// </summary>
        public bool Scale()
        {
            return noGaps;
        }

        public void SetReversed(bool value)
        {
            noGaps = value;
        }

        /// <summary>
        /// Зазор
        /// </summary>
        public double CreateDefault()
        {
            return gap;
        }

        public void SetTolerance(double value)
        {
            gap = value;
        }

        /// <summary>
        /// Угол разворота
        /// </summary>
        public double GetAngle()
        {
            return angle;
        }

        public void SetAngle(double value)
        {
            angle = value;
        }

        /// <summary>
        /// Видимость профиля
        /// </summary>
        public App.Geometry.Contracts.SurfaceRole GetLcsOrientation()
        {
            return lcsOrientation;
        }

        public void SetLcsOrientation(App.Geometry.Contracts.SurfaceRole value)
        {
            lcsOrientation = value;
        }

        /// <summary>
        /// Инвертирование профиля
        /// </summary>
        public App.Geometry.Contracts.EdgeKind GetDimensionType()
        {
            return dimensionType;
        }

        public void SetDimensionType(App.Geometry.Contracts.EdgeKind value)
        {
            dimensionType = value;
        }
        #endregion

        /// <summary>
        /// Defaults are set through the setters, so a subclass reading the getters right after
        /// construction sees these values.
        /// </summary>
        public ManipulatorSettings()
        {
            Scale(0.0);
            SetTolerance(1000.0);
            SetAngle(90.0);
            SetReversed(false);
            SetLcsOrientation(App.Geometry.Contracts.SurfaceRole.Secondary);
            SetDimensionType(App.Geometry.Contracts.EdgeKind.Mixed);
        }
    }
}

namespace App.Ranges {
    /// <summary>
    /// Adds a joint style and a notch definition to the base dimension built from an axis, a point
    /// and a plane.
    /// </summary>
    public class PlanarDimension : C.DimensionBase
    {
        private App.Geometry.Contracts.JointStyle jointStyle;

        private App.Geometry.Contracts.INotchDefinition notchDefinition;

        public App.Geometry.Contracts.JointStyle GetMode()
        {
            return jointStyle;
        }

        /// <summary>
        /// Private, so the style is fixed for the object's lifetime once the constructor sets it.
        /// </summary>
        private void SetMode(App.Geometry.Contracts.JointStyle value)
        {
            jointStyle = value;
        }

        public App.Geometry.Contracts.INotchDefinition GetSourceKind()
        {
            return notchDefinition;
        }

        /// <summary>
        /// Protected, so subclasses may replace the definition after construction.
        /// </summary>
        protected void SetSourceKind(App.Geometry.Contracts.INotchDefinition value)
        {
            notchDefinition = value;
        }

        public PlanarDimension(App.Geometry.Contracts.JointStyle style, App.Geometry.Contracts.INotchDefinition definition, C.Axis2 axis, C.CurvePoint point, TFlex.Model.Model3D.Geometry.BasePlane plane) : base(axis, point, plane)
        {
            SetMode(style);
            SetSourceKind(definition);
        }

        /// <summary>
        /// Returns an empty array by default; subclasses such as AngularDimension override this to
        /// supply decorations.
        /// </summary>
        public virtual TFlex.Model.Model3D.Visual.Decoration[] GetDecorations()
        {
            return new TFlex.Model.Model3D.Visual.Decoration[0];
        }
    }

    /// <summary>
    /// Builds the linked parameters that tie a coordinate system to an owner object; the index
    /// makes their keys distinct when there are several of them.
    /// </summary>
    public class CoordinateSystemBuilder
    {
        #region Параметры
        private int index;

        private App.Fragments.FragmentBase item;

        private TFlex.Model.Parameter parameter; 
        #endregion

        #region Свойства

        public int GetIndex()
        {
            return index;
        }

        public void SetIndex(int value)
        {
            index = value;
        }

        public virtual App.Fragments.FragmentBase GetItem()
        {
            return item;
        }

        public virtual void SetItem(App.Fragments.FragmentBase value)
        {
            item = value;
        }

        public virtual TFlex.Model.Parameter GetParameter()
        {
            return parameter;
        }

        public virtual void SetParameter(TFlex.Model.Parameter value)
        {
            parameter = value;
        }
        #endregion

        /// <summary>
        /// An index of −1 means no index: BuildLcsObjects then uses the cached localized suffix
        /// instead of prefix plus number.
        /// </summary>
        public CoordinateSystemBuilder(int index = -1)
        {
            SetIndex(index);
        }

        /// <summary>
        /// Генерация реперов обработки
        /// </summary>
        public virtual App.Fragments.LinkedParameter[] BuildLcsObjects(TFlex.Model.ModelObject owner)
        {
            System.Collections.Generic.List<App.Fragments.LinkedParameter> parameters = new System.Collections.Generic.List<App.Fragments.LinkedParameter>();

            string suffix = GetIndex() == -1 ? Localization2.ResourceStrings.CachedText004() : Localization2.ResourceStrings.IndexPrefixText() + GetIndex();

            // Each parameter's key includes the suffix, but its Name is the bare key, so
            // parameters from different indices share names and differ only by key.
            App.Fragments.LinkedParameter mainParameter = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey036 + suffix, owner);
            mainParameter.Name(App.Config.FragmentHelper.LookupKey036);

            parameters.AddRange(BuildNamedObjects(owner, suffix));
            parameters.Add(mainParameter);

            return parameters.ToArray();
        }

        /// <summary>
        /// Обновление параметров реперов (перемещение)
        /// </summary>
        public virtual void ApplyLcsToObjects(TFlex.Model.Model3D.PointsLCS lcs, TFlex.Model.ModelObject owner)
        {
            foreach (App.Fragments.LinkedParameter linkedParameter in BuildLcsObjects(owner))
                linkedParameter.ApplyToLcs(lcs);
        }

        /// <summary>
        /// Служебный метод создания реперов обработки (Общий для подклассов)
        /// </summary>
        protected App.Fragments.LinkedParameter[] BuildNamedObjects(TFlex.Model.ModelObject owner, string suffix)
        {
            System.Collections.Generic.List<App.Fragments.LinkedParameter> result = new System.Collections.Generic.List<App.Fragments.LinkedParameter>();
            App.Fragments.LinkedParameter param006 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey006 + suffix, owner);
            param006.Name(App.Config.FragmentHelper.LookupKey006);
            App.Fragments.LinkedParameter param005 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey005 + suffix, owner);
            param005.Name(App.Config.FragmentHelper.LookupKey005);
            App.Fragments.LinkedParameter param019 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey019 + suffix, owner);
            param019.Name(App.Config.FragmentHelper.LookupKey019);
            App.Fragments.LinkedParameter param017 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey017 + suffix, owner);
            param017.Name(App.Config.FragmentHelper.LookupKey017);
            App.Fragments.LinkedParameter param018 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey018 + suffix, owner);
            param018.Name(App.Config.FragmentHelper.LookupKey018);
            App.Fragments.LinkedParameter param021 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey021 + suffix, owner);
            param021.Name(App.Config.FragmentHelper.LookupKey021);
            App.Fragments.LinkedParameter param014 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey014 + suffix, owner);
            param014.Name(App.Config.FragmentHelper.LookupKey014);
            App.Fragments.LinkedParameter param015 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey015 + suffix, owner);
            param015.Name(App.Config.FragmentHelper.LookupKey015);
            App.Fragments.LinkedParameter param035 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey035 + suffix, owner);
            param035.Name(App.Config.FragmentHelper.LookupKey035);
            param035.UseVariable(true);
            App.Fragments.LinkedParameter param027 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey027 + suffix, owner);
            param027.Name(App.Config.FragmentHelper.LookupKey027);
            param027.UseVariable(true);
            App.Fragments.LinkedParameter param026 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey026 + suffix, owner);
            param026.Name(App.Config.FragmentHelper.LookupKey026);
            param026.UseVariable(true);
            App.Fragments.LinkedParameter param028 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey028 + suffix, owner);
            param028.Name(App.Config.FragmentHelper.LookupKey028);
            param028.UseVariable(true);
            App.Fragments.LinkedParameter param025 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey025 + suffix, owner);
            param025.Name(App.Config.FragmentHelper.LookupKey025);
            param025.UseVariable(true);
            App.Fragments.LinkedParameter created016 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey016 + suffix, owner);
            created016.Name(App.Config.FragmentHelper.LookupKey016);
            created016.UseVariable(true);
            App.Fragments.LinkedParameter param016 = created016;
            App.Fragments.LinkedParameter created020 = new App.Fragments.LinkedParameter(App.Config.FragmentHelper.LookupKey020 + suffix, owner);
            created020.Name(App.Config.FragmentHelper.LookupKey020);
            App.Fragments.LinkedParameter param020 = created020;

            // The order added here is the order callers receive, and ApplyLcsToObjects applies the
            // LCS in this order.
            result.Add(param025);
            result.Add(param026);
            result.Add(param027);
            result.Add(param028);
            result.Add(param006);
            result.Add(param005);
            result.Add(param019);
            result.Add(param017);
            result.Add(param018);
            result.Add(param021);
            result.Add(param014);
            result.Add(param015);
            result.Add(param035);
            result.Add(param016);
            result.Add(param020);
            return result.ToArray();
        }
    }
}
