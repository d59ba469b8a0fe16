using A;
using BindingEntry = A.Connections.BindingEntry;
using ParameterBinder = A.Connections.ParameterBinder;
using H;
using h;
using App.Strings;
using RodConnections;
using RodConnectionCommands;
using System.Globalization;
using System.Linq;
using NumberStyles = System.Globalization.NumberStyles;
using TFlex.Model;
using TFlex.Dialogs;
using a;

namespace ParameterDialogs
{
    /// <summary>
    /// Панель параметров профиля для выбранного соединения.
    /// </summary>
    public class SecondaryParameterPanel : DialogPageBase
    {
        /// <summary>
        /// Половина элемента - параметр группы профилей, выездающая вправо.
        /// </summary>
        private ParameterBinding2 firstBinding;

        private ParameterBinding2 secondBinding;

        /// <summary>
        /// Положение профиля половины профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        private ParameterBinding2 thirdBinding;
        
        private ParameterBinding2 fourthBinding;

        /// <summary>
        /// Тип профиля - параметр группы профилей, выездающая вправо.
        /// </summary>
        private ParameterBinding2 fifthBinding;

        /// <summary>
        /// Тип профиля - параметр группы профилей, выездающая вправо.
        /// </summary>
        private ParameterBinding2 sixthBinding;

        /// <summary>
        /// Создаёт панель параметров профиля соединительного элемента.
        /// </summary>
        /// <param name="mres">
        /// Ресурс для сообщения.
        /// </param>
        /// <param name="verticalRod">
        /// Верхняя стойка, профиль которой отображается в интерфейсе.
        /// </param>
        public SecondaryParameterPanel(ParameterBinder mres, ConnectionViewModel verticalRod)
            : base(mres, verticalRod, UiStrings.StringResource23)
        {
        }

        #region Стойки

        /// <summary>
        /// Верхняя стойка, профиль которой отображается в интерфейсе.
        /// </summary>
        private ConnectionViewModel ConnectionModel()
            => model as ConnectionViewModel;

        #endregion
        #region Параметры элементов мнемосхемы

        /// <summary>
        /// Ширина профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        public Parameter BuildLayout()
            => firstValue;

        /// <summary>
        /// Ширина профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        public Parameter SecondParameter()
            => secondValue;

        /// <summary>
        /// Высота профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        public Parameter CreateRangeSettings()
            => thirdValue;

        /// <summary>
        /// Высота профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        public Parameter FourthParameter()
            => fourthValue;

        /// <summary>
        /// Ширина профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        public Parameter FifthParameter()
            => fifthValue;

        /// <summary>
        /// Ширина профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        public Parameter SixthParameter()
            => sixthValue;

        /// <summary>
        /// Ширина профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        private readonly Parameter
            firstValue = new Parameter(0.0),
            secondValue = new Parameter(0.0);

        /// <summary>
        /// Высота профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        private readonly Parameter
            thirdValue = new Parameter(0.0),
            fourthValue = new Parameter(0.0);

        /// <summary>
        /// Ширина профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        private readonly Parameter
            fifthValue = new Parameter(0.0),
            sixthValue = new Parameter(0.0);

        #endregion
        #region Управление группой профилей

        /// <summary>
        /// Переключает интерфейс для выбранного вида соединительного элемента.
        /// </summary>
        public void SyncCheckBoxes()
        {
            // Checks SelectedRecords for null, but the category itself comes from Width().
            if (ConnectionModel()?.SelectedRecords() == null)
            {
                return;
            }

            // The third binding is enabled only for GroupB and the fifth only for GroupC; GroupA
            // enables neither.
            var type = ConnectionModel().Width();

            if (thirdBinding != null)
            {
                context.A(thirdBinding, type == Category.GroupB);
            }

            if (fifthBinding != null)
            {
                context.A(fifthBinding, type == Category.GroupC);
            }
        }

        #endregion
        #region Управление интерфейсом

        /// <summary>
        /// Обработчик изменения назначения профиля.
        /// </summary>
        /// <param name="_">Инициатор изменения выбора.</param>
        protected override void OnTextInputChanged(object _,
                                                   SelectControlItemChangedEventArgs e)
        {
            // Ignores changes raised while Refresh fills the lists, so filling does not write back
            // into the model.
            if (suppressEvents == true)
            {
                return;
            }

            if (e.SelectedItem?.Tag is string id)
            {
                ConnectionModel().SelectedRecords().b(id);
            }
        }

        /// <summary>
        /// Обработчик изменения назначения профиля.
        /// </summary>
        /// <param name="_">Инициатор изменения выбора.</param>
        protected override void OnSecondInputChanged(object _,
                                                     SelectControlItemChangedEventArgs e)
        {
            if (suppressEvents == true)
            {
                return;
            }

            // Parsing uses the same fixed culture that FillSelectors uses for formatting. A tag
            // that fails to parse is ignored.
            if (e.SelectedItem?.Tag is string offset
                && double.TryParse(offset,
                                   NumberStyles.Float,
                                   new CultureInfo(StringTable.GetString306()),
                                   out var result))
            {
                ConnectionModel().SelectedRecords().A(result);
            }
        }

        /// <summary>
        /// Обработчик изменения назначения профиля.
        /// </summary>
        /// <param name="_">Инициатор изменения выбора.</param>
        protected override void OnSelectorChanged(object _,
                                                  SelectControlItemChangedEventArgs e)
        {
            if (suppressEvents == true)
            {
                return;
            }

            // A tag that is not an integer leaves the model unchanged.
            if (e.SelectedItem?.Tag is string index
                && int.TryParse(index,
                                NumberStyles.Integer,
                                new CultureInfo(StringTable.GetString306()),
                                out var result))
            {
                ConnectionModel().SelectedRecords().a(result);
            }
        }

