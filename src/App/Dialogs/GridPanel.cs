using System;
using System.Collections.Generic;
using Localization2;
using TFlex.Dialogs;

namespace App.Dialogs
{
    /// <summary>Отображает таблицу с перечнем свойств</summary>
    public class GridPanel
    {
        #region Fields

        private GridControl grid;

        /// <summary>Список разделителей строк</summary>
        private List<SeparatorControl> separators = new List<SeparatorControl>();

        /// <summary>Префикс для имен элементов управления таблицы</summary>
        private string prefix = ResourceStrings.CachedText004();

        /// <summary>Выравнивание текста элементов управления</summary>
        private TFlex.Dialogs.HorizontalAlignment horizontalAlignment;

        #endregion

        #region Properties

        /// <summary>Таблица с перечнем свойств</summary>
        protected GridControl GetGrid()
        {
            return grid;
        }

        /// <summary>Задать таблицу с перечнем свойств</summary>
        protected void SetGrid(GridControl value)
        {
            grid = value;
        }

        /// <summary>Кол-во записей (строк) в таблице</summary>
        public int GetChildCount()
        {
            return GetGrid().Children.Count;
        }

        /// <summary>Выравнивание текста элементов управления</summary>
        public TFlex.Dialogs.HorizontalAlignment GetAlignment()
        {
            return horizontalAlignment;
        }

        /// <summary>Задать выравнивание текста элементов управления</summary>
        public void SetAlignment(TFlex.Dialogs.HorizontalAlignment value)
        {
            horizontalAlignment = value;
        }

        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of the class</summary>
        /// <param name="name">Name identifying the control</param>
        public GridPanel(string name)
        {
            // The caller's name replaces the resource prefix, so every generated child name is
            // built from this control's name.
            prefix = name;
            grid = new GridControl(name);
            // Column 0 holds labels sized to their text and column 1 takes the remaining width;
            // rows are added one at a time by the Add methods.
            GetGrid().ColumnCount = 2;
            GetGrid().RowCount = 0;

            GetGrid().WidthRatios[0] = GridControl.AutoRatioValue;
            GetGrid().WidthRatios[1] = 1;

            // Stretch acts as "leave the text alignment alone": AddText only applies the alignment
            // when it is something else.
            SetAlignment(TFlex.Dialogs.HorizontalAlignment.Stretch);
        }

        #endregion

        #region Methods

        /// <summary>Добавить запись</summary>
        /// <param name="name">Наименование записи</param> 
        /// <param name="control">Управляющий элемент записи</param> 
        public void AddLabeledRow(string name, TFlex.Dialogs.BaseControl control)
        {
            // Each labelled record takes two grid rows: the label and control row, then a hidden
            // separator row directly below it. SetSeparatorVisible relies on this pairing.
            GetGrid().RowCount++;
            // A fresh GUID in every child name keeps names unique even when the same label text is
            // added twice.
            var namecontrol = new StaticTextControl(MakeName(Guid.NewGuid().ToString() + ResourceStrings.aDw()), name);
            GetGrid().SetControl(GetGrid().RowCount - 1, 0, namecontrol);
            GetGrid().SetControl(GetGrid().RowCount - 1, 1, control);

            //управляющие элементы для разделителя записей
            var separator = new SeparatorControl(MakeName(Guid.NewGuid().ToString() + ResourceStrings.aDX()));
            separators.Add(separator);
            GetGrid().RowCount++;
            GetGrid().SetControl(GetGrid().RowCount - 1, 0, separator);
            // The separator spans both columns so the line runs across the full width of the
            // table.
            GetGrid().SetColumnSpan(GetGrid().RowCount - 1, 0, 2);
            separator.IsVisible = false;
        }

        /// <summary>Получить полное имя элемента управления</summary>
        /// <param name="localname">Имя элемента управления</param> 
        /// <returns>Полное имя элемента управления</returns>
        private string MakeName(string localname)
        {
            return prefix + ResourceStrings.acX() + localname;
        }

        /// <summary>Добавить запись</summary>
        /// <param name="control">Управляющий элемент записи</param> 
        public void AddRow(TFlex.Dialogs.BaseControl control)
        {
            GetGrid().RowCount++;
            GetGrid().SetControl(GetGrid().RowCount - 1, 0, control);
            GetGrid().SetColumnSpan(GetGrid().RowCount - 1, 0, 2);
        }

