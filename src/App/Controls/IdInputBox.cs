/*
 * Holds a numeric id with a text shown in a read-only text box, and raises events when the id is
 * set or cleared. SetValue stores both and raises ValueSet; Clear and the erase button reset the
 * id to 0, show the empty-value text and raise ValueCleared with the id that was removed. Zero
 * marks that no id is chosen.
 */
using System;
using System.Windows.Forms;

using App.Config;
using Localization;
using Localization2;

namespace App.Controls
{
    public partial class IdInputBox : UserControl
    {
        /// <summary>
        /// Идентификатор модели
        /// </summary>
        private uint selectedIdentifier = 0;

        /// <summary>
        /// Идентификатор модели
        /// </summary>
        public uint CurrentId
        {
            get
            {
                return selectedIdentifier;
            }
        }

        /// <summary>
        /// Значение текстового поля
        /// </summary>
        public string ValueText
        {
            // After a clear this returns the empty-value text, not an empty string.
            get { return fileTextBox.Text; }
        }

        /// <summary>
        /// Текст подписи
        /// </summary>
        public string CaptionText
        {
            set { labelSolidModel.Text = value; }
            get { return labelSolidModel.Text; }
        }

        #region СОБЫТИЯ
        public event ValueHandler ValueSet;

        public event ValueHandler ValueCleared;
        public delegate void ValueHandler(object sender, uint identifier);
        #endregion СОБЫТИЯ

        #region КОНТРОЛЛЕР

        public IdInputBox()
        {
            InitializeComponent();

            TranslateForm();
        }

        /// <summary>
        /// Сброс выделения
        /// </summary>
        public void Clear()
        {
            // The old id is kept so ValueCleared can report which id was removed; Clear raises it
            // even when the id was already 0.
            uint pick = selectedIdentifier;

            selectedIdentifier = 0;

            fileTextBox.Text = Localization2.ResourceStrings.EmptyValueText();

            if (ValueCleared != null)
            {
                ValueCleared(this, pick);
            }
        }

        /// <summary>
        /// Выделить модель
        /// </summary>
        /// <param name="identifier">Идентификатор</param>
        /// <param name="file">Файл</param>
        public void SetValue(uint identifier, string file)
        {
            // No check is made here, so setting 0 stores it and still raises ValueSet.
            selectedIdentifier = identifier;

            fileTextBox.Text = file;
            if (ValueSet != null)
            {
                ValueSet(this, identifier);
            }
        }

        #endregion КОНТРОЛЛЕР

        #region СОБЫТИЯ
        private void ErasePickedClick(object sender, EventArgs e)
        {
            // The button does nothing when no id is set, so ValueCleared is never raised with 0
            // from here.
            if (selectedIdentifier != 0)
            {
                uint pick = selectedIdentifier;

                selectedIdentifier = 0;

                fileTextBox.Text = Localization2.ResourceStrings.EmptyValueText();

                if (ValueCleared != null)
                {
                    ValueCleared(this, pick);
                }
            }          
        }
        #endregion СОБЫТИЯ

        /// <summary>
        /// Смена локализации
        /// </summary>
        private void TranslateForm()
        {
            labelSolidModel.Text = ResourceStrings2.LocalizedString076();

            // The button image is reassigned along with the caption, replacing the one the
            // designer set.
            eraseButton.Image = ImageResources.GetFifthBitmap();
        }
    }
}
