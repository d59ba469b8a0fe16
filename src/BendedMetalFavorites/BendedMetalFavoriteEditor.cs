using System;
using System.ComponentModel;
using a;
using App.Ribbon;
using c;
using D;
using E;
using G;
using i;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Plugins.Beams.Bended.Controls.Favorites;
using j;
using K;
using m;
using N;
using Resources;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using PluginContext = Bootstrap.IResolver;
using ModelData = Profiles.IRecordRepository;
using StateChangedEventArgs = a.ClosedEventArgs;

namespace BendedMetalFavorites;

/// <summary>
/// Окно свойств избранного элемента гнутого профиля.
/// </summary>
internal class BendedMetalFavoriteEditor : ParameterDialogs.FavoriteEditorBase<BendedMetalFavoriteItemPayload>
{
    /// <summary>
    /// Панель "Параметры профиля".
    /// </summary>
    private readonly ModelSetupPanel modelSetupPanel;

    /// <summary>
    /// Панель "Объединение элементов металлоконструкции".
    /// </summary>
    private readonly JoinPanel joinPanel;

    /// <summary>
    /// Свойства элементов.
    /// </summary>
    private readonly BendFavoriteLoader bendFavoriteLoader;

    /// <summary>
    /// Строитель свойств "Согнутая балка".
    /// </summary>
    private readonly BendPropertiesBuilder propertiesBuilder;

    /// <summary>
    /// Панель параметров.
    /// </summary>
    private readonly ParameterPanel parameterPanel;

    /// <summary>
    /// Тип профиля.
    /// </summary>
    private readonly ProfileSelectorPanel profileSelector;

    /// <summary>
    /// Признак того, что идет внутреннее обновление данных.
    /// </summary>
    private bool isUpdating;

