using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WELBETOR.RalreRio.Presentation.Controls
{
    /// <summary>
    /// The presentation library's button showing an icon (in 006's and 013's angle rows): a WPF button
    /// whose content is the icon image at the given size; its command comes from Button.
    /// </summary>
    public class IconButton : Button
    {
        private readonly Image image = new Image();

        public IconButton()
        {
            Content = image;
        }

        public ImageSource Icon
        {
            get => image.Source;
            set => image.Source = value;
        }

        public double IconWidth
        {
            get => image.Width;
            set => image.Width = value;
        }

        public double IconHeight
        {
            get => image.Height;
            set => image.Height = value;
        }
    }
}
