/*
 * Tracks a user-entered file name next to a PathContext, along with whether that name is usable.
 * Setting Name fires the registered callback, which runs IsValid. IsValid does the PathContext
 * check first, then the name check, whose result is stored in NameIsValid for bindings. The path,
 * key and root-path members pass straight through to the PathContext, so no path state is kept
 * here.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using App.Text.Railings;

namespace App.Naming
{
    public class FileNameInput : DependencyObject
    {
        /// <summary>
        /// The change callback discards IsValid's return value; its only lasting effect is the
        /// NameIsValid update made inside ValidateName.
        /// </summary>
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register(
            StringTable.GetString873(), typeof(string), typeof(FileNameInput)
            , new FrameworkPropertyMetadata(new PropertyChangedCallback((d, e) => (d as FileNameInput)?.IsValid())));

        public static readonly DependencyProperty NameIsValidProperty = DependencyProperty.Register(
            StringTable.GetString874(), typeof(bool), typeof(FileNameInput));

        public static readonly DependencyProperty TemplateSelectorControlViewModelProperty = DependencyProperty.Register(
            StringTable.GetString875(), typeof(PathContext), typeof(FileNameInput));

        public FileNameInput(string filePath)
        {
            TemplateSelectorControlViewModel = new PathContext(filePath);
            // Starts as valid so the initial null Name is not flagged before the user has typed
            // anything.
            NameIsValid = true;
        }

        public bool ValidateName(string templateName)
        {
            var invalidCharacters = Path.GetInvalidFileNameChars();

            // Rejects null, empty or whitespace-only names, and any name holding a character the
            // platform forbids in file names, such as ':'.
            NameIsValid = !string.IsNullOrWhiteSpace(templateName) && !templateName.Any(c => invalidCharacters.Contains(c));

            return NameIsValid;
        }

        public bool IsValid()
        {
            // The && short-circuits: when B() returns false, ValidateName is skipped and
            // NameIsValid keeps its previous value.
            return TemplateSelectorControlViewModel.B() && ValidateName(Name);
        }

        /* Properties */
        [Obfuscation(Exclude = true)]
        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        [Obfuscation(Exclude = true)]
        public bool NameIsValid
        {
            // A null stored value reads as false.
            get => (bool?)GetValue(NameIsValidProperty) ?? false;
            set => SetValue(NameIsValidProperty, value);
        }

        [Obfuscation(Exclude = true)]
        public PathContext TemplateSelectorControlViewModel
        {
            get => (PathContext)GetValue(TemplateSelectorControlViewModelProperty);
            set => SetValue(TemplateSelectorControlViewModelProperty, value);
        }

        public string GetSelectorKey()
        {
            return TemplateSelectorControlViewModel.A();
        }

        public string GetFilePath()
        {
            return TemplateSelectorControlViewModel.FilePath;
        }

        public void SetFilePath(string filePath)
        {
            TemplateSelectorControlViewModel.FilePath = filePath;
        }
    
        /// <summary>The folder the custom post is saved in (the path the selector was opened with).</summary>
        public string RootPath
        {
            get => TemplateSelectorControlViewModel.GetStoredPath();
            set => TemplateSelectorControlViewModel.SetStoredPath(value);
        }

        /// <summary>The template document chosen.</summary>
        public string SelectedPath => GetFilePath();
}
}
