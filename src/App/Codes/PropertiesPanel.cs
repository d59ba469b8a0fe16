using System.Collections.Generic;
using System;

using TFlex;
using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model2D;

using BeamDialogs;

namespace App.Codes
{
    /// <summary>
    /// Предоставляет экземпляр представления типа <see cref="PropertiesPanel"/>.
    /// </summary>
    internal class PropertiesPanel : TFlex.Command.PropertiesWindow
    {
        #region Группа полей.

        /// <summary>
        /// Предоставляет поле панели размещения.
        /// </summary>
        private N.LayoutPanel layoutPanel;

        /// <summary>
        /// Предоставляет поле выбора объектов.
        /// </summary>
        private N.ObjectSelector objectSelector;

        /// <summary>
        /// Предоставляет поле набора видов выбора.
        /// </summary>
        private m.SelectionKindSet selectionKinds;

        /// <summary>
        /// Предоставляет поле редактора модели.
        /// </summary>
        private j.ModelEditor modelEditor;

        /// <summary>
        /// Предоставляет поле группы переключения вариантов.
        /// </summary>
        private GridHost gridHost;

        /// <summary>
        /// Предоставляет поле группы параметров профиля.
        /// </summary>
        private BeamDialog beamDialog;

        /// <summary>
        /// Предоставляет поле редактора размеров.
        /// </summary>
        private N.DimensionEditor dimensionEditor;

        /// <summary>
        /// Предоставляет поле контекста команды.
        /// </summary>
        private Bootstrap.IResolver commandContext;

        /// <summary>
        /// Предоставляет поле контекста документа.
        /// </summary>
        private readonly E.DocumentContext documentContext;

        #endregion

        #region Api.

        /// <summary>
        /// This list receives pick-mode notifications from the layout panel through
        /// OnPickModeChanged.
        /// </summary>
        private System.EventHandler<m.PickModeArgs> pickModeChanged;

        /// <summary>
        /// This list receives geometry notifications from the layout panel through
        /// OnGeometryChanged.
        /// </summary>
        private System.EventHandler<a.GeometryChangedArgs> geometryChanged;

        /// <summary>
        /// This list receives notifications from the object selector through OnModelArgsChanged.
        /// </summary>
        private System.EventHandler<m.ModelArgs> modelArgsChanged;

        /// <summary>
        /// This list receives option switches from the grid host through OnContextChanged.
        /// </summary>
        private System.EventHandler<ContextHolder> contextChanged;

        /// <summary>
        /// This list receives boolean notifications from the beam dialog through OnToggleChanged.
        /// </summary>
        private System.EventHandler<bool> toggleChanged;

        /// <summary>
        /// This list receives double-valued selection notifications from the beam dialog through
        /// OnValueChanged. Height and depth use their own lists.
        /// </summary>
        private System.EventHandler<double> valueChanged;

        /// <summary>
        /// This list receives height changes from the beam dialog.
        /// </summary>
        private System.EventHandler<double> heightChanged;

        /// <summary>
        /// This list receives the beam dialog's depth changes, relayed through OnScaleChanged.
        /// </summary>
        private System.EventHandler<double> scaleChanged;

        /// <summary>
        /// This list receives ServiceHolder notifications from the beam dialog.
        /// </summary>
        private System.EventHandler<ServiceHolder> serviceChanged;

        /// <summary>
        /// This list receives notifications from the dimension editor.
        /// </summary>
        private System.EventHandler<I.DirectionKinds.DimensionArgs> dimensionChanged;

        /// <summary>
        /// This list is raised from OnModelChanged after the new footprint has been written into
        /// the model.
        /// </summary>
        private System.EventHandler<m.ModelChangeArgs> modelChanged;

        /// <summary>
        /// This list receives SourceArgs notifications from the model editor.
        /// </summary>
        private System.EventHandler<K.SourceArgs> sourceChanged;

        /// <summary>
        /// This list receives the model editor's plain notifications, which are re-raised with the
        /// panel as sender.
        /// </summary>
        private System.EventHandler activated;

        #endregion

        #region Основные методы.

        /// <summary>
        /// Предоставляет настройки изделия.
        /// </summary>
        /// <returns> Экземпляр типа <see cref="D.CommitArgs"/>.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public D.CommitArgs GetModel()
        {
            // This asks the model editor on every call instead of caching a copy, so the result
            // always reflects the editor's current state.
            return this.modelEditor.GetModel();
        }

