/*
 * Builds a read-only preview of a linear bolt array's parameters inside a dialog. A HostControl is
 * wrapped in a NativeControl, which sits in the single cell of a GridControl, and callers place
 * the panel in a dialog through GetGridControl. Drawing setup waits for the host's Load event: it
 * opens the drawing, locks editing, fits the view, frames it with a LayoutCalculator and then
 * calls PopulateValues. PopulateValues copies the array's kind, counts, distances, hole shape and
 * offsets into named drawing variables, applies them and reframes the view. HighlightKind and
 * RefreshLayout use typeInfo to mark or switch the shown kind. CloseHost closes the drawing opened
 * on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TFlex.Dialogs;
using TFlex.Model;

namespace ParameterDialogs {
    /// <summary>
    /// Представляет панель формы параметров линейного массива болтов.
    /// </summary>
    public class LinearArrayFavoritePanel
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="LinearArrayFavoritePanel"/>.
        /// </summary>
        /// <param name="boltArray">Задает линейный массив болтов.</param>
        /// <param name="typeInfo">Задает сведения о типе массива.</param>
        public LinearArrayFavoritePanel(BoltVariables.LinearBoltArray boltArray, BoltLayouts.ArrayTypeInfo typeInfo)
        {
            this.boltArray = boltArray;
            this.typeInfo = typeInfo;
            // Runs after both fields are set, because the Load handler and every LayoutCalculator
            // read boltArray.
            Initialize();
        }

        /// <summary>
        /// Линейный массив болтов.
        /// </summary>
        private BoltVariables.LinearBoltArray boltArray;

        /// <summary>
        /// Сведения о типе массива.
        /// </summary>
        private BoltLayouts.ArrayTypeInfo typeInfo;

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
            // Returns the 1×1 grid built in Initialize, which holds the whole panel.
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
            // The host has to exist before the grid is built, because CreateNativeControl docks
            // and wraps it.
            CreateHostControl();
            this.SetGridControl(CreateGridControl());
        }

        private void CreateHostControl()
        {
            this.SetHostControl(new I.HostControl());
            // Nothing is drawn until Load fires, so every value is first pushed through this
            // handler.
            this.GetHostControl().Load += OnHostControlLoad;
        }

        /// <summary>
        /// Создать таблицу файла ui.
        /// </summary>
		/// <returns>Созданная таблица ui.</returns> 
        private TFlex.Dialogs.GridControl CreateGridControl()
        {
            // One row and one column, holding only the native window.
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
            // Only the first call sets up docking and the border and wraps the host, and later
            // calls return the same NativeControl. The value 180 is passed through as given.
            if (GetNativeControl() == null)
            {
                this.GetHostControl().Dock = DockStyle.Fill;
                this.GetHostControl().BorderStyle = BorderStyle.FixedSingle;
                this.SetNativeControl(new TFlex.Dialogs.NativeControl(Localization.StringTable.GetString26(), new TFlex.Dialogs.WinFormsWindow(this.GetHostControl()), 180));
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
            // Editing is turned off right after the drawing opens, so the preview cannot be
            // changed from the form.
            this.GetHostControl().OpenDrawing(Labels.LayoutSettings.By(), BoltOptions.DrawingStyles.Zr, true, true);
            this.GetHostControl().SetEditable(false);
            this.GetHostControl().SetPage(Localization.StringTable.GetString27());
            this.GetHostControl().FitToDrawing();
            this.GetHostControl().Redraw();
            // The frame is computed from the host's current client width and height, so it matches
            // the control's real size after fitting.
            BoltLayouts.LayoutCalculator layoutCalculator = new BoltLayouts.LayoutCalculator(boltArray, this.GetHostControl().GetClientWidth(), this.GetHostControl().GetClientHeight());
            this.GetHostControl().SetWindow(layoutCalculator.GetMinX(), layoutCalculator.GetMinY(), layoutCalculator.GetMaxX(), layoutCalculator.GetMaxY());
            this.GetHostControl().Refresh();
            this.GetHostControl().Update();
            // Values are pushed only after the drawing is open and framed.
            this.PopulateValues();
        }

        /// <summary>
        /// Обновляет значения параметров на форме.
        /// </summary>
        public void Refresh2()
        {
            // Same as PopulateValues, for callers that refresh after the array changes.
            this.PopulateValues();
        }

        /// <summary>
        /// Передает значения параметров массива на форму.
        /// </summary>
        public void PopulateValues()
        {
            // Every SetValue below is sent to this page, not to the page chosen during load.
            this.GetHostControl().SetPage(Localization.StringTable.GetString28());
            this.GetHostControl().SetValue(Localization.StringTable.GetString29(), this.boltArray.GetKind().a());
            this.GetHostControl().SetValue(Localization.StringTable.GetString30(), this.boltArray.GetHorizontalCount());
            this.GetHostControl().SetValue(Localization.StringTable.GetString31(), this.boltArray.GetVerticalCount());
            this.GetHostControl().SetValue(Localization.StringTable.GetString32(), this.boltArray.GetCircleCount());
            this.GetHostControl().SetValue(Localization.StringTable.GetString33(), this.boltArray.d().b());
            this.GetHostControl().SetValue(Localization.StringTable.GetString34(), this.boltArray.d().C());
            // On gives 1 and Off gives 0. Any other CheckMode leaves the variable unchanged.
            if (this.boltArray.GetHorizontalIdentical() == BoltOptions.CheckMode.On)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString35(), 1);
            }
            else if (this.boltArray.GetHorizontalIdentical() == BoltOptions.CheckMode.Off)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString35(), 0);
            }
            if (this.boltArray.GetVerticalIdentical() == BoltOptions.CheckMode.On)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString36(), 1);
            }
            else if (this.boltArray.GetVerticalIdentical() == BoltOptions.CheckMode.Off)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString36(), 0);
            }

            // Each distance gets its own variable, named by the prefix and a 1-based index, so
            // three horizontal distances fill the prefix plus "1", "2" and "3".
            for (int i = 0; i < this.boltArray.GetHorizontalDistances().Count(); i++)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString37() + (i + 1).ToString(), ParameterModel.UnitConverter.B(this.boltArray.GetHorizontalDistances()[i]));
            }

            for (int i = 0; i < this.boltArray.GetVerticalDistances().Count(); i++)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString38() + (i + 1).ToString(), ParameterModel.UnitConverter.B(this.boltArray.GetVerticalDistances()[i]));
            }
            
            // qw chooses which B() entry supplies the hole values below. An edited row of 0 with
            // k() above 0 is raised to 1, so with row 0 and k() = 4, B()[1] is read and not
            // B()[0].
            int qw = this.boltArray.GetEditedRow();

            if (qw == 0 && this.boltArray.k() > 0)
            {
                qw = 1;
            }

            // For the four straight kinds, GetString39 is 0 and the hole shape sets
            // GetString40/41/42 to 0/0/0 for Round, 1/90/1 for a vertical slot and 1/0/1 for a
            // horizontal slot. Any other shape leaves the three unchanged.
            if (this.boltArray.GetKind().A() == BoltLayouts.ArrayKind.ArrayKindCode.Rectangular || this.boltArray.GetKind().A() == BoltLayouts.ArrayKind.ArrayKindCode.Staggered || this.boltArray.GetKind().A() == BoltLayouts.ArrayKind.ArrayKindCode.SingleRow || this.boltArray.GetKind().A() == BoltLayouts.ArrayKind.ArrayKindCode.SingleColumn)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString39(), 0);
                if (this.boltArray.B()[qw].C() == BoltLayouts.HoleShape.Round)
                {
                    this.GetHostControl().SetValue(Localization.StringTable.GetString40(), 0);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString41(), 0);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString42(), 0);
                }
                else if (this.boltArray.B()[qw].C() == BoltLayouts.HoleShape.VerticalSlot)
                {
                    this.GetHostControl().SetValue(Localization.StringTable.GetString40(), 1);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString41(), 90);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString42(), 1);
                }
                else if (this.boltArray.B()[qw].C() == BoltLayouts.HoleShape.HorizontalSlot)
                {
                    this.GetHostControl().SetValue(Localization.StringTable.GetString40(), 1);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString41(), 0);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString42(), 1);
                }
            }

            // For a circular array, GetString40 is 0. Round sets GetString39/43/42 to 0/0/0, and
            // Slotted sets them to 1, the converted opening, and 2. Kinds not named in either
            // block skip both blocks.
            if (this.boltArray.GetKind().A() == BoltLayouts.ArrayKind.ArrayKindCode.Circular)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString40(), 0);
                if (this.boltArray.B()[qw].c() == BoltOptions.CircularHoleKind.Round)
                {
                    this.GetHostControl().SetValue(Localization.StringTable.GetString39(), 0);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString43(), 0);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString42(), 0);
                }
                else if (this.boltArray.B()[qw].c() == BoltOptions.CircularHoleKind.Slotted)
                {
                    this.GetHostControl().SetValue(Localization.StringTable.GetString39(), 1);
                    this.GetHostControl().SetValue(Localization.StringTable.GetString43(), ParameterModel.UnitConverter.B(this.boltArray.B()[qw].GetOpening()));
                    this.GetHostControl().SetValue(Localization.StringTable.GetString42(), 2);
                }
            }

            // If qw > 0 and f() has at least qw entries, the entry at qw-1 is shown. For
            // example, qw = 3 reads f()[2]. When qw is 0 and f() is not empty, the first entry is read.
            if (this.boltArray.A().GetBoreHoles() != null && qw > 0 && Enumerable.Count(this.boltArray.A().GetBoreHoles()) >= qw)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString44(), this.boltArray.A().GetBoreHoles()[qw - 1].c());
            }
            else if (qw == 0 && this.boltArray.A().GetBoreHoles() != null && Enumerable.Count(this.boltArray.A().GetBoreHoles()) > 0)
            {
                // qw can still be 0 here only when k() is 0 or less, because it was raised to 1
                // otherwise.
                this.GetHostControl().SetValue(Localization.StringTable.GetString44(), this.boltArray.A().GetBoreHoles()[0].c());
            }

            // Axis distance and both offsets are read from the same B()[qw] entry chosen above.
            this.GetHostControl().SetValue(Localization.StringTable.GetString45(), ParameterModel.UnitConverter.B(this.boltArray.B()[qw].GetAxisDistance()));
            // The sign is flipped, so a rotation that converts to 30 is shown as -30.
            this.GetHostControl().SetValue(Localization.StringTable.GetString46(), -ParameterModel.UnitConverter.B(this.boltArray.GetRotation()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString47(), ParameterModel.UnitConverter.B(this.boltArray.GetCircleDiameter()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString48(), 2);
            this.GetHostControl().SetValue(Localization.StringTable.GetString49(), 0);
            this.GetHostControl().SetValue(Localization.StringTable.GetString50(), ParameterModel.UnitConverter.B(this.boltArray.B()[qw].GetOffsetX()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString51(), ParameterModel.UnitConverter.B(this.boltArray.B()[qw].GetOffsetY()));
            this.GetHostControl().SetValue(Localization.StringTable.GetString34(), 0);
            // The values are sent as one batch here. Then the view is framed again, because new
            // counts or distances can change the drawing's extent.
            this.GetHostControl().ApplyValues();
            BoltLayouts.LayoutCalculator layoutCalculator = new BoltLayouts.LayoutCalculator(boltArray, this.GetHostControl().GetClientWidth(), this.GetHostControl().GetClientHeight());
            this.GetHostControl().SetWindow(layoutCalculator.GetMinX(), layoutCalculator.GetMinY(), layoutCalculator.GetMaxX(), layoutCalculator.GetMaxY());
            this.GetHostControl().Redraw();
            this.GetHostControl().Refresh();
        }

        /// <summary>
        /// Задает значения выделения элементов формы для текущего типа массива.
        /// </summary>
        public void HighlightKind()
        {
            // All 22 kind flags are first reset to 0, then only the flag named by typeInfo.a() is
            // set to 12, so exactly one kind stays marked.
            this.GetHostControl().SetPage(Localization.StringTable.GetString52());
            foreach (string kindName in kindNames)
            {
                this.GetHostControl().SetValue(Localization.StringTable.GetString53() + kindName, 0);
            }
            this.GetHostControl().SetValue(Localization.StringTable.GetString53() + typeInfo.a(), 12);
            this.GetHostControl().ApplyValues();
            this.GetHostControl().Redraw();
            this.GetHostControl().Refresh();
        }

        /// <summary>
        /// Применяет текущий тип массива и пересчитывает размеры формы.
        /// </summary>
        public void RefreshLayout()
        {
            // The layout kind comes from typeInfo.A(), and the window is reframed for the array at
            // the host's current size. This method does not redraw.
            this.GetHostControl().SetKind(typeInfo.A());
            BoltLayouts.LayoutCalculator layoutCalculator = new BoltLayouts.LayoutCalculator(boltArray, this.GetHostControl().GetClientWidth(), this.GetHostControl().GetClientHeight());
            this.GetHostControl().SetWindow(layoutCalculator.GetMinX(), layoutCalculator.GetMinY(), layoutCalculator.GetMaxX(), layoutCalculator.GetMaxY());
        }

        /// <summary>
        /// Закрывает форму параметров.
        /// </summary>
        public void CloseHost()
        {
            // Closes the drawing opened in the Load handler.
            this.GetHostControl().CloseDrawing();
        }
    }
}
