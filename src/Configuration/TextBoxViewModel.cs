/*
 * Holds the display state of one labelled text box (label and caption texts, caption format, input
 * text, column widths, visibility and three behaviour flags) and raises PropertyChanged whenever
 * one of them actually changes. Every setter goes through SetProperty, which stores the value and
 * notifies under the calling property's name, so bindings and the control's code-behind each see a
 * change once.
 */
namespace Configuration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows;

    public class TextBoxViewModel : INotifyPropertyChanged
    {
        #region properties
        private string _inputText;

        /// <summary>
        /// This stays at the enum default until set, and for Visibility that default is Visible, so
        /// the char label shows unless a caller hides it.
        /// </summary>
        private Visibility _visibility;
        [Obfuscation(Exclude = true)]
        public Visibility CharLabelVisibility
        {
            get => _visibility;
            set => SetProperty(ref _visibility, value);
        }

        private double _labelColumnWidth;
        [Obfuscation(Exclude = true)]
        public double LabelColumnWidth
        {
            get => _labelColumnWidth;
            set => SetProperty(ref _labelColumnWidth, value);
        }

        private double _textBoxColumnWidth;
        [Obfuscation(Exclude = true)]
        public double TextBoxColumnWidth
        {
            get => _textBoxColumnWidth;
            set => SetProperty(ref _textBoxColumnWidth, value);
        }

        private string _charLabelText = global::Configuration.StringTable.TableString82();
        [Obfuscation(Exclude = true)]
        public string CharLabelText
        {
            get => _charLabelText;
            set => SetProperty(ref _charLabelText, value);
        }

        private string _captionText = global::Configuration.StringTable.TableString82();
        [Obfuscation(Exclude = true)]
        public string CaptionText
        {
            get => _captionText;
            set => SetProperty(ref _captionText, value);
        }

        private string _captionTextFormat = global::Configuration.StringTable.TableString82();
        [Obfuscation(Exclude = true)]
        public string CaptionTextFormat
        {
            get => _captionTextFormat;
            set => SetProperty(ref _captionTextFormat, value);
        }

        [Obfuscation(Exclude = true)]
        public string InputText
        {
            get => _inputText;
            set => SetProperty(ref _inputText, value);
        }

        /// <summary>
        /// Null means unset. The control applies its editable state on attach only when this has a
        /// value, and UpdateEditable treats null the same as false.
        /// </summary>
        private bool? _isEditable;
        [Obfuscation(Exclude = true)]
        public bool? IsEditable
        {
            get => _isEditable;
            set => SetProperty(ref _isEditable, value);
        }

        private bool _isMultiLine;
        [Obfuscation(Exclude = true)]
        public bool IsMultiLine
        {
            get => _isMultiLine;
            set => SetProperty(ref _isMultiLine, value);
        }

        private bool _isReadonly;
        [Obfuscation(Exclude = true)]
        public bool IsReadonly
        {
            get => _isReadonly;
            set => SetProperty(ref _isReadonly, value);
        }
        #endregion

        #region ctor
        /// <summary>
        /// This runs before the public constructor's body, so 100 and 150 are only fallbacks: new
        /// TextBoxViewModel(x, y, 80, 200) ends with widths 80 and 200. No handler can be attached
        /// yet, so these sets notify nobody.
        /// </summary>
        private TextBoxViewModel()
        {
            this.LabelColumnWidth = 100;
            this.TextBoxColumnWidth = 150;
        }

        public TextBoxViewModel(string charLabelText, string captionText, double labelColumnWidth, double textBoxColumnWidth) : this()
        {
            this.LabelColumnWidth = labelColumnWidth;
            this.TextBoxColumnWidth = textBoxColumnWidth;
            this.CharLabelText = charLabelText;
            this.CaptionText = captionText;
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When the new value equals the stored one under EqualityComparer&lt;T&gt;.Default, this
        /// returns false and raises nothing, so setting LabelColumnWidth to 100 twice notifies
        /// once. CallerMemberName fills propertyName with the setter's property name, and the
        /// control's handler compares against that name.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName]string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;

            storage = value;
            this.OnPropertyChanged(propertyName);

            return true;
        }

        /// <summary>
        /// The null-conditional call skips raising the event when nobody is subscribed.
        /// </summary>
        private void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