        /// <summary>
        /// Инициализирует новый экземпляр типа <see cref="PropertiesPanel"/>.
        /// </summary>
        /// <param name="commandContext"> Предоставляет контекст команды.</param>
        /// <param name="documentContext"> Предоставляет контекст документа.</param>
        public PropertiesPanel(Bootstrap.IResolver commandContext, E.DocumentContext documentContext)
        {
            // Both contexts are stored first because the model factory and the dimension editor
            // further down read them during construction.
            this.commandContext = commandContext;
            // The document context is the only field marked readonly; it is never replaced after
            // construction.
            this.documentContext = documentContext;

            var mainForm = new TFlex.Dialogs.ControlsWindowForm
            {
                Caption = ResourceStrings.GetResourceText6()
            };

            // Each sub-control is created, subscribed and only then wrapped in a frame and added,
            // so its notifications reach the panel from the moment it is shown.
            this.layoutPanel = new N.LayoutPanel();
            ((N.ILayoutControl)this.layoutPanel).AddPickModeChanged(new System.EventHandler<m.PickModeArgs>(this.OnPickModeChanged));
            ((N.ILayoutControl)this.layoutPanel).AddGeometryChanged(new System.EventHandler<a.GeometryChangedArgs>(this.OnGeometryChanged));

            // The frame takes the control that the layout panel exposes, so the panel object
            // itself stays owned by this class and reachable for the ShowProfile, ShowPath
            // and ShowLoop calls.
            var layoutFrame = N.LayoutFactory.CreateFrame(ResourceStrings.GetResourceText1(),
             new TFlex.Dialogs.BaseControl[] { ((N.ILayoutControl)this.layoutPanel).GetControl() });

            mainForm.Controls.Add(layoutFrame);

            this.objectSelector = new N.ObjectSelector();
            ((m.IObjectSelector)this.objectSelector).AddSourceChanged(new System.EventHandler<m.ModelArgs>(this.OnModelArgsChanged));

            var selectorFrame = N.LayoutFactory.CreateFrame(ResourceStrings.GetResourceText8(),
             new TFlex.Dialogs.BaseControl[] { ((m.IObjectSelector)this.objectSelector).GetControl() });

            mainForm.Controls.Add(selectorFrame);

            // The selection kinds are limited to the single Fill mode, so this command offers no
            // other execution mode.
            this.selectionKinds = new m.SelectionKindSet(new D.ExecutionMode[] { D.ExecutionMode.Fill });

            var kindsFrame = N.LayoutFactory.CreateFrame(ResourceStrings.GetResourceText11(),
              new TFlex.Dialogs.BaseControl[] { this.selectionKinds.GetControl() });

            // Fill is made current explicitly after the frame is built, so the set starts with a
            // chosen mode rather than none.
            this.selectionKinds.SelectMode(D.ExecutionMode.Fill);

            mainForm.Controls.Add(kindsFrame);

            // The beam dialog must exist before the SetPrimaryParameter, SetSecondaryParameter and
            // SetTertiaryParameter calls below, because those calls write straight into it.
            this.beamDialog = new BeamDialog();
            // The same subscription method name takes bool, double and ServiceHolder handlers; the
            // handler's type picks which notification it joins.
            this.beamDialog.AddSelectionChanged(new System.EventHandler<bool>(this.OnToggleChanged));
            this.beamDialog.AddSelectionChanged(new System.EventHandler<double>(this.OnValueChanged));
            // Height changes are relayed through OnHeightChanged, so subscribers of
            // AddHeightChanged receive them.
            this.beamDialog.AddHeightChanged(new System.EventHandler<double>(this.OnHeightChanged));
            // Depth changes from the dialog go to OnScaleChanged, so subscribers of
            // AddScaleChanged receive the dialog's depth values.
            this.beamDialog.AddDepthChanged(new System.EventHandler<double>(this.OnScaleChanged));
            this.beamDialog.AddSelectionChanged(new System.EventHandler<ServiceHolder>(this.OnServiceChanged));

            var dialogFrame = N.LayoutFactory.CreateFrame(ResourceStrings.GetResourceText5(),
             new TFlex.Dialogs.BaseControl[] { this.beamDialog.GetLayoutGrid() });

            mainForm.Controls.Add(dialogFrame);

            var editorForm = new TFlex.Dialogs.ControlsWindowForm
            {
                Caption = ResourceStrings.GetResourceText7()
            };

            // The model is built from the data store held by the command context. This is why
            // commandContext must already be assigned on the line above.
            var model = global::i.ModelFactory.CreateDefault(this.commandContext.Resolve<Profiles.IRecordRepository>());

            // The editor gets the same command context as the panel, plus the freshly built model.
            this.modelEditor = new j.ModelEditor(commandContext, model);
            // Handlers are attached before the editor's control is placed on a form, so changes
            // made from the first display on are relayed.
            this.modelEditor.AddSourceChanged(new System.EventHandler<K.SourceArgs>(this.OnSourceChanged));
            this.modelEditor.AddPickClicked(new System.EventHandler(this.OnActivated));

            editorForm.Controls.Add(this.modelEditor.GetControl());

            var gridForm = new TFlex.Dialogs.ControlsWindowForm
            {
                Caption = ResourceStrings.GetResourceText12()
            };

            // The options group raises ContextHolder notifications, which are relayed unchanged
            // through OnContextChanged.
            this.gridHost = new GridHost();
            this.gridHost.AddChanged(new System.EventHandler<ContextHolder>(this.OnContextChanged));

            gridForm.Controls.Add(this.gridHost.GetGrid());

            var dimensionForm = new TFlex.Dialogs.ControlsWindowForm
            {
                Caption = ResourceStrings.GetResourceText2()
            };

            // The dimension editor needs the document context, which is why that context is stored
            // before this point.
            this.dimensionEditor = new N.DimensionEditor(this.documentContext);
            ((N.IDimensionControl)this.dimensionEditor).AddDimensionChanged(new System.EventHandler<I.DirectionKinds.DimensionArgs>(this.OnDimensionChanged));

            dimensionForm.Controls.Add(((N.IDimensionControl)this.dimensionEditor).GetControl());

            ((N.IDimensionControl)this.dimensionEditor).GetSettings().GetWidth().SetLimit(300d);
            ((N.IDimensionControl)this.dimensionEditor).GetSettings().GetHeight().SetNumber(300d);
            ((N.IDimensionControl)this.dimensionEditor).GetSettings().GetTextSize().SetNumber(10);

            ((N.IDimensionControl)this.dimensionEditor).GetDocumentSlot().SetKind(E.DocumentContext.DocumentKind.Drawing);
            ((N.IDimensionControl)this.dimensionEditor).GetSettings().GetHeight().SetKind(E.DocumentContext.ViewKind.Section);

            // All three profile parameters start at zero. This overwrites whatever defaults the
            // beam dialog had, so every command run begins from the same state.
            this.SetPrimaryParameter(new TFlex.Model.Parameter(0));
            this.SetTertiaryParameter(new TFlex.Model.Parameter(0));
            this.SetSecondaryParameter(new TFlex.Model.Parameter(0));

            // Forms are appended in this order, so the main settings come first, then the model
            // editor, the options group and the dimensions.
            this.AppendForm(mainForm);
            this.AppendForm(editorForm);
            this.AppendForm(gridForm);
            this.AppendForm(dimensionForm);

            // The default header type is set explicitly so the header style does not depend on the
            // base class's own initial value.
            this.PropertiesHeaderType = default(TFlex.Command.PropertiesWindow.HeaderType);
            // The caption is set last, after all forms are appended.
            this.Caption = global::E.ResourceLookup.k();
        }