    /// <summary>
    /// The loader is shared with the caller and filled from the favourite selected when the window
    /// opens. If no node is selected, or its item has another payload type, a null payload is
    /// passed to LoadFavorite.
    /// </summary>
    public BendedMetalFavoriteEditor(Document document, BendFavoriteLoader propertiesData, PluginContext rootFacade) : base(rootFacade, StringTable.Resource7())
    {
        this.bendFavoriteLoader = propertiesData;
        BendModel profileWithLocation = BendModelFactory.Create(rootFacade.Get<ModelData>());
        // The model is assigned before LoadFavorite, so the load works on a fresh model built from
        // the current ModelData.
        this.bendFavoriteLoader.CurrentModel = profileWithLocation;
        var favoriteItemBendedMetal = (this.GetFacade().GetSelectedNode()?.GetItem() as FavoriteItem<BendedMetalFavoriteItemPayload>);
        this.bendFavoriteLoader.LoadFavorite(favoriteItemBendedMetal?.Payload);
        var controlsWindowParams = new ControlsWindowForm
        {
            Caption = Labels.EditorCaption()
        };
        this.modelSetupPanel = new ModelSetupPanel(this.bendFavoriteLoader);
        this.joinPanel = new JoinPanel();
        this.parameterPanel = new ParameterPanel(this.bendFavoriteLoader);
        // The profile selector gets the loader's model as it stands after loading. Later profile
        // changes replace CurrentModel with the selector's model.
        this.profileSelector = new ProfileSelectorPanel(rootFacade, this.bendFavoriteLoader.CurrentModel);
        this.modelSetupPanel.InsertMethodChanged += OnInsertMethodChanged;
        this.modelSetupPanel.FirstRowDataChanged += OnFirstRowDataChanged;
        this.modelSetupPanel.SecondRowDataChanged += OnSecondRowDataChanged;
        this.modelSetupPanel.ThirdRowDataChanged += OnThirdRowDataChanged;
        this.modelSetupPanel.FourthRowDataChanged += OnFourthRowDataChanged;
        this.modelSetupPanel.FirstRowStateChanged += OnFirstRowStateChanged;
        this.modelSetupPanel.SecondRowStateChanged += OnSecondRowStateChanged;
        this.modelSetupPanel.ThirdRowStateChanged += OnThirdRowStateChanged;
        this.modelSetupPanel.FourthRowStateChanged += OnFourthRowStateChanged;
        this.modelSetupPanel.FirstRowClicked += OnFirstRowClicked;
        this.modelSetupPanel.SecondRowClicked += OnSecondRowClicked;
        this.modelSetupPanel.ThirdRowClicked += OnThirdRowClicked;
        this.modelSetupPanel.FourthRowClicked += OnFourthRowClicked;
        this.parameterPanel.AddModeChangedHandler(OnInsertTypeChanged);
        // This handler is subscribed to JoinChanged before OnJoinDataChanged. Handlers run in
        // subscription order, so the fix point is already in the loader when the favourite is
        // saved.
        this.joinPanel.JoinChanged += OnFixPointChanged;
        var frameControlFacade = App.BeamSpacing.DialogFrames.CreateFrameWithControls(Labels.SetupFrameTitle(), new BaseControl[]
        {
            modelSetupPanel.Grid
        });
        var frameControlForJoin = App.BeamSpacing.DialogFrames.CreateFrameWithControls(Labels.JoinFrameTitle(), new BaseControl[]
        {
            joinPanel.GetControl()
        });
        var frameControl = App.BeamSpacing.DialogFrames.CreateFrameWithControls(Labels.ParametersFrameTitle(), new BaseControl[]
        {
            parameterPanel.GetMainGrid()
        });
        controlsWindowParams.Controls.Add(frameControlFacade);
        controlsWindowParams.Controls.Add(frameControlForJoin);
        controlsWindowParams.Controls.Add(frameControl);
        var controlsWindowParamsModified = new ControlsWindowForm
        {
            Caption = Labels.ProfileFormCaption()
        };
        // OnProfileChanged is subscribed before OnProfileDataChanged, so the loader holds the new
        // profile and model before SaveFavorite writes them.
        this.profileSelector.ProfileChanged += OnProfileChanged;
        this.profileSelector.EditProfileRequested += OnEditProfileRequested;
        this.parameterPanel.AddCheckedChangedHandler(OnCheckToggleChanged);
        this.parameterPanel.AddFirstParameterChangedHandler(OnFirstParameterChanged);
        this.parameterPanel.AddThirdParameterChangedHandler(OnThirdParameterChanged);
        this.parameterPanel.AddValueParameterChangedHandler(OnValueParameterChanged);
        this.parameterPanel.AddSecondParameterChangedHandler(OnSecondParameterChanged);
        // These four subscriptions save the favourite on each change. SaveFavorite does nothing
        // while isUpdating is set, so Reload does not write the values it is loading back into the
        // favourite.
        this.modelSetupPanel.PropertyChanged += OnSetupPropertyChanged;
        this.joinPanel.JoinChanged += OnJoinDataChanged;
        this.parameterPanel.AddPropertyChangedHandler(OnParametersPropertyChanged);
        this.profileSelector.ProfileChanged += OnProfileDataChanged;
        controlsWindowParamsModified.Controls.Add(this.profileSelector.GetControl());
        // The forms are appended in this order: favourites list, then placement and parameters,
        // then the profile form.
        this.AppendForm(lY);
        this.AppendForm(controlsWindowParams);
        this.AppendForm(controlsWindowParamsModified);
        this.Caption = UiStrings.WindowCaption();
    }

    /// <summary>
    /// Метод устанавливает модель профиля.
    /// </summary>
    /// <param name="flangeConstructorFacade"></param>
    public void SetModel(BendModel flangeConstructorFacade)
    {
        // A null model is ignored, so the selector keeps its previous model.
        if (flangeConstructorFacade is null)
        {
            return;
        }

        profileSelector.SetModel(flangeConstructorFacade, flangeConstructorFacade.GetProfile());
    }

    /// <summary>
    /// Обработчик события изменения данных строителя профиля.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnProfileChanged(object sender, ProfileChangedEventArgs e)
    {
        // The loader's model and state are updated before the isUpdating check. They therefore
        // stay in step with the selector even during Reload; only the outward PointPicked event is
        // suppressed then.
        this.bendFavoriteLoader.CurrentModel = this.profileSelector.GetModel();
        this.bendFavoriteLoader.CurrentModel.SetProfile(e.GetProfile());
        this.bendFavoriteLoader.CurrentModel.SetFixPoint(e.GetFixPoint());
        // The state is rebuilt from the fix point and then given the profile, so both values come
        // from the same event.
        this.bendFavoriteLoader.CurrentState = BendState.FromFixPoint(e.GetFixPoint());
        this.bendFavoriteLoader.CurrentState.SetProfile(e.GetProfile());
        if (this.isUpdating)
        {
            return;
        }

        PointPicked?.Invoke(this, new PointPickedArgs(this.GetParameter(),
            this.GetStartPoint(),
            this.GetEndPoint()));
    }

