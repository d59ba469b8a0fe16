using System.Linq;
using A;
using BindingEntry = A.Connections.BindingEntry;
using ParameterBinder = A.Connections.ParameterBinder;
using a;
using H;
using h;
using App.Strings;
using RodConnections;
using RodConnectionCommands;
using TFlex.Dialogs;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// Панель параметров профиля для выбранного соединения.
    /// </summary>
    public class PrimaryParameterPanel : DialogPageBase
    {
        /// <summary>
        /// Половина элемента - параметр группы профилей, выездающая вправо.
        /// </summary>
        private ParameterBinding2 firstBinding;

        /// <summary>
        /// Положение профиля половины профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        private ParameterBinding2 secondBinding;

        /// <summary>
        /// Тип профиля - параметр группы профилей, выездающая вправо.
        /// </summary>
        private ParameterBinding2 thirdBinding;

        /// <summary>
        /// Ширина профиля - параметр группы профилей,
        /// выездающая вправо.
        /// </summary>
        private ParameterBinding2 fourthBinding;

        /// <summary>
        /// Половина элемента - параметр группы профилей, выездающая влево.
        /// </summary>
        private ParameterBinding2 fifthBinding;

        /// <summary>
        /// Высота профиля - параметр группы профилей,
        /// выездающая вправо.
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
        public PrimaryParameterPanel(ParameterBinder mres, SectionViewModel verticalRod)
            : base(mres, verticalRod, UiStrings.StringResource23)
        {
        }

        #region Стойки

        /// <summary>
        /// Верхняя стойка, профиль которой отображается в интерфейсе.
        /// </summary>
        private SectionViewModel SectionModel()
            => model as SectionViewModel;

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
            // Returns early when there is no model or no Height object, leaving both bindings in
            // their current state.
            if (SectionModel()?.Height() == null)
            {
                return;
            }

            // Each binding is enabled for one category only: the third for GroupA and the fifth
            // for GroupB. GroupC enables neither.
            var type = SectionModel().Height().b();

            if (thirdBinding != null)
            {
                context.A(thirdBinding, type == Category.GroupA);
            }
            
            if (fifthBinding != null)
            {
                context.A(fifthBinding, type == Category.GroupB);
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
            // Selections whose Tag is missing or is not a string are ignored.
            if (e.SelectedItem?.Tag is string id)
            {
                SectionModel().Height().a(id);
            }
        }

        /// <summary>
        /// Обработчик изменения назначения профиля.
        /// </summary>
        /// <param name="_">Инициатор изменения выбора.</param>
        protected override void OnSecondInputChanged(object _,
                                                     SelectControlItemChangedEventArgs e)
        {
            // The Tag is parsed with a fixed culture from the string table rather than the user's
            // culture, so the decimal separator matches the one FillSelectors used when it
            // formatted the value.
            if (e.SelectedItem?.Tag is string offset
                && double.TryParse(offset,
                                   System.Globalization.NumberStyles.Float,
                                   new System.Globalization.CultureInfo(StringTable.GetString306()),
                                   out var result))
            {
                SectionModel().Height().A(result);
            }
        }

        /// <summary>
        /// Обработчик изменения назначения профиля.
        /// </summary>
        /// <param name="_">Инициатор изменения выбора.</param>
        protected override void OnSelectorChanged(object _,
                                                  SelectControlItemChangedEventArgs e)
        {
            // Integer tags are parsed with the same fixed culture; a tag that is not an integer is
            // ignored.
            if (e.SelectedItem?.Tag is string index
                && int.TryParse(index,
                                System.Globalization.NumberStyles.Integer,
                                new System.Globalization.CultureInfo(StringTable.GetString306()),
                                out var result))
            {
                SectionModel().Height().a(result);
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

            // Six is the number of binding entries passed below; the entries are built in this
            // order and each ref field is set by its context.A call.
            detailEditor = new ControlBuilder(header, ParameterBinder.B(), 6, ParameterBinder.b());
            detailEditor.A(new BindingEntry[]{
                       context.A(StringTable.GetString69(),
                                 string.Empty,
                                 BuildLayout(),
                                 new BoxedValue(StringTable.GetString69()),
                                 ref firstBinding),

                       context.A(StringTable.GetString70(),
                                 string.Empty,
                                 SecondParameter(),
                                 new BoxedValue(StringTable.GetString70()),
                                 ref secondBinding),

                       context.A(StringTable.GetString100(),
                                 string.Empty,
                                 CreateRangeSettings(),
                                 new BoxedValue(StringTable.GetString100()),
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
            // Reentry guard: setting values on controls can raise change events that lead back to
            // Refresh, and this flag stops that loop.
            if (suppressEvents)
            {
                return;
            }

            // No try/finally here: an exception in any step leaves suppressEvents set, and every
            // later Refresh then returns at once.
            suppressEvents = true;

            // Values are pushed to the bindings first; the lists are filled next; enabled and
            // checked states are applied last, after the controls hold current data.
            BindParameters();
            FillSelectors();

            SyncControlStates();
            SyncCheckBoxes();

            suppressEvents = false;
        }

        /// <summary>
        /// Обновляет интерфейс на основе значений соединения.
        /// </summary>
        protected override void SyncControlStates()
        {
            base.SyncControlStates();

            // SyncControlStates clears suppressEvents in its finally block even when Refresh set
            // it. Events raised by SyncCheckBoxes in Refresh are therefore not suppressed.
            suppressEvents = true;

            try
            {
                secondOption.IsChecked = SectionModel().IsFrozen();
            }
            finally
            {
                suppressEvents = false;
            }
        }

        /// <summary>
        /// Обновляет элементы интерфейса в соответствии со значениями модели.
        /// </summary>
        private void BindParameters()
        {
            if (SectionModel()?.Height() != null)
            {
                // Each binding is null-checked because CreatePreviewControl may not have run yet.
                firstBinding?.A(SectionModel().Height().f());
                secondBinding?.A(SectionModel().Height().G());

                thirdBinding?.A(SectionModel().Height().g());
                fourthBinding?.A(SectionModel().Height().H());
                fifthBinding?.A(SectionModel().Height().h());

                sixthBinding?.A(SectionModel().Height().F());
            }
        }

        /// <summary>
        /// Обновляет интерфейс согласно состоянию выбранного элемента.
        /// </summary>
        private void FillSelectors()
        {
            if (SectionModel()?.Height() == null)
            {
                return;
            }

            // Clearing before adding prevents duplicate entries across repeated refreshes.
            selector.Items.Clear();

            CollectionHelper.A(selector.Items,
                               SectionModel()
                                   .Synonyms()
                                   .Select(_ => _.Value)
                                   .ToList());

            // The current value is selected after the list is filled, so it can match an existing
            // item.
            ControlValueSetter.A(selector,
                                 SectionModel()
                                     .Height()
                                     .c()
                                     .ToString());

            // The list is disabled after filling: it shows the current value but cannot be changed
            // here.
            selector.IsEnabled = false;
            // The input controls may not be SelectControl; in that case they are left untouched.
            if (firstInput.A() is SelectControl firstList)
            {
                firstList.Items.Clear();

                CollectionHelper.A(firstList.Items,
                                   SectionModel()
                                       .Aliases()
                                       .Select(_ => _.Value)
                                       .ToList());

                ControlValueSetter.A(firstList,
                                     SectionModel()
                                         .Height()
                                         .C());
            }

            if (secondInput.A() is SelectControl secondList)
            {
                secondList.Items.Clear();

                CollectionHelper.A(secondList.Items,
                                   SectionModel()
                                       .Keywords()
                                       .Select(_ => _.Value)
                                       .ToList());

                // The value is formatted with the same culture that OnSecondInputChanged uses for
                // parsing, so a selected item round-trips to the same number.
                ControlValueSetter.A(secondList,
                                     SectionModel()
                                         .Height()
                                         .D()
                                         .ToString(new System.Globalization.CultureInfo(StringTable.GetString306())));
            }
        }

        #endregion
    }
}