        /// <summary>Заменить записи с этим ЭУ на другой ЭУ</summary>
        /// <param name="oldcontrol">Старый ЭУ</param> 
        /// <param name="newcontrol">Новый ЭУ</param> 
        public void ReplaceControl(BaseControl oldcontrol, BaseControl newcontrol)
        {
            // Only column 0 is compared, so this finds controls added with AddRow or separators,
            // not the value control of a labelled row. Only the first match is replaced.
            for (var i = 0; i < GetGrid().RowCount; i++)
            {
                TFlex.Dialogs.BaseControl currentcontrol = null;
                // A cell that cannot be read is treated as empty and the scan carries on.
                try
                {
                    currentcontrol = GetGrid().GetControl(i, 0);
                }
                catch (Exception) { }

                if (currentcontrol != null && currentcontrol == oldcontrol)
                {
                    GetGrid().SetControl(i, 0, newcontrol);
                    // Column 1 is cleared and column 0 is spread over both columns, so the new
                    // control takes the whole row.
                    GetGrid().SetControl(i, 1, null);
                    GetGrid().SetColumnSpan(i, 0, 2);

                    return;
                }
            }
        }



        /// <summary>Добавить строку таблицы</summary>
        /// <param name="name">Имя свойства</param> 
        /// <param name="content">Контент</param>
        /// <param name="icon">Иконка</param>
        /// <returns>Ссылка на элемент управления со значением свойства</returns>
        public StaticTextControl AddText(string name, string content, Icon icon = null)
        {
            var value = new StaticTextControl(MakeName(Guid.NewGuid().ToString() + ResourceStrings.aDx()), content);

            // The hint repeats the content so that text cut off in a narrow column can still be
            // read in full.
            value.HintText = content;
            if (icon != null)
            {
                value.Icon = icon;
            }

            if (GetAlignment() != TFlex.Dialogs.HorizontalAlignment.Stretch)
            {
                value.TextAlignment = GetAlignment();
            }

            this.AddLabeledRow(name, value);

            return value;
        }

        /// <summary>Добавить строку таблицы</summary>
        /// <param name="name">Имя свойства</param> 
        /// <param name="content">Контент</param>
        /// <param name="hintText">Текстовое описание свойства</param>
        /// <param name="icon">Иконка</param>
        /// <returns>Ссылка на элемент управления со значением свойства</returns>
        public StaticTextControl AddTextWithHint(string name, string content, string hintText, Icon icon = null)
        {
            var value = AddText(name, content, icon);
            // This overwrites the hint that AddText set from the content.
            value.HintText = hintText;
            return value;
        }

        /// <summary>Скрыть/показать разделительную линию у строки с элементом управления</summary>
        /// <param name="control">Элемент управления</param> 
        /// <param name="visible">Скрывать/Показывать</param> 
        /// <param name="height">Высота строки</param> 
        public void SetSeparatorVisible(TFlex.Dialogs.BaseControl control, bool visible, int height = 0)
        {
            for (var i = 0; i < GetGrid().RowCount; i++)
            {
                TFlex.Dialogs.BaseControl currentcontrol = null;
                try
                {
                    // Column 1 is tried first to match value controls of labelled rows. Column 0
                    // is only used when reading column 1 throws.
                    try
                    {
                        currentcontrol = GetGrid().GetControl(i, 1);
                    }
                    catch (Exception)
                    {
                        currentcontrol = GetGrid().GetControl(i, 0);
                    }

                    if (currentcontrol != control)
                    {
                        continue;
                    }

                    // The separator for a record is expected in the row right after it. The method
                    // stops at the first separator it changes, and does nothing when the next row
                    // is missing or is not a separator.
                    var row = i + 1;
                    if (row < GetGrid().RowCount)
                    {
                        TFlex.Dialogs.BaseControl sep = GetGrid().GetControl(row, 0);

                        if (sep is TFlex.Dialogs.SeparatorControl)
                        {
                            (sep as TFlex.Dialogs.SeparatorControl).IsVisible = visible;
                            (sep as TFlex.Dialogs.SeparatorControl).MinHeight = height;
                            break;
                        }
                    }

                }
                catch (Exception) { }
            }
        }

        /// <summary>Добавить строку таблицы</summary>
        /// <param name="control">Элемент управления строки</param> 
        protected void AddDefaultRow(TFlex.Dialogs.BaseControl control)
        {
            AddLabeledRow(ResourceStrings.CachedText004(), control);
        }

        /// <summary>Очистить содержимое таблицы</summary>
        public void ClearRows()
        {
            // Only the row count is reset. The separators list keeps its old entries.
            grid.RowCount = 0;
        }

        /// <summary>Скрыть таблицу</summary>
        public void Hide()
        {
            grid.IsVisible = false;
        }

        /// <summary>Показать таблицу</summary>
        public void Show()
        {
            grid.IsVisible = true;
        }

        #endregion

        #region Operators

        /// <summary>Перегрузка неявного преобразования в базовый класс управляющих элементов TFlex.Dialogs.BaseControl</summary> 
        public static implicit operator TFlex.Dialogs.BaseControl(GridPanel table)
        {
            // Lets a GridPanel be passed wherever a dialog BaseControl is expected; the underlying
            // grid is what gets placed.
            return table.grid;
        }

        #endregion
    }
}
