/*
 * Dialog for entering a new custom post name. The constructor sets the localized texts, resolves a
 * FileNameInput from the application context with the already-used names string as its argument,
 * and makes it the DataContext. Every text change revalidates the name. One button closes with a
 * true result only when the view model reports valid input, and the other closes with false.
 */
using System.Windows;
using System.Windows.Controls;
using App.Naming;
using c;
using ParameterDialogs;
using IResolveArgument = Bootstrap.IArgument;
using ResourceStrings = ParameterDialogs.Railings.ResourceStrings;

namespace WELBETOR.RalreRio.Plugins.Railings.Controls.CustomPosts
{
    public partial class CreateNewCustomPostWindow : Window
    {
        public CreateNewCustomPostWindow(string alreadyUsedFilesNames, ApplicationContext context)
        {
            InitializeComponent();
            Title = global::Localization.CustomPosts.Title;
            Icon = IconProvider.GetIcon(ResourceStrings.ImageOne);
            HintTextBlock.Text = ResourceStrings.TextQuaternary;
            SaveButton.Content = ResourceStrings.TextQuinary;
            CancelButton.Content = ResourceStrings.TextSecondary;
            SetViewModel(context.Resolve<FileNameInput>(new IResolveArgument[] { new ResolveArgument<string>(alreadyUsedFilesNames) }));
        }

        /// <summary>
        /// Returns null when DataContext is not a FileNameInput, which is why the handlers use
        /// null-conditional calls.
        /// </summary>
        public FileNameInput GetViewModel() => DataContext as FileNameInput;

        private void SetViewModel(FileNameInput viewModel) => DataContext = viewModel;

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog. A missing or invalid
            // view model leaves the dialog open.
            if(GetViewModel()?.IsValid() == true)
                DialogResult = true;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            GetViewModel()?.ValidateName(NameTextBox.Text);
        }
    
        public FileNameInput ViewModel => GetViewModel();
}
}
