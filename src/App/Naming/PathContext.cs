using System;
using System.Windows;
using System.IO;
using App.Text.Railings;
namespace App.Naming
{
    /// <summary>
    /// Модель представления <see cref="PathContext"/>
    /// </summary>
    public class PathContext : DependencyObject
    {
        /// <summary>
        /// Обработчик изменения свойства <see cref="FilePathProperty"/>
        /// </summary>
        public EventHandler<string> FilePathChanged;
        /// <summary>
        /// Путь к файлу
        /// </summary>
        public static readonly DependencyProperty FilePathProperty
            = DependencyProperty.Register(
                StringTable.GetString879(),
                typeof(string),
                typeof(PathContext),
                new FrameworkPropertyMetadata(
                    propertyChangedCallback: new PropertyChangedCallback(OnFilePathChanged)));
        /// <summary>
        /// Сотояние файла
        /// </summary>
        public static readonly DependencyProperty FilePathIsValidProperty
            = DependencyProperty.Register(
                StringTable.GetString880(),
                typeof(bool),
                typeof(PathContext));
        /// <summary>
        /// Путь к файлу
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public string FilePath
        {
            get => GetValue(FilePathProperty) as string;
            internal set => SetValue(FilePathProperty, value);
        }
        /// <summary>
        /// Состояние файла
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public bool FilePathIsValid
        {
            get => (GetValue(FilePathIsValidProperty) as bool?) ?? false;
            set => SetValue(FilePathIsValidProperty, value);
        }
        private string storedPath;

        /// <summary>
        /// Инициализация экземпляра класса <see cref="PathContext"/>
        /// </summary>
        public PathContext(
            string filePath = "")
        {
            // The argument is kept only as the stored path. FilePath stays unset, so no change
            // callback runs and FilePathChanged is not raised here.
            SetStoredPath(filePath);
            // The object starts valid whatever the argument is. The first real check comes with
            // the next FilePath change or a ValidateFilePath call.
            FilePathIsValid = true;
        }
        /// <summary>
        /// Получить путь к папке
        /// </summary>
        public string GetDirectory()
        {
            // Path.GetDirectoryName throws on empty or whitespace-only input in .NET Framework, so
            // those inputs return an empty string instead.
            if (string.IsNullOrWhiteSpace(FilePath))
                return string.Empty;

            // For "C:\a\b.grb" this gives "C:\a". For a root such as "C:\" it gives null.
            return Path.GetDirectoryName(FilePath);
        }
        /// <summary>
        /// Провалидировать путь к файлу
        /// </summary>
        /// <returns>Путь валидный?</returns>
        public bool ValidateFilePath()
            => Update(FilePath);

        private static void OnFilePathChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // The event is raised only for a non-blank new path. Clearing the path sets
            // FilePathIsValid to false without raising it. WPF calls this only when the value
            // actually differs.
            if (obj is PathContext viewModel && viewModel.ValidateFilePath())
                viewModel.FilePathChanged?.Invoke(viewModel, viewModel.FilePath);
        }

        /// <summary>
        /// Обновить состояние файла
        /// </summary>
        /// <param name="filePath">Путь</param>
        private bool Update(string filePath)
        {
            // Valid means non-blank only. Whether the file exists is not checked.
            FilePathIsValid = !string.IsNullOrWhiteSpace(filePath);
            return FilePathIsValid;
        }

        internal string GetStoredPath() => storedPath;

        internal void SetStoredPath(string value) => storedPath = value;

        /// <summary>The folder of the path, under the name 006's callers use (GetDirectory).</summary>
        public string A() => GetDirectory();

        /// <summary>Validates the path, under the name 006's callers use (ValidateFilePath).</summary>
        public bool B() => ValidateFilePath();
    }
}