        #endregion
        #region Создание и обновление интерфейса

        /// <summary>
        /// Создаёт и возвращает интерфейс панели.
        /// </summary>
        /// <returns>
        /// Интерфейс панели.
        /// </returns>
        protected override BaseControl CreatePreviewControl()
        {
            var header = new BuildContext();

            // Six matches the count of entries below; each ref field is assigned by context.A.
            detailEditor = new ControlBuilder(header, ParameterBinder.B(), 6, ParameterBinder.b());
            detailEditor.A(new BindingEntry[]{
                        context.A(StringTable.GetString68(),
                                  string.Empty,
                                  BuildLayout(),
                                  new BoxedValue(StringTable.GetString68()),
                                  ref firstBinding),

                        context.A(StringTable.GetString69(),
                                  string.Empty,
                                  SecondParameter(),
                                  new BoxedValue(StringTable.GetString69()),
                                  ref secondBinding),


                       context.A(StringTable.GetString70(),
                                 string.Empty,
                                 CreateRangeSettings(),
                                 new BoxedValue(StringTable.GetString70()),
                                 ref thirdBinding),

                       context.A(StringTable.GetString71(),
                                 string.Empty,
                                 FourthParameter(),
                                 new BoxedValue(StringTable.GetString71()),
                                 ref fourthBinding),

                       context.A(StringTable.GetString72(),
                                 string.Empty,
                                 FifthParameter(),
                                 new BoxedValue(StringTable.GetString72()),
                                 ref fifthBinding),

                       context.A(StringTable.GetString67(),
                                 string.Empty,
                                 SixthParameter(),
                                 new BoxedValue(StringTable.GetString67()),
                                 ref sixthBinding)
                });

            return Q.FrameFactory.A(UiStrings.StringResource22,
                                    detailEditor.A());
        }

        /// <summary>
        /// Обновляет интерфейс на основе значений соединения.
        /// </summary>
        public void Refresh()
        {
            if (suppressEvents)
            {
                return;
            }

            // The finally block clears suppressEvents even when an exception is thrown.
            suppressEvents = true;

            try
            {
                BindParameters();
                FillSelectors();

                // SyncControlStates clears suppressEvents on exit, so SyncCheckBoxes runs with events
                // no longer suppressed.
                SyncControlStates();
                SyncCheckBoxes();
            }
            finally
            {
                suppressEvents = false;
            }
        }

        /// <summary>
        /// Обновляет интерфейс на основе значений соединения.
        /// </summary>
        protected override void SyncControlStates()
        {
            base.SyncControlStates();

            suppressEvents = true;

            try
            {
                secondOption.IsChecked = ConnectionModel().IsFrozen();
            }
            finally
            {
                suppressEvents = false;
            }
        }

        /// <summary>
        /// Only the visibility of secondOption changes; its checked state is still set by
        /// SyncControlStates.
        /// </summary>
        public void SetVisible(bool v)
        {
            secondOption.IsVisible = v;
        }


        /// <summary>
        /// Обновляет элементы интерфейса в соответствии со значениями модели.
        /// </summary>
        private void BindParameters()
        {
            if (ConnectionModel()?.SelectedRecords() != null)
            {
                firstBinding?.A(ConnectionModel().SelectedRecords().g());
                secondBinding?.A(ConnectionModel().SelectedRecords().H());

                thirdBinding?.A(ConnectionModel().SelectedRecords().h());
                fourthBinding?.A(ConnectionModel().SelectedRecords().I());
                fifthBinding?.A(ConnectionModel().SelectedRecords().i());

                sixthBinding?.A(ConnectionModel().SelectedRecords().G());
            }
        }

        /// <summary>
        /// Обновляет интерфейс согласно состоянию выбранного элемента.
        /// </summary>
        private void FillSelectors()
        {
            // Nothing is filled when the model or SelectedRecords is null. The value
            // is read before the list is cleared.
            if (ConnectionModel()?.SelectedRecords() == null)
            {
                return;
            }

            var type = ConnectionModel().SelectedRecords().D().ToString();

            selector.Items.Clear();

            // The cast selects the RodViewModelBase versions of Synonyms, Aliases and Keywords.
            CollectionHelper.A(selector.Items,
                               ((RodViewModelBase)ConnectionModel())
                                   .Synonyms()
                                   .Select(_ => _.Value)
                                   .ToList());

            ControlValueSetter.A(selector, type);

            // The selector is disabled and only displays the current value.
            selector.IsEnabled = false;
            if (firstInput.A() is SelectControl firstList)
            {
                firstList.Items.Clear();

                CollectionHelper.A(firstList.Items,
                                   ((RodViewModelBase)ConnectionModel())
                                       .Aliases()
                                       .Select(_ => _.Value)
                                       .ToList());

                ControlValueSetter.A(firstList, ConnectionModel().SelectedRecords().c());
            }

            if (secondInput.A() is SelectControl secondList)
            {
                secondList.Items.Clear();

                CollectionHelper.A(secondList.Items,
                                   ((RodViewModelBase)ConnectionModel())
                                       .Keywords()
                                       .Select(_ => _.Value)
                                       .ToList());

                // The same culture is used as in the parse in OnSecondInputChanged, so the
                // formatted text matches the item tags.
                ControlValueSetter.A(secondList, ConnectionModel().SelectedRecords().d().ToString(new System.Globalization.CultureInfo(StringTable.GetString306())));
            }
        }

        #endregion
    }
}
