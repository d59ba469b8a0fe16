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
    public class BasicParameterPanel : FileTabBase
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
        public BasicParameterPanel(ServiceContainer mres, ParameterBinder mrs, SectionViewModel verticalRod)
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
        private SectionViewModel SectionModel()
            => Provider as SectionViewModel;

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
                            options.A(StringTable.GetString64(),
                                      StringTable.GetString576(),
                                      FirstParameter(),
                                      new BoxedValue(StringTable.GetString64()),
                                      ref firstBinding),

                            options.A(StringTable.GetString111(),
                                      StringTable.GetString577(),
                                      SecondParameter(),
                                      new BoxedValue(StringTable.GetString111()),
                                      ref secondBinding),

                            options.A(StringTable.GetString66(),
                                      StringTable.GetString578(),
                                      ThirdParameter(),
                                      new BoxedValue(StringTable.GetString66()),
                                      ref thirdBinding)
                });

            // Calls D() on the first two bindings right after creation; the third binding is left
            // as built.
            firstBinding?.D();
            secondBinding?.D();
        }

        /// <summary>
        /// Размещает на панели созданные элементы интерфейса.
        /// </summary>
        protected override void LayoutControls()
        {
            // Row 0 holds the base input panel and row 1 holds the extra bindings, so BuildContent
            // must already have created extraControl.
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
            // Returns early if a refresh is already running. This stops reentry when writing to
            // the bindings raises events.
            if (isUpdating)
            {
                return;
            }

            // The base refresh runs before the flag is set, so base state is up to date before
            // these bindings are written.
            base.Refresh();

            isUpdating = true;

            // The finally block clears the flag even if a model getter throws, so later refreshes
            // are not blocked.
            try
            {
                var vRod = SectionModel();
                // Without a model or Height object the bindings keep their previous values.
                if (vRod?.Height() != null)
                {
                    firstBinding?.A(vRod.Height().d());
                    secondBinding?.A(vRod.Height().E());

                    thirdBinding?.A(vRod.Height().e());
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