        /// <summary>
        /// Определяет значения для группы полей редактора модели.
        /// </summary>
        /// <param name="model">
        /// Предоставляет исходные значения для заполнения группы полей. 
        /// </param>
        public void ApplyModel(D.CommitArgs model)
        {
            // A null model is ignored, and the editor keeps whatever values it already shows.
            if (model is null)
            {
                return;
            }

            // The same model is passed together with a value derived from it, so the editor
            // receives both from one consistent source.
            this.modelEditor.ShowModel(model, model.a());
        }

        /// <summary>
        /// Обновляет настройки изделия.
        /// </summary>
        /// <param name="sender">
        /// Предоставляет ссылку на источник, вызвавший событие оповещения.
        /// </param>
        /// <param name="args">
        /// Предоставляет описание аргументов, связанных с событием.
        /// </param>
        private void OnModelChanged(object sender, m.ModelChangeArgs args)
        {
            // The footprint comes from the event arguments, not from the editor, so the value the
            // event carries is the one written back.
            var footprint = args.GetFootprint();

            // The footprint is written into the model object before subscribers are told. Handlers
            // reading GetModel() therefore already see the new footprint. Swapping these two lines
            // would hand them the old state.
            this.GetModel().SetProfile(footprint);
            this.modelChanged?.Invoke(sender, args);
        }