    /// <summary>
    /// Обработчик изменения положения балки.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnFixPointChanged(object sender, JoinChangedEventArgs e)
    {
        // The model takes the new fix point first. The state is then rebuilt from that model, so
        // the two stay equal.
        this.bendFavoriteLoader.CurrentModel.SetFixPoint(e.GetFixPoint());
        this.bendFavoriteLoader.CurrentState = BendState.FromModel(this.bendFavoriteLoader.CurrentModel);
        if (this.isUpdating)
        {
            return;
        }

        FixPointChanged?.Invoke(sender, e.GetFixPoint());
    }

    /// <summary>
    /// Метод устанавливает данные для создания объекта.
    /// </summary>
    /// <param name="data"></param>
    protected override void A(FavoriteItem<BendedMetalFavoriteItemPayload> data)
    {
        // The loader is assigned in the constructor body, after the base constructor has run. If
        // this override is invoked earlier, the field is still null and the call returns.
        if (this.bendFavoriteLoader is null)
        {
            return;
        }

        // Load first, then Reload pushes the loaded values into the controls, and only then is
        // Refreshed raised. Subscribers therefore see controls that match the favourite.
        this.bendFavoriteLoader.LoadFavorite(data.Payload);
        this.Reload();
        Refreshed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Сохраняет свойства в выбранный элемент избранного.
    /// </summary>
    /// <param name="propertiesData"></param>
    protected void SaveFavorite(BendFavoriteLoader propertiesData)
    {
        // While controls are being filled programmatically, nothing is written to the favourite.
        if (this.isUpdating)
        {
            return;
        }
        var facade = this.GetFacade();
        // Only a selected node whose item carries this payload type is updated. In every other
        // case the change stays only in the loader.
        var facadeItem = (facade.GetSelectedNode()?.GetItem() as FavoriteItem<BendedMetalFavoriteItemPayload>);
        if (facadeItem != null)
        {
            // The payload is updated in place first. UpdateItem then passes the same item to the
            // facade so the host learns of the change.
            facadeItem.Payload.Update(propertiesData);
            facade?.UpdateItem(facadeItem);
        }
    }

    /// <summary>
    /// Обработчик изменения второго параметра.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSecondParameterChanged(object sender, Parameter e)
    {
        if (this.isUpdating)
        {
            return;
        }

        SecondParameterChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Обработчик изменения параметра значения.
    /// </summary>
    /// <param name="parameter"></param>
    /// <param name="parameter1"></param>
    private void OnValueParameterChanged(object parameter, Parameter parameter1)
    {
        if (this.isUpdating)
        {
            return;
        }

        ValueParameterChanged?.Invoke(parameter, parameter1);
    }

    /// <summary>
    /// Обработчик изменения третьего параметра.
    /// </summary>
    /// <param name="parameter"></param>
    /// <param name="parameter1"></param>
    private void OnThirdParameterChanged(object parameter, Parameter parameter1)
    {
        if (this.isUpdating)
        {
            return;
        }

        ModelPointChanged?.Invoke(this, new PointMovedArgs(this.GetParameter(),
            this.GetStartPoint(),
            this.GetEndPoint()));
    }

    /// <summary>
    /// Обработчик изменения первого параметра.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="parameter"></param>
    private void OnFirstParameterChanged(object sender, Parameter parameter)
    {
        if (this.isUpdating)
        {
            return;
        }

        FirstParameterChanged?.Invoke(sender, parameter);
    }

    /// <summary>
    /// Обработчик изменения переключателя.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCheckToggleChanged(object sender, bool e)
    {
        if (this.isUpdating)
        {
            return;
        }

        CheckToggleChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Обработчик изменения выбранного метода.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnInsertMethodChanged(object sender, InsertMethod e)
    {
        // The ifs are not exclusive; a later matching branch overwrites an earlier one. The first
        // point therefore wins over the second, and the second over the third or the face.
        // Example: with the start and end points both empty, Settings ends as FirstPoint. With
        // only the centre point empty, it ends as OriginPoint.
        if (this.bendFavoriteLoader.RadiusMode == InsertMethod.Выбор)
        {
            if (this.GetCenterPoint() == null)
            {
                this.bendFavoriteLoader.Settings = PlacementStep.OriginPoint;
            }

            if (this.GetEndPoint() == null)
            {
                this.bendFavoriteLoader.Settings = PlacementStep.SecondPoint;
            }

            if (this.GetStartPoint() == null)
            {
                this.bendFavoriteLoader.Settings = PlacementStep.FirstPoint;
            }
        }
        else if (this.bendFavoriteLoader.RadiusMode == InsertMethod.LineToLine)
        {
            if (this.GetBasePlane() == null)
            {
                this.bendFavoriteLoader.Settings = PlacementStep.FirstFace;
            }

            if (this.GetEndPoint() == null)
            {
                this.bendFavoriteLoader.Settings = PlacementStep.SecondPoint;
            }

            if (this.GetStartPoint() == null)
            {
                this.bendFavoriteLoader.Settings = PlacementStep.FirstPoint;
            }
        }
        else
        {
            if (this.GetBasePlane() == null)
            {
                this.bendFavoriteLoader.Settings = PlacementStep.FirstFace;
            }

            if (this.GetStartPoint() == null)
            {
                this.bendFavoriteLoader.Settings = PlacementStep.FirstPoint;
            }
        }

        // The rows and inputs are locked or unlocked even while isUpdating is set, so the controls
        // match the mode after Reload as well.
        switch (e)
        {
            // In this mode only the fourth row stays open. The insert type is fixed to
            // PointAndAngle, and only the third input is editable.
            case InsertMethod.Выбор:
                {
                    this.SetFirstRowLocked(true);
                    this.SetSecondRowLocked(true);
                    this.SetThirdRowLocked(true);
                    this.SetFourthRowLocked(false);
                    this.SetInsertType(InsertTypeKind.PointAndAngle);
                    this.SetModeSelectorEnabled(false);
                    this.SetCheckToggleEnabled(false);
                    this.SetFirstInputEnabled(false);
                    this.SetSecondInputEnabled(false);
                    this.SetThirdInputEnabled(true);
                    break;
                }
            // Only the third row is open. RefreshInputs runs before the second input is disabled,
            // so that final setting is not undone by the refresh.
            case InsertMethod.LineToLine:
                {
                    this.SetFirstRowLocked(true);
                    this.SetSecondRowLocked(true);
                    this.SetThirdRowLocked(false);
                    this.SetFourthRowLocked(true);
                    this.SetModeSelectorEnabled(true);
                    this.SetCheckToggleEnabled(true);
                    this.RefreshInputs();
                    this.SetSecondInputEnabled(false);
                    this.SetThirdInputEnabled(true);
                    break;
                }
            // The second and third rows are open, and both the second and third inputs are
            // editable.
            case InsertMethod.FaceToLine:
                {
                    this.SetFirstRowLocked(true);
                    this.SetSecondRowLocked(false);
                    this.SetThirdRowLocked(false);
                    this.SetFourthRowLocked(true);
                    this.SetModeSelectorEnabled(true);
                    this.SetCheckToggleEnabled(true);
                    this.RefreshInputs();
                    this.SetSecondInputEnabled(true);
                    this.SetThirdInputEnabled(true);
                    break;
                }
            // An InsertMethod value outside the three handled cases throws. Adding an enum member
            // requires a case here.
            default:
                throw new ArgumentOutOfRangeException(StringTable.Resource8(), e, null);
        }

        // The outward event is raised only for changes made by the user, not for those made by
        // Reload.
        if (this.isUpdating)
        {
            return;
        }

        InsertMethodChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Обработчик изменения типа вставки.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnInsertTypeChanged(object sender, InsertTypeKind e)
    {
        if (this.isUpdating)
        {
            return;
        }

        // The event carries the third parameter and both picked points read at the time of the
        // change. Either point may be null.
        InsertTypeChanged?.Invoke(this, new ParameterPointEventArgs(this.GetParameter(), this.GetStartPoint(), this.GetEndPoint()));
    }

    /// <summary>
    /// Третий параметр панели параметров.
    /// </summary>
    public Parameter GetParameter()
    {
        return this.parameterPanel.GetThirdParameter();
    }

    /// <summary>
    /// Активный параметр в зависимости от переключателя.
    /// </summary>
    /// <returns></returns>
    public Parameter GetActiveParameter()
    {
        return this.parameterPanel.GetCheckToggleValue() ? this.parameterPanel.GetFirstParameter() : this.parameterPanel.GetValueParameter();
    }

    public BaseDirection GetBaseDirection()
    {
        return this.modelSetupPanel.GetFourthRowDirection();
    }


    /// <summary>
    /// Второй параметр панели параметров.
    /// </summary>
    public Parameter GetSecondaryParameter()
    {
        return this.parameterPanel.GetSecondParameter();
    }

    /// <summary>
    /// Обрезка относительно объекта 
    /// </summary>
    public ModelObject GetModelObject()
    {
        return this.propertiesBuilder?.GetTrimObject();
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    /// <summary>
    /// Задает значение параметра Способ.
    /// </summary>
    /// <param name="value"></param>
    public void SetInsertMethod(InsertMethod value)
    {
        this.modelSetupPanel.SelectKind(value);
    }

    /// <summary>
    /// Заменяет объект первой строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetFirstRowObject(ModelObject value)
    {
        this.modelSetupPanel.ReplaceFirstRowObject(value);
    }

    /// <summary>
    /// Добавляет объект в первую строку.
    /// </summary>
    /// <param name="value"></param>
    public void AddFirstRowObject(ModelObject value)
    {
        this.modelSetupPanel.AppendFirstRowObject(value);
    }

    /// <summary>
    /// Заменяет объект второй строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetSecondRowObject(ModelObject value)
    {
        this.modelSetupPanel.ReplaceSecondRowObject(value);
    }

    /// <summary>
    /// Добавляет объект во вторую строку.
    /// </summary>
    /// <param name="value"></param>
    public void AddSecondRowObject(ModelObject value)
    {
        this.modelSetupPanel.AppendSecondRowObject(value);
    }

    /// <summary>
    /// Заменяет объект третьей строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetThirdRowObject(ModelObject value)
    {
        this.modelSetupPanel.ReplaceThirdRowObject(value);
    }

    /// <summary>
    /// Добавляет объект в третью строку.
    /// </summary>
    /// <param name="value"></param>
    public void AddThirdRowObject(ModelObject value)
    {
        this.modelSetupPanel.AppendThirdRowObject(value);
    }

    /// <summary>
    /// Заменяет объект четвертой строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetFourthRowObject(ModelObject value)
    {
        this.modelSetupPanel.ReplaceFourthRowObject(value);
    }

    /// <summary>
    /// Добавляет объект в четвертую строку.
    /// </summary>
    /// <param name="value"></param>
    public void AddFourthRowObject(ModelObject value)
    {
        this.modelSetupPanel.AppendFourthRowObject(value);
    }

    /// <summary>
    /// Обновляет изображения панели.
    /// </summary>
    public void ClearSelection()
    {
        this.modelSetupPanel.RefreshBitmaps();
    }

    /// <summary>
    /// Задает видимость первой строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetFirstRowVisible(bool value)
    {
        this.modelSetupPanel.SetFirstRowVisible(value);
    }

    /// <summary>
    /// Задает блокировку первой строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetFirstRowLocked(bool value)
    {
        this.modelSetupPanel.SetFirstRowLocked(value);
    }

    /// <summary>
    /// Задает видимость второй строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetSecondRowVisible(bool value)
    {
        this.modelSetupPanel.SetSecondRowVisible(value);
    }

    /// <summary>
    /// Задает блокировку второй строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetSecondRowLocked(bool value)
    {
        this.modelSetupPanel.SetSecondRowLocked(value);
    }

    /// <summary>
    /// Задает видимость третьей строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetThirdRowVisible(bool value)
    {
        this.modelSetupPanel.SetThirdRowVisible(value);
    }

    /// <summary>
    /// Задает блокировку третьей строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetThirdRowLocked(bool value)
    {
        this.modelSetupPanel.SetThirdRowLocked(value);
    }

    /// <summary>
    /// Задает видимость четвертой строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetFourthRowVisible(bool value)
    {
        this.modelSetupPanel.SetFourthRowVisible(value);
    }

    /// <summary>
    /// Задает блокировку четвертой строки.
    /// </summary>
    /// <param name="value"></param>
    public void SetFourthRowLocked(bool value)
    {
        this.modelSetupPanel.SetFourthRowLocked(value);
    }

    /// <summary>
    /// Задает точку привязки в панели объединения.
    /// </summary>
    /// <param name="value"></param>
    public void SetFixPoint(FixPointKind value)
    {
        this.joinPanel.SetFixPoint(value);
    }

    /// <summary>
    /// Задает значение параметра Тип.
    /// </summary>
    /// <param name="value"></param>
    public void SetInsertType(InsertTypeKind value)
    {
        this.parameterPanel.SetMode(value);
    }

    /// <summary>
    /// Задает значение переключателя панели параметров.
    /// </summary>
    /// <param name="value"></param>
    public void SetUseMinRadius(bool value)
    {
        this.parameterPanel.SetCheckToggleValue(value);
    }

    /// <summary>
    /// Задает значение поля ввода.
    /// </summary>
    /// <param name="value"></param>
    public void SetValueInput(double value)
    {
        this.parameterPanel.SetValueInput(value);
    }

    /// <summary>
    /// Задает первый параметр.
    /// </summary>
    /// <param name="value"></param>
    public void SetRadiusLimit(Parameter value)
    {
        this.parameterPanel.ApplyFirstParameter(value);
    }

    /// <summary>
    /// Сбрасывает первый параметр.
    /// </summary>
    /// <param name="value"></param>
    public void ClearFirstParameter(ModelObject value)
    {
        this.parameterPanel.ApplyFirstParameter(null);
    }

    /// <summary>
    /// Сбрасывает первый параметр.
    /// </summary>
    /// <param name="value"></param>
    public void ClearFirstParameter(TopolReference value)
    {
        this.parameterPanel.ApplyFirstParameter(null);
    }

    /// <summary>
    /// Задает второй параметр.
    /// </summary>
    /// <param name="value"></param>
    public void SetOpenAngle(Parameter value)
    {
        this.parameterPanel.ApplySecondParameter(value);
    }

    /// <summary>
    /// Задает третий параметр.
    /// </summary>
    /// <param name="value"></param>
    public void SetProfileRotation(Parameter value)
    {
        this.parameterPanel.ApplyThirdParameter(value);
    }

    /// <summary>
    /// Задает доступность второго поля ввода.
    /// </summary>
    /// <param name="value"></param>
    public void SetSecondInputEnabled(bool value)
    {
        this.parameterPanel.SetSecondInputEnabled(value);
    }

    /// <summary>
    /// Задает доступность первого поля ввода.
    /// </summary>
    /// <param name="value"></param>
    public void SetFirstInputEnabled(bool value)
    {
        this.parameterPanel.SetFirstInputEnabled(value);
    }

    /// <summary>
    /// Задает доступность третьего поля ввода.
    /// </summary>
    /// <param name="value"></param>
    public void SetThirdInputEnabled(bool value)
    {
        this.parameterPanel.SetThirdInputEnabled(value);
    }

    /// <summary>
    /// Задает доступность выбора типа.
    /// </summary>
    /// <param name="value"></param>
    public void SetModeSelectorEnabled(bool value)
    {
        this.parameterPanel.SetModeSelectorEnabled(value);
    }

    /// <summary>
    /// Задает доступность переключателя.
    /// </summary>
    /// <param name="value"></param>
    public void SetCheckToggleEnabled(bool value)
    {
        this.parameterPanel.SetCheckToggleEnabled(value);
    }

    /// <summary>
    /// Обновляет поля ввода панели параметров.
    /// </summary>
    public void RefreshInputs()
    {
        this.parameterPanel.RefreshInputs();
    }

    /// <summary>
    /// Обновляет вводимые данные или загружает вводимые данных из документа.
    /// </summary>
    public void Reload()
    {
        this.isUpdating = true;
        this.SetInsertMethod(this.bendFavoriteLoader.RadiusMode);
        this.SetFixPoint(this.bendFavoriteLoader.CurrentState.GetFixPoint());
        this.SetInsertType(this.bendFavoriteLoader.InsertType);
        this.SetUseMinRadius(this.bendFavoriteLoader.UseMinRadius);
        this.SetRadiusLimit(this.bendFavoriteLoader.RadiusLimit);
        this.SetOpenAngle(this.bendFavoriteLoader.OpenAngle);
        this.SetProfileRotation(this.bendFavoriteLoader.ProfileRotation);
        // The selector receives the loader's current model and that model's profile. Either may be
        // null here.
        this.profileSelector.SetModel(this.bendFavoriteLoader?.CurrentModel,
            this.bendFavoriteLoader?.CurrentModel?.GetProfile());

        this.isUpdating = false;
    }

    /// <summary>
    /// Получает модельный объект первой строки.
    /// </summary>
    /// <value>Модальный объект.</value>
    private ModelObject GetFirstRowObject()
    {
        return this.modelSetupPanel.FirstRowObject;
    }

    /// <summary>
    /// Получает модельный объект второй строки.
    /// </summary>
    /// <value>Модальный объект.</value>
    private ModelObject GetSecondRowObject()
    {
        return this.modelSetupPanel.SecondRowObject;
    }

    /// <summary>
    /// Получает модельный объект третьей строки.
    /// </summary>
    /// <value>Модальный объект.</value>
    private ModelObject GetThirdRowObject()
    {
        return this.modelSetupPanel.ThirdRowObject;
    }

    /// <summary>
    /// Получает модельный объект четвертой строки.
    /// </summary>
    /// <value>Модальный объект.</value>
    private ModelObject GetFourthRowObject()
    {
        return this.modelSetupPanel.FourthRowObject;
    }

    /// <summary>
    /// Первая выбранная точка.
    /// </summary>
    public ModelPoint3D GetStartPoint()
    {
        var obj = this.GetFirstRowObject() as Object3D;
        var basePoint = (obj is null ? null : global::a.PickedPoint.Get(obj));
        return basePoint as ModelPoint3D;
    }

    /// <summary>
    /// Вторая выбранная точка.
    /// </summary>
    public ModelPoint3D GetEndPoint()
    {
        var obj = this.GetSecondRowObject() as Object3D;
        var basePoint = (obj is null ? null : global::a.PickedPoint.Get(obj));
        return basePoint as ModelPoint3D;
    }

    /// <summary>
    /// Вектор.
    /// </summary>
    public ModelPoint3D GetCenterPoint()
    {
        var obj = this.GetThirdRowObject() as Object3D;
        var basePoint = (obj is null ? null : global::a.PickedPoint.Get(obj));
        return basePoint as ModelPoint3D;
    }

    /// <summary>
    /// Плоскость.
    /// </summary>
    public ModelPlane GetBasePlane()
    {
        ModelPlane point = null;
        if (this.GetFourthRowObject() != null)
        {
            switch (this.GetFourthRowObject())
            {
                case Workplane _:
                    point = (this.GetFourthRowObject() as Workplane)?.Geometry.Plane;
                    break;
                case TopolReference _:
                    // The type is checked again so the face test applies only to the referenced
                    // topology.
                    if (this.GetFourthRowObject() is TopolReference topolReference
                        && topolReference.Topol is ModelFace)
                    {
                        point = (topolReference.Topol as ModelFace)?.Geometry.Plane;
                    }

                    break;
            }
        }

        return point;
    }

    /// <summary>
    /// Обработчик изменения способа
    /// </summary>
    public event EventHandler<InsertMethod> InsertMethodChanged;

    /// <summary>
    /// Обработчик изменения точки привязки.
    /// </summary>
    public event EventHandler<FixPointKind> FixPointChanged;

    /// <summary>
    /// Обработчик изменения выбранных элементов
    /// </summary>
    public event EventHandler<PointPickedArgs> PointPicked;

    /// <summary>
    /// Обработчик изменения типа вставки.
    /// </summary>
    public event EventHandler<ParameterPointEventArgs> InsertTypeChanged;

    /// <summary>
    /// Обработчик изменения данных строк.
    /// </summary>
    public event EventHandler<DataChangedEventArgs> DataChanged;

    /// <summary>
    /// Обработчик обновления данных из избранного.
    /// </summary>
    public event EventHandler Refreshed;


    /// <summary>
    /// Обработчик изменения состояния строк.
    /// </summary>
    public event EventHandler StateChanged;

    /// <summary>
    /// Обработчик изменения значения контролов.
    /// </summary>
    public event EventHandler<DataChangedEventArgs> ValuesChanged;

    /// <summary>
    /// Обработчик изменения значения контролов.
    /// </summary>
    public event EventHandler<StateChangedEventArgs> ValuesStateChanged;

    /// <summary>
    /// Обработчик изменения первой точки.
    /// </summary>
    public event EventHandler<DataChangedEventArgs> FirstPointChanged;

    /// <summary>
    /// Обработчик изменения первой точки.
    /// </summary>
    public event EventHandler<StateChangedEventArgs> FirstPointStateChanged;

    /// <summary>
    /// Обработчик изменений базовой плоскости.
    /// </summary>
    public event EventHandler<DataChangedEventArgs> BasePlaneChanged;

    /// <summary>
    /// Обработчик изменений базовой плоскости.
    /// </summary>
    public event EventHandler<StateChangedEventArgs> BasePlaneStateChanged;

    /// <summary>
    /// Обработчик изменения второй точки.
    /// </summary>
    public event EventHandler<DataChangedEventArgs> SecondPointChanged;

    /// <summary>
    /// Обработчик изменения второй точки.
    /// </summary>
    public event EventHandler<StateChangedEventArgs> SecondPointStateChanged;

    /// <summary>
    /// Обработчик нажатия на строку панели.
    /// </summary>
    public event EventHandler RowSelectionRequested;

    /// <summary>
    /// Обработчик изменения переключателя.
    /// </summary>
    public event EventHandler<bool> CheckToggleChanged;

    /// <summary>
    /// Обработчик изменения первого параметра.
    /// </summary>
    public event EventHandler<Parameter> FirstParameterChanged;

    /// <summary>
    /// Обработчик изменения параметра значения.
    /// </summary>
    public event EventHandler<Parameter> ValueParameterChanged;

    /// <summary>
    /// Обработчик изменения второго параметра.
    /// </summary>
    public event EventHandler<Parameter> SecondParameterChanged;

    /// <summary>
    /// Обработчик изменения третьего параметра.
    /// </summary>
    public EventHandler<PointMovedArgs> ModelPointChanged;

    /// <summary>
    /// Обработчик изменения свойств профиля 
    /// </summary>
    public event EventHandler EditProfileRequested;

    /// <summary>
    /// Lets a caller suppress outward events and saving while it changes controls itself. The
    /// caller must reset the flag; nothing here clears it except Reload.
    /// </summary>
    public void SetUpdating(bool value) => isUpdating = value;



    /// <summary>
    /// Row data and state events are forwarded without checking isUpdating, so they also reach
    /// subscribers during Reload.
    /// </summary>
    private void OnFirstRowDataChanged(object sender, DataChangedEventArgs e)
    {
        this.DataChanged?.Invoke(sender,
            e);
    }

    private void OnSecondRowDataChanged(object sender, DataChangedEventArgs e)
    {
        this.DataChanged?.Invoke(sender,
            e);
    }

    private void OnThirdRowDataChanged(object sender, DataChangedEventArgs e)
    {
        this.DataChanged?.Invoke(sender,
            e);
    }

    private void OnFourthRowDataChanged(object sender, DataChangedEventArgs e)
    {
        this.DataChanged?.Invoke(sender,
            e);
    }

    private void OnFirstRowStateChanged(object sender, StateChangedEventArgs e)
    {
        this.StateChanged?.Invoke(sender,
            e);
    }

    private void OnSecondRowStateChanged(object sender, StateChangedEventArgs e)
    {
        this.StateChanged?.Invoke(sender,
            e);
    }

    private void OnThirdRowStateChanged(object sender, StateChangedEventArgs e)
    {
        this.StateChanged?.Invoke(sender,
            e);
    }

    private void OnFourthRowStateChanged(object sender, StateChangedEventArgs e)
    {
        this.StateChanged?.Invoke(sender,
            e);
    }

    /// <summary>
    /// The placement step is set before RowSelectionRequested is raised, so subscribers read the
    /// step that matches the clicked row.
    /// </summary>
    private void OnFirstRowClicked(object sender, EventArgs e)
    {
        this.bendFavoriteLoader.Settings = PlacementStep.FirstPoint;
        this.RowSelectionRequested?.Invoke(sender, e);
    }

    private void OnSecondRowClicked(object sender, EventArgs e)
    {
        this.bendFavoriteLoader.Settings = PlacementStep.SecondPoint;
        this.RowSelectionRequested?.Invoke(sender, e);
    }

    /// <summary>
    /// The third row corresponds to the origin point step, and the fourth row to the face step.
    /// </summary>
    private void OnThirdRowClicked(object sender, EventArgs e)
    {
        this.bendFavoriteLoader.Settings = PlacementStep.OriginPoint;
        this.RowSelectionRequested?.Invoke(sender, e);
    }

    private void OnFourthRowClicked(object sender, EventArgs e)
    {
        this.bendFavoriteLoader.Settings = PlacementStep.FirstFace;
        this.RowSelectionRequested?.Invoke(sender, e);
    }

    private void OnEditProfileRequested(object sender, EventArgs e)
    {
        // The sender is replaced by this window, so subscribers see the editor rather than the
        // selector panel.
        this.EditProfileRequested?.Invoke(this, e);
    }

    /// <summary>
    /// Any change in the setup panel writes the whole loader to the favourite, not only the changed
    /// property.
    /// </summary>
    private void OnSetupPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        this.SaveFavorite(this.bendFavoriteLoader);
    }

    private void OnJoinDataChanged(object sender, JoinChangedEventArgs e)
    {
        this.SaveFavorite(this.bendFavoriteLoader);
    }

    private void OnParametersPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        this.SaveFavorite(this.bendFavoriteLoader);
    }

    private void OnProfileDataChanged(object sender, ProfileChangedEventArgs e)
    {
        this.SaveFavorite(this.bendFavoriteLoader);
    }
}
