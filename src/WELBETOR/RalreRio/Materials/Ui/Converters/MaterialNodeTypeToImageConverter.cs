/*
 * Picks a tree icon from a node's NodeType for one-way WPF bindings, turning a MaterialResources
 * image into an ImageSource. It throws InvalidOperationException when the target is not
 * ImageSource or the value is not a NodeType, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using WELBETOR.RalreRio.Core;
using WELBETOR.RalreRio.Localization;

namespace WELBETOR.RalreRio.Materials.Ui.Converters
{
    public class MaterialNodeTypeToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			if (targetType != typeof (ImageSource))
			{
				throw new InvalidOperationException (StringTable.StringEntry26 ());
			}

			NodeType type;

            if (value is NodeType materialFolderItemType)
            {
                type = materialFolderItemType;
            }
            else
            {
				// A null or wrong-typed value is an error here rather than falling back to a
				// default image.
				throw new InvalidOperationException (StringTable.StringEntry27 ());
            }

            switch (type)
            {
                case NodeType.None:
                    return ImageConversion.ImageSourceExtensions.ToImageSource (MaterialResources.GetImageThree ());

                case NodeType.Folder:
                    return ImageConversion.ImageSourceExtensions.ToImageSource (MaterialResources.GetImageOne ());

                case NodeType.Item:
                // Item and any NodeType value not listed above share the item image.
                default:
                    return ImageConversion.ImageSourceExtensions.ToImageSource (MaterialResources.GetImageTwo ());
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