        #region Группа параметров.

        /// <summary>
        /// Предоставляет первый параметр.
        /// </summary>
        /// <returns> Возвращает первый параметр.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public TFlex.Model.Parameter GetPrimaryParameter()
        {
            // The first parameter is the beam dialog's width. The panel holds no copy of its own,
            // so this always reads the dialog's current value.
            return this.beamDialog.GetWidthParameter();
        }

        /// <summary>
        /// Устанавливает первый параметр.
        /// </summary>
        /// <param name="parameter"> Предоставляет первый параметр.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetPrimaryParameter(TFlex.Model.Parameter parameter)
        {
            this.beamDialog.SetWidthParameter(parameter);
        }

        /// <summary>
        /// Предоставляет второй параметр.
        /// </summary>
        /// <returns> Возвращает второй параметр.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public TFlex.Model.Parameter GetSecondaryParameter()
        {
            // The second parameter is the beam dialog's height.
            return this.beamDialog.GetHeightParameter();
        }

        /// <summary>
        /// Устанавливает второй параметр.
        /// </summary>
        /// <param name="parameter"> Предоставляет второй параметр.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSecondaryParameter(TFlex.Model.Parameter parameter)
        {
            this.beamDialog.SetHeightParameter(parameter);
        }

        /// <summary>
        /// Предоставляет третий параметр.
        /// </summary>
        /// <returns> Возвращает третий параметр.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public TFlex.Model.Parameter GetTertiaryParameter()
        {
            // The third parameter is the beam dialog's depth, the same value whose changes are
            // relayed as scale notifications.
            return this.beamDialog.GetDepthParameter();
        }

        /// <summary>
        /// Устанавливает третий параметр.
        /// </summary>
        /// <param name="parameter"> Предоставляет третий параметр.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetTertiaryParameter(TFlex.Model.Parameter parameter)
        {
            this.beamDialog.SetDepthParameter(parameter);
        }

        #endregion

        #region Группа полей выбора.

        /// <summary>
        /// Предоставляет настройки размера.
        /// </summary>
        /// <returns> Возвращает настройки размера.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public I.DirectionKinds.DimensionArgs GetDimension()
        {
            // The dimension settings are read from the editor on each call, not cached.
            return ((N.IDimensionControl)this.dimensionEditor).GetDimension();
        }

        /// <summary>
        /// Предоставляет текущий выбор.
        /// </summary>
        /// <returns> Возвращает текущий выбор.</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public I.TargetKinds.Selection GetSelection()
        {
            // The selection comes from the object selector on each call, so it reflects adds,
            // removes and toggles made since.
            return ((m.IObjectSelector)this.objectSelector).GetSource();
        }

        /// <summary>
        /// Сбрасывает текущий выбор.
        /// </summary>
        public void ResetSelection()
        {
            ((m.IObjectSelector)this.objectSelector).ClearPicked();
        }

        /// <summary>
        /// Добавляет объект в панель размещения.
        /// </summary>
        /// <param name="item"> Предоставляет объект модели.</param>
        public void ShowProfile(ModelObject item)
        {
            this.layoutPanel.ShowProfile(item);
        }

        /// <summary>
        /// Удаляет объект из панели размещения.
        /// </summary>
        /// <param name="item"> Предоставляет объект модели.</param>
        public void ShowPath(ModelObject item)
        {
            this.layoutPanel.ShowPath(item);
        }

        /// <summary>
        /// Выделяет объект в панели размещения.
        /// </summary>
        /// <param name="item"> Предоставляет объект модели.</param>
        public void ShowLoop(ModelObject item)
        {
            this.layoutPanel.ShowLoop(item);
        }

        /// <summary>
        /// Добавляет элемент в панель размещения.
        /// </summary>
        /// <param name="item"> Предоставляет элемент размещения.</param>
        public void AddLayoutItem(N.LayoutItem item)
        {
            ((N.ILayoutControl)this.layoutPanel).SetSource(item);
        }

