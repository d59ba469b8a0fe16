/*
 * Builds a read-only preview of a bolt-hole array's parameters, with the same host, native window
 * and 1×1 grid wiring as the linear array panel. Drawing setup again waits for the host's Load
 * event, which opens and frames the drawing and then calls PopulateValues. Here the values come
 * from one LongholeArrayData: mode and insert position go through H.DistanceUnits, counts through
 * UnitConverter.A, and every hole value comes from the single GetHole() entry. PopulateKind and
 * ApplyKind take the kind name as a string from the caller, and CloseHost closes the drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TFlex.Dialogs;
using TFlex.Model;

namespace ParameterDialogs
{
    /// <summary>
    /// Представляет панель формы параметров массива отверстий.
    /// </summary>
    public class LongholeArrayFavoritePanel
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="LongholeArrayFavoritePanel"/>.
        /// </summary>
        /// <param name="arrayData">Задает данные массива отверстий.</param>
        public LongholeArrayFavoritePanel(BoltVariables.LongholeArrayData arrayData)
        {
            this.arrayData = arrayData;
            // Runs after arrayData is set, because the Load handler and every LayoutCalculator
            // read it.
            Initialize();
        }

        /// <summary>
        /// Данные массива отверстий.
        /// </summary>
        private BoltVariables.LongholeArrayData arrayData;

        /// <summary>
        /// Пользовательский интерфейс - элемент PropertyDialog.
        /// </summary>
        private I.HostControl hostControl;

        /// <summary>
        /// Окно winforms.
        /// </summary>
        private TFlex.Dialogs.NativeControl nativeControl;

        /// <summary>
        /// Контроллер NativeControl.
        /// </summary>
        private TFlex.Dialogs.GridControl gridControl;

        /// <summary>
        /// Получение/установка пользовательского интерфейса.
        /// </summary>
        /// <value>
        /// Пользовательский интерфейс.
        /// </value>
		private I.HostControl GetHostControl()
        {
            return hostControl;
        }

        /// <summary>
        /// Устанавливает пользовательский интерфейс.
        /// </summary>
        /// <param name="value">Значение для установки.</param>
		private void SetHostControl(I.HostControl value)
        {
            hostControl = value;
        }

        /// <summary>
        /// Получить/установить окно Winforms.
        /// </summary>
        /// <value>
        /// Окно winforms.
        /// </value>
		private TFlex.Dialogs.NativeControl GetNativeControl()
        {
            return nativeControl;
        }

        /// <summary>
        /// Установить окно Winforms.
        /// </summary>
        /// <param name="value">Значение для установки.</param>
		private void SetNativeControl(TFlex.Dialogs.NativeControl value)
        {
            nativeControl = value;
        }

        /// <summary>
        /// Получить/установить контроллер NativeControl.
        /// </summary>
        /// <value>
        /// Экземпляр контроллера GridControl.
        /// </value>
        public TFlex.Dialogs.GridControl GetGridControl()
        {
            // Returns the grid built in Initialize, which callers place into a dialog.
            return gridControl;
        }

        /// <summary>
        /// Установить свойство <see cref="GridControl"/>.
        /// </summary>
        /// <param name="value">Значение для установки.</param>
		public void SetGridControl(TFlex.Dialogs.GridControl value)
        {
            gridControl = value;
        }

        /// <summary>
        /// Суффиксы имен переменных выделения на форме.
        /// </summary>
        private List<string> kindNames = new List<string>() {
        Localization.StringTable.GetString3(),
        Localization.StringTable.GetString4(),
        Localization.StringTable.GetString5(),
        Localization.StringTable.GetString6(),
        Localization.StringTable.GetString7(),
        Localization.StringTable.GetString8(),
        Localization.StringTable.GetString9(),
        Localization.StringTable.GetString10(),
        Localization.StringTable.GetString11(),
        Localization.StringTable.GetString12(),
        Localization.StringTable.GetString13(),
        Localization.StringTable.GetString14(),
        Localization.StringTable.GetString15(),
        Localization.StringTable.GetString16(),
        Localization.StringTable.GetString17(),
        Localization.StringTable.GetString18(),
        Localization.StringTable.GetString19(),
        Localization.StringTable.GetString20(),
        Localization.StringTable.GetString21(),
        Localization.StringTable.GetString22(),
        Localization.StringTable.GetString23(),
        Localization.StringTable.GetString24() };
        /// <summary>
        /// Создание пользовательского интерфейса и таблицы формы.
        /// </summary>
        private void Initialize()
        {
            // The host is created first, because CreateNativeControl wraps it in the native
            // window.
            CreateHostControl();
            this.SetGridControl(CreateGridControl());
        }

        private void CreateHostControl()
        {
            this.SetHostControl(new I.HostControl());
            // Values are first pushed from this handler, once the host loads.
            this.GetHostControl().Load += OnHostControlLoad;
        }

        /// <summary>
        /// Создать таблицу файла ui.
        /// </summary>
		/// <returns>Созданная таблица ui.</returns> 
        private TFlex.Dialogs.GridControl CreateGridControl()
        {
            // One cell, holding only the native window.
            TFlex.Dialogs.GridControl gridControl = new TFlex.Dialogs.GridControl(Localization.StringTable.GetString25(), 1, 1);
            gridControl.SetControl(0, 0, CreateNativeControl());
            return gridControl;
        }

        /// <summary>
        /// Создать окно winforms.
        /// </summary>
		/// <returns>Созданное окно winforms.</returns>
        private TFlex.Dialogs.NativeControl CreateNativeControl()
        {
            // Only the first call configures and wraps the host, and later calls return the stored
            // NativeControl.
            if (GetNativeControl() == null)
            {
                GetHostControl().Dock = DockStyle.Fill;
                GetHostControl().BorderStyle = BorderStyle.FixedSingle;
                this.SetNativeControl(new TFlex.Dialogs.NativeControl(Localization.StringTable.GetString26(), new TFlex.Dialogs.WinFormsWindow(GetHostControl()), 180));
            }
            return this.GetNativeControl();
        }

        /// <summary>
        /// Обработчик события Load.
        /// </summary>
        /// <param name="sender">Событие.</param>
        /// <param name="e">Событие.</param>
        private void OnHostControlLoad(object sender, EventArgs e)
        {
            this.GetHostControl().OpenDrawing(Labels.LayoutSettings.By(), BoltOptions.DrawingStyles.Zr, true, true);
            // Editing is turned off, so the preview cannot be changed from the form.
            this.GetHostControl().SetEditable(false);
            this.GetHostControl().SetPage(Localization.StringTable.GetString27());
            this.GetHostControl().FitToDrawing();
            this.GetHostControl().Redraw();
            // The frame is computed from the host's client size as it is at this point, after the
            // fit.
            BoltLayouts.LayoutCalculator layoutCalculator = new BoltLayouts.LayoutCalculator(arrayData, this.GetHostControl().GetClientWidth(), this.GetHostControl().GetClientHeight());
            this.GetHostControl().SetWindow(layoutCalculator.GetMinX(), layoutCalculator.GetMinY(), layoutCalculator.GetMaxX(), layoutCalculator.GetMaxY());
            this.GetHostControl().Refresh();
            this.GetHostControl().Update();
            // Values are pushed once the drawing is open and framed.
            this.PopulateValues();
        }

        /// <summary>
        /// Обновляет значения параметров на форме.
        /// </summary>
        public void Refresh3()
        {
            // Same as PopulateValues, for callers that refresh after the data changes.
            this.PopulateValues();
        }

        /// <summary>
        /// Передает значения параметров массива отверстий на форму.
        /// </summary>
        public void PopulateValues()
        {
            this.GetHostControl().SetPage(Localization.StringTable.GetString28());
            // The mode is turned into a variable value by H.DistanceUnits.A, not written as it is.
            this.GetHostControl().SetValue(Localization.StringTable.GetString29(), H.DistanceUnits.A(this.arrayData.GetMode()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString30(), ParameterModel.UnitConverter.A(this.arrayData.GetHorizontalCount()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString31(), ParameterModel.UnitConverter.A(this.arrayData.GetVerticalCount()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString32(), ParameterModel.UnitConverter.A(this.arrayData.GetCircleCount()));
            // The insert position fills two variables, through A and a. GetString34 is written
            // again further down.
            this.GetHostControl().SetValue(Localization.StringTable.GetString33(), H.DistanceUnits.A(this.arrayData.GetInsertPosition()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString34(), H.DistanceUnits.a(this.arrayData.GetInsertPosition()));
            // On gives 1 and Off gives 0. Any other FlagState leaves the variable unchanged.
            if (this.arrayData.GetHorizontalIdentical() == BoltEnums.FlagState.On)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString35(), 1);
            }
            else if (this.arrayData.GetHorizontalIdentical() == BoltEnums.FlagState.Off)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString35(), 0);
            }
            if (this.arrayData.GetVerticalIdentical() == BoltEnums.FlagState.On)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString36(), 1);
            }
            else if (this.arrayData.GetVerticalIdentical() == BoltEnums.FlagState.Off)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString36(), 0);
            }

            // One variable per distance, named by the prefix and a 1-based index, for example the
            // prefix plus "2" for the second vertical distance.
            for (int i = 0; i < this.arrayData.GetHorizontalDistances().Count(); i++)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString37() + (i + 1).ToString(), ParameterModel.UnitConverter.B(this.arrayData.GetHorizontalDistances()[i]));
            }

            for (int i = 0; i < this.arrayData.GetVerticalDistances().Count(); i++)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString38() + (i + 1).ToString(), ParameterModel.UnitConverter.B(this.arrayData.GetVerticalDistances()[i]));
            }
            
            // For the four straight modes, GetString39 is 0, and Round sets GetString40/42 to 0/0
            // while LinearSlot sets them to 1/1. GetString41 takes the hole's converted F() value
            // whatever the hole kind is.
            if (this.arrayData.GetMode() == BoltEnums.BoltArrayMode.Rectangular || this.arrayData.GetMode() == BoltEnums.BoltArrayMode.Staggered || this.arrayData.GetMode() == BoltEnums.BoltArrayMode.SingleRow || this.arrayData.GetMode() == BoltEnums.BoltArrayMode.SingleColumn)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString39(), 0);
                if (this.arrayData.GetHole().H() == BoltEnums.HoleKind.Round)
                {
                    this.GetHostControl().SetValue(Localization.StringTable.GetString40(), 0);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString42(), 0);
                }
                else if (this.arrayData.GetHole().H() == BoltEnums.HoleKind.LinearSlot)
                {
                    this.GetHostControl().SetValue(Localization.StringTable.GetString40(), 1);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString42(), 1);
                }
                this.GetHostControl().SetValue(Localization.StringTable.GetString41(), ParameterModel.UnitConverter.B(this.arrayData.GetHole().F()));
            }

            // In circular mode, GetString40 is 0, and Round sets GetString39/42 to 0/0 while
            // ArcSlot sets them to 1/2. GetString43 always takes the converted f() value.
            if (this.arrayData.GetMode() == BoltEnums.BoltArrayMode.Circular)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString40(), 0);
                if (this.arrayData.GetHole().H() == BoltEnums.HoleKind.Round)
                {
                    this.GetHostControl().SetValue(Localization.StringTable.GetString39(), 0);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString42(), 0);
                }
                else if (this.arrayData.GetHole().H() == BoltEnums.HoleKind.ArcSlot)
                {
                    this.GetHostControl().SetValue(Localization.StringTable.GetString39(), 1);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString42(), 2);
                }
                this.GetHostControl().SetValue(Localization.StringTable.GetString43(), ParameterModel.UnitConverter.B(this.arrayData.GetHole().f()));
            }

            // These are read from the single hole entry, with no row choice as in the linear
            // panel.
            this.GetHostControl().SetValue(Localization.StringTable.GetString44(), ParameterModel.UnitConverter.B(this.arrayData.GetHole().e()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString45(), ParameterModel.UnitConverter.B(this.arrayData.GetHole().E()));
            // Shown negated, so a rotation that converts to 45 is shown as -45.
            this.GetHostControl().SetValue(Localization.StringTable.GetString46(), 0 - ParameterModel.UnitConverter.B(this.arrayData.GetRotation()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString47(), ParameterModel.UnitConverter.B(this.arrayData.GetCircleDiameter()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString48(), 2);
            this.GetHostControl().SetValue(Localization.StringTable.GetString49(), 0);
            // The two offset variables take the array's edge distances.
            this.GetHostControl().SetValue(Localization.StringTable.GetString50(), ParameterModel.UnitConverter.B(this.arrayData.GetHorizontalEdgeDistance()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString51(), ParameterModel.UnitConverter.B(this.arrayData.GetVerticalEdgeDistance()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString34(), 0);
            // The values are sent as one batch, then the view is reframed for the possibly changed
            // extent.
            this.GetHostControl().ApplyValues();
            BoltLayouts.LayoutCalculator layoutCalculator = new BoltLayouts.LayoutCalculator(arrayData, this.GetHostControl().GetClientWidth(), this.GetHostControl().GetClientHeight());
            this.GetHostControl().SetWindow(layoutCalculator.GetMinX(), layoutCalculator.GetMinY(), layoutCalculator.GetMaxX(), layoutCalculator.GetMaxY());
            this.GetHostControl().Redraw();
            this.GetHostControl().Refresh();
        }

        /// <summary>
        /// Задает значения выделения элементов формы для указанного типа.
        /// </summary>
        /// <param name="str">Имя выделяемого типа.</param>
        public void PopulateKind(string str)
        {
            // All 22 kind flags are reset to 0 and only the one named by str is set to 12. A str
            // that is not in kindNames still gets its own variable set.
            this.GetHostControl().SetPage(Localization.StringTable.GetString52());
            foreach (string kindName in kindNames)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString53() + kindName, 0);
            }
            this.GetHostControl().SetValue(Localization.StringTable.GetString53() + str, 12);
            this.GetHostControl().ApplyValues();
            this.GetHostControl().Redraw();
            this.GetHostControl().Refresh();
        }

        /// <summary>
        /// Применяет указанный тип и пересчитывает размеры формы.
        /// </summary>
        /// <param name="request">Имя применяемого типа.</param>
        public void ApplyKind(string request)
        {
            // Switches the host to the given kind and reframes the window for the data at the
            // host's current size. This method does not redraw.
            this.GetHostControl().SetKind(request);
            BoltLayouts.LayoutCalculator layoutCalculator = new BoltLayouts.LayoutCalculator(arrayData, this.GetHostControl().GetClientWidth(), this.GetHostControl().GetClientHeight());
            this.GetHostControl().SetWindow(layoutCalculator.GetMinX(), layoutCalculator.GetMinY(), layoutCalculator.GetMaxX(), layoutCalculator.GetMaxY());
        }

        /// <summary>
        /// Закрывает форму параметров.
        /// </summary>
        public void CloseHost()
        {
            // Closes the drawing opened when the host loaded.
            this.GetHostControl().CloseDrawing();
        }
    }
}
