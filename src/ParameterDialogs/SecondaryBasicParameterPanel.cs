using A;
using BindingEntry = A.Connections.BindingEntry;
using ParameterBinder = A.Connections.ParameterBinder;
using a;
using c;
using App.Strings;
using RodConnections;
using RodConnectionCommands;
using TFlex.Dialogs;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// Панель настройки положения пересечения двух параметров.
    /// </summary>
    public class SecondaryBasicParameterPanel : FileTabBase
    {
        /// <summary>
        /// Положение профиля относительно проекции - постоянный параметр.
        /// </summary>
        private ParameterBinding2 firstBinding;

        /// <summary>
        /// Положение профиля относительно проекции - относительный параметр.
        /// </summary>
        private ParameterBinding2 secondBinding;

        /// <summary>
        /// Положение профиля относительно проекции - формула.
        /// </summary>
        private ParameterBinding2 thirdBinding;

        /// <summary>
        /// Создаёт панель параметров профиля соединительного элемента.
        /// </summary>
        /// <param name="mres">
        /// Ресурс для сообщения.
        /// </param>
        /// <param name="verticalRod">
        /// Верхняя стойка, профиль которой отображается в интерфейсе.
        /// </param>
        public SecondaryBasicParameterPanel(ServiceContainer mres, ParameterBinder mrs, ConnectionViewModel verticalRod)
            : base(mres,
                   mrs,
                   verticalRod,
                   StringTable.GetString575())
        {
        }

        #region Стойки

        /// <summary>
        /// Верхняя стойка, профиль которой отображается в интерфейсе.
        /// </summary>
        private ConnectionViewModel ConnectionModel()
            => Provider as ConnectionViewModel;

        #endregion
        #region Параметры элементов мнемосхемы

        /// <summary>
        /// Положение профиля относительно фоновой мнемосхемы.
        /// </summary>
        private readonly Parameter firstValue = new Parameter(0.0);
        /// <summary>
        /// Положение профиля относительно фоновой мнемосхемы.
        /// </summary>
        private readonly Parameter secondValue = new Parameter(0.0);
        /// <summary>
        /// Положение профиля относительно фоновой мнемосхемы.
        /// </summary>
        private readonly Parameter thirdValue = new Parameter(0.0);

        /// <summary>
        /// Положение профиля относительно фоновой мнемосхемы.
        /// </summary>
        public Parameter FirstParameter()
            => firstValue;

        /// <summary>
        /// Положение профиля относительно фоновой мнемосхемы.
        /// </summary>
        public Parameter SecondParameter()
            => secondValue;

        /// <summary>
        /// Положение профиля относительно фоновой мнемосхемы.
        /// </summary>
        public Parameter ThirdParameter()
            => thirdValue;

        #endregion
        #region Создание интерфейса

        /// <summary>
        /// Создаёт интерфейс для получения параметров профиля.
        /// </summary>
        protected override void BuildContent()
        {
            var labelContainer = new BuildContext();

            extraControl = new ControlBuilder(labelContainer,
                                              ParameterBinder.a(),
                                              3,
                                              ParameterBinder.C());
            extraControl.A(new BindingEntry[]{
                            options.A(StringTable.GetString320(),
                                      StringTable.GetString579(),
                                      FirstParameter(),
                                      new BoxedValue(StringTable.GetString320()),
                                      ref firstBinding),

                            options.A(StringTable.GetString64(),
                                      StringTable.GetString576(),
                                      SecondParameter(),
                                      new BoxedValue(StringTable.GetString64()),
                                      ref secondBinding),

                            options.A(StringTable.GetString66(),
                                      StringTable.GetString578(),
                                      ThirdParameter(),
                                      new BoxedValue(StringTable.GetString66()),
                                      ref thirdBinding)
                });

            // The first two bindings are first set with false; UpdateAvailability below then sets
            // the second binding again.
            options.a(firstBinding, false);
            options.a(secondBinding, false);

            // The first binding's state is set only at build time. The second and third bindings
            // are recomputed on every refresh.
            UpdateAvailability();
        }

        private void UpdateAvailability()
        {
            // The flag is true only when a model exists, has SelectedRecords and
            // IsAlternateKind(Layout()) holds. With no model, both bindings are switched off.
            var vRod = ConnectionModel() is ConnectionViewModel rod
                       && rod.SelectedRecords() != null
                       && ConnectionViewModel.IsAlternateKind(rod.Layout());

            // These null checks guard against UpdateAvailability running before BuildContent has
            // assigned the bindings.
            if (secondBinding != null)
            {
                options.A(secondBinding, vRod);
            }
                
            if (thirdBinding != null)
            {
                options.A(thirdBinding, vRod);
            }
        }

        /// <summary>
        /// Размещает на панели созданные элементы интерфейса.
        /// </summary>
        protected override void LayoutControls()
        {
            grid.SetControl(0, 0, inputPanel.A());
            grid.SetControl(1, 0, extraControl.A());
        }

        #endregion
        #region Управление интерфейсом

        /// <summary>
        /// Обновляет интерфейс на основе значений соединения.
        /// </summary>
        public override void Refresh()
        {
            // Blocks reentry from events that are raised while the bindings are written.
            if (isUpdating)
            {
                return;
            }

            // Base refresh runs outside the guard, before the flag is set.
            base.Refresh();

            isUpdating = true;

            try
            {
                if (ConnectionModel() is ConnectionViewModel rod
                    && rod.SelectedRecords() != null)
                {
                    firstBinding?.A(rod.SelectedRecords().E());
                    secondBinding?.A(rod.SelectedRecords().e());

                    thirdBinding?.A(rod.SelectedRecords().f());

                    // Availability is recomputed after the values are written and only when
                    // SelectedRecords exists; otherwise the previous state stays.
                    UpdateAvailability();
                }
            }
            finally
            {
                isUpdating = false;
            }
        }

        #endregion
    }
}