        /// <summary>
        /// Добавляет объект в выбор.
        /// </summary>
        /// <param name="item"> Предоставляет объект модели.</param>
        public void SetFirstNode(ModelObject item)
        {
            this.objectSelector.SetFirstNode(item);
        }

        /// <summary>
        /// Устанавливает второй узел выбора.
        /// </summary>
        /// <param name="item"> Предоставляет объект модели.</param>
        public void SetSecondNode(ModelObject item)
        {
            this.objectSelector.SetSecondNode(item);
        }

        /// <summary>
        /// Устанавливает ребро выбора.
        /// </summary>
        /// <param name="item"> Предоставляет объект модели.</param>
        public void SetEdge(ModelObject item)
        {
            this.objectSelector.SetEdge(item);
        }

        /// <summary>
        /// Устанавливает текущий выбор.
        /// </summary>
        /// <param name="item"> Предоставляет выбор.</param>
        public void SetDimension(I.TargetKinds.Selection item)
        {
            ((m.IObjectSelector)this.objectSelector).SetSource(item);
        }

        #endregion

        /// <summary>
        /// Устанавливает значение группы переключения вариантов.
        /// </summary>
        /// <param name="visible"> Предоставляет значение переключателя.</param>
        public void SetGridVisible(bool visible)
        {
            // true maps to Option1 and false to Option0. These are the two values offered by the
            // grid host's item list.
            var value = visible ? Option.Option1 : Option.Option0;

            // Setting the value goes through the grid model. Whether this also raises the grid's
            // change notification, and so reaches the context subscribers, depends on GridModel.
            this.gridHost.AddItem(value);
        }

        /// <summary>
        /// Предоставляет первый выбранный объект.
        /// </summary>
        /// <returns> Возвращает объект модели.</returns>
        public ModelObject GetFirstNode()
        {
            // The first entry of the selection must be a ValueWrapper of ModelObject. Any other
            // type makes the cast throw InvalidCastException, and a null entry makes the call on
            // it throw NullReferenceException.
            return ((A.ValueWrapper<ModelObject>)this.objectSelector.GetNodes().GetFirst()).GetValue();
        }

        /// <summary>
        /// Предоставляет второй выбранный объект.
        /// </summary>
        /// <returns> Возвращает объект модели.</returns>
        public ModelObject GetSecondNode()
        {
            // The same preconditions as GetFirstNode apply here, but to the second entry of the
            // same selection group.
            return ((A.ValueWrapper<ModelObject>)this.objectSelector.GetNodes().GetSecond()).GetValue();
        }

        /// <summary>
        /// Предоставляет третий выбранный объект.
        /// </summary>
        /// <returns> Возвращает объект модели.</returns>
        public ModelObject GetEdge()
        {
            // This reads from a different selection group than the first two getters, so the three
            // objects are not three positions of one list.
            return ((A.ValueWrapper<ModelObject>)this.objectSelector.GetEdge().GetFirst()).GetValue();
        }

        /// <summary>
        /// Устанавливает режим контура.
        /// </summary>
        /// <param name="mode"> Предоставляет режим контура.</param>
        /// <param name="state"> Предоставляет состояние.</param>
        public void ApplyUnit(i.ContourEditor.ContourMode? mode, bool state)
        {
            // A null mode is passed through unchanged; how null is handled is left to the profile
            // selector.
            this.beamDialog.GetProfileSelector().SetSelectedItem(mode, state);
        }

        /// <summary>
        /// Устанавливает первое значение панели параметров.
        /// </summary>
        /// <param name="value"> Предоставляет значение.</param>
        public void SetWidth(double value)
        {
            // The first value goes to the parameter panel's lower-case setter and the second value
            // to the upper-case one. Swapping the calls would exchange width and height.
            this.beamDialog.GetParameterPanel().SetSecondValue(value);
        }

        /// <summary>
        /// Устанавливает второе значение панели параметров.
        /// </summary>
        /// <param name="value"> Предоставляет значение.</param>
        public void SetHeight(double value)
        {
            this.beamDialog.GetParameterPanel().SetThirdValue(value);
        }

        /// <summary>
        /// Устанавливает состояния переключателей группы параметров профиля.
        /// </summary>
        /// <param name="first"> Предоставляет первое состояние.</param>
        /// <param name="second"> Предоставляет второе состояние.</param>
        public void SetFlags(bool first, bool second)
        {
            // Both toggle states are set in one call, so the dialog never shows one state updated
            // and the other stale.
            this.beamDialog.SetToggleState(first, second);
        }

        /// <summary>
        /// Устанавливает настройки размера.
        /// </summary>
        /// <param name="value"> Предоставляет настройки размера.</param>
        public void SetDimension(I.DirectionKinds.DimensionArgs value)
        {
            ((N.IDimensionControl)this.dimensionEditor).GetKindSlot().SetKind(value);
        }

        #endregion

        #region Подписка на события.

        /// <summary>
        /// Связывает обработчик с событием панели размещения.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<m.PickModeArgs> handler)
        {
            System.EventHandler<m.PickModeArgs> d1;
            System.EventHandler<m.PickModeArgs> currentValue;

            currentValue = this.pickModeChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<m.PickModeArgs>)System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.pickModeChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию панели размещения.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<m.PickModeArgs> handler)
        {
            System.EventHandler<m.PickModeArgs> d1;
            System.EventHandler<m.PickModeArgs> currentValue;

            currentValue = this.pickModeChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<m.PickModeArgs>)System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.pickModeChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием изменения геометрии.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<a.GeometryChangedArgs> handler)
        {
            System.EventHandler<a.GeometryChangedArgs> d1;
            System.EventHandler<a.GeometryChangedArgs> currentValue;

            currentValue = this.geometryChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<a.GeometryChangedArgs>)System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.geometryChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию изменения геометрии.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<a.GeometryChangedArgs> handler)
        {
            System.EventHandler<a.GeometryChangedArgs> d1;
            System.EventHandler<a.GeometryChangedArgs> currentValue;

            currentValue = this.geometryChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<a.GeometryChangedArgs>)System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.geometryChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием выбора объектов.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<m.ModelArgs> handler)
        {
            System.EventHandler<m.ModelArgs> d1;
            System.EventHandler<m.ModelArgs> currentValue;

            currentValue = this.modelArgsChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<m.ModelArgs>)System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.modelArgsChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию выбора объектов.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<m.ModelArgs> handler)
        {
            System.EventHandler<m.ModelArgs> d1;
            System.EventHandler<m.ModelArgs> currentValue;

            currentValue = this.modelArgsChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<m.ModelArgs>)System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.modelArgsChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием переключения вариантов.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<ContextHolder> handler)
        {
            System.EventHandler<ContextHolder> d1;
            System.EventHandler<ContextHolder> currentValue;

            currentValue = this.contextChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<ContextHolder>)System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.contextChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию переключения вариантов.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<ContextHolder> handler)
        {
            System.EventHandler<ContextHolder> d1;
            System.EventHandler<ContextHolder> currentValue;

            currentValue = this.contextChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<ContextHolder>)System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.contextChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием изменения состояния переключателя.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<bool> handler)
        {
            System.EventHandler<bool> d1;
            System.EventHandler<bool> currentValue;

            currentValue = this.toggleChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<bool>)System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.toggleChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию изменения состояния переключателя.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<bool> handler)
        {
            System.EventHandler<bool> d1;
            System.EventHandler<bool> currentValue;

            currentValue = this.toggleChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<bool>)System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.toggleChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием изменения значения.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<double> handler)
        {
            System.EventHandler<double> d1;
            System.EventHandler<double> currentValue;

            currentValue = this.valueChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<double> d2 = (System.EventHandler<double>)
                  System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.valueChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию изменения значения.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<double> handler)
        {
            System.EventHandler<double> d1;
            System.EventHandler<double> currentValue;

            currentValue = this.valueChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<double> d2 = (System.EventHandler<double>)
                  System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.valueChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием изменения высоты.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddHeightChanged(System.EventHandler<double> handler)
        {
            System.EventHandler<double> d1;
            System.EventHandler<double> currentValue;

            currentValue = this.heightChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<double> d2 = (System.EventHandler<double>)
                  System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.heightChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию изменения высоты.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveHeightChanged(System.EventHandler<double> handler)
        {
            System.EventHandler<double> d1;
            System.EventHandler<double> currentValue;

            currentValue = this.heightChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<double> d2 = (System.EventHandler<double>)
                  System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.heightChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием изменения масштаба.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddScaleChanged(System.EventHandler<double> handler)
        {
            System.EventHandler<double> d1;
            System.EventHandler<double> currentValue;

            currentValue = this.scaleChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<double> d2 = (System.EventHandler<double>)
                  System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.scaleChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию изменения масштаба.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveScaleChanged(System.EventHandler<double> handler)
        {
            System.EventHandler<double> d1;
            System.EventHandler<double> currentValue;

            currentValue = this.scaleChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<double> d2 = (System.EventHandler<double>)
                  System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.scaleChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием группы параметров профиля.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<ServiceHolder> handler)
        {
            System.EventHandler<ServiceHolder> d1;
            System.EventHandler<ServiceHolder> currentValue;

            currentValue = this.serviceChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<ServiceHolder> d2 = (System.EventHandler<ServiceHolder>)
                  System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.serviceChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию группы параметров профиля.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<ServiceHolder> handler)
        {
            System.EventHandler<ServiceHolder> d1;
            System.EventHandler<ServiceHolder> currentValue;

            currentValue = this.serviceChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<ServiceHolder> d2 = (System.EventHandler<ServiceHolder>)
                  System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.serviceChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием изменения размера.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<I.DirectionKinds.DimensionArgs> handler)
        {
            System.EventHandler<I.DirectionKinds.DimensionArgs> d1;
            System.EventHandler<I.DirectionKinds.DimensionArgs> currentValue;

            currentValue = this.dimensionChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<I.DirectionKinds.DimensionArgs>)System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.dimensionChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию изменения размера.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<I.DirectionKinds.DimensionArgs> handler)
        {
            System.EventHandler<I.DirectionKinds.DimensionArgs> d1;
            System.EventHandler<I.DirectionKinds.DimensionArgs> currentValue;

            currentValue = this.dimensionChanged;
            do
            {
                d1 = currentValue;

                var d2 = (System.EventHandler<I.DirectionKinds.DimensionArgs>)System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.dimensionChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием изменения настроек изделия.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<m.ModelChangeArgs> handler)
        {
            System.EventHandler<m.ModelChangeArgs> d1;
            System.EventHandler<m.ModelChangeArgs> currentValue;

            currentValue = this.modelChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<m.ModelChangeArgs> d2 = (System.EventHandler<m.ModelChangeArgs>)
                  System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.modelChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию изменения настроек изделия.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<m.ModelChangeArgs> handler)
        {
            System.EventHandler<m.ModelChangeArgs> d1;
            System.EventHandler<m.ModelChangeArgs> currentValue;

            currentValue = this.modelChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<m.ModelChangeArgs> d2 = (System.EventHandler<m.ModelChangeArgs>)
                  System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.modelChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с событием редактора модели.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler<K.SourceArgs> handler)
        {
            System.EventHandler<K.SourceArgs> d1;
            System.EventHandler<K.SourceArgs> currentValue;

            currentValue = this.sourceChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<K.SourceArgs> d2 = (System.EventHandler<K.SourceArgs>)
                  System.Delegate.Combine(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.sourceChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к событию редактора модели.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler<K.SourceArgs> handler)
        {
            System.EventHandler<K.SourceArgs> d1;
            System.EventHandler<K.SourceArgs> currentValue;

            currentValue = this.sourceChanged;
            do
            {
                d1 = currentValue;

                System.EventHandler<K.SourceArgs> d2 = (System.EventHandler<K.SourceArgs>)
                  System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.sourceChanged, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Связывает обработчик с общим событием редактора модели.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void AddActivated(System.EventHandler handler)
        {
            System.EventHandler d1;
            System.EventHandler currentValue;

            currentValue = this.activated;
            do
            {
                d1 = currentValue;

                // Delegate.Combine treats a null current list as empty, so the first subscriber
                // becomes the whole list. Subscribing the same handler twice adds it twice, and it
                // is then called twice per notification.
                var d2 = (System.EventHandler)System.Delegate.Combine(d1, handler);

                // This is a lock-free update. CompareExchange stores the new list only if the
                // field still holds the list this pass read. Otherwise it returns the newer list,
                // and the loop rebuilds from it, so a concurrent add or remove is not lost.
                currentValue = System.Threading.Interlocked.CompareExchange(ref this.activated, d2, d1);
            } while (currentValue != d1);
        }

        /// <summary>
        /// Отменяет привязку обработчика к общему событию редактора модели.
        /// </summary>
        /// <param name="handler"> Предоставляет экземпляр обработчика события.</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveActivated(System.EventHandler handler)
        {
            System.EventHandler d1;
            System.EventHandler currentValue;

            currentValue = this.activated;
            do
            {
                d1 = currentValue;

                // Delegate.Remove drops only the last matching entry, so a handler added twice
                // must be removed twice. Removing a handler that was never added leaves the list
                // unchanged. Removing the only handler leaves null, which the ?.Invoke calls treat
                // as having no subscribers.
                var d2 = (System.EventHandler)System.Delegate.Remove(d1, handler);

                currentValue = System.Threading.Interlocked.CompareExchange(ref this.activated, d2, d1);
            } while (currentValue != d1);
        }

        #endregion

        #region Обработчики событий

        /// <summary>
        /// Вызывает оповещение о событии панели размещения.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="args"> Предоставляет описание аргументов, связанных с событием.</param>
        private void OnPickModeChanged(object sender, m.PickModeArgs args)
        {
            // Each relay passes the original sender and arguments through unchanged. With no
            // subscribers the list is null and nothing happens.
            this.pickModeChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Вызывает оповещение об изменении геометрии.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="args"> Предоставляет описание аргументов, связанных с событием.</param>
        private void OnGeometryChanged(object sender, a.GeometryChangedArgs args)
        {
            this.geometryChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Вызывает оповещение о выборе объектов.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="args"> Предоставляет описание аргументов, связанных с событием.</param>
        private void OnModelArgsChanged(object sender, m.ModelArgs args)
        {
            this.modelArgsChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Вызывает оповещение об изменении состояния переключателя.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="value"> Предоставляет новое состояние.</param>
        private void OnToggleChanged(object sender, bool value)
        {
            this.toggleChanged?.Invoke(sender, value);
        }

        /// <summary>
        /// Вызывает оповещение об изменении значения.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="value"> Предоставляет новое значение.</param>
        private void OnValueChanged(object sender, double value)
        {
            // Only double notifications subscribed through AddSelectionChanged reach this list.
            // Height and depth go to their own lists.
            this.valueChanged?.Invoke(sender, value);
        }

        /// <summary>
        /// Вызывает оповещение об изменении высоты.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="value"> Предоставляет новое значение.</param>
        private void OnHeightChanged(object sender, double value)
        {
            this.heightChanged?.Invoke(sender, value);
        }

        /// <summary>
        /// Вызывает оповещение об изменении масштаба.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="value"> Предоставляет новое значение.</param>
        private void OnScaleChanged(object sender, double value)
        {
            this.scaleChanged?.Invoke(sender, value);
        }

        /// <summary>
        /// Вызывает оповещение о событии группы параметров профиля.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="args"> Предоставляет описание аргументов, связанных с событием.</param>
        private void OnServiceChanged(object sender, ServiceHolder args)
        {
            this.serviceChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Вызывает оповещение о событии редактора модели.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="args"> Предоставляет описание аргументов, связанных с событием.</param>
        private void OnSourceChanged(object sender, K.SourceArgs args)
        {
            // Arguments are passed through as the model editor produced them.
            this.sourceChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Вызывает общее оповещение редактора модели от имени панели.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="args"> Предоставляет описание аргументов, связанных с событием.</param>
        private void OnActivated(object sender, System.EventArgs args)
        {
            // Unlike every other relay here, this one passes the panel rather than the original
            // sender. Subscribers therefore see the panel as the source and cannot tell which
            // inner control raised it.
            this.activated?.Invoke(this, args);
        }

        /// <summary>
        /// Вызывает оповещение при переключении вариантов.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="args"> Предоставляет описание аргументов, связанных с событием.</param>
        private void OnContextChanged(object sender, ContextHolder args)
        {
            this.contextChanged?.Invoke(sender, args);
        }

        /// <summary>
        /// Вызывает оповещение об изменении размера.
        /// </summary>
        /// <param name="sender"> Предоставляет ссылку на источник, вызвавший событие оповещения.</param>
        /// <param name="args"> Предоставляет описание аргументов, связанных с событием.</param>
        private void OnDimensionChanged(object sender, I.DirectionKinds.DimensionArgs args)
        {
            // Dimension notifications are forwarded with their original sender.
            this.dimensionChanged?.Invoke(sender, args);
        }

        #endregion
    }
}
