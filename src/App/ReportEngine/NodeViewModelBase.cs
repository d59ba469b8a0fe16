/*
 * Gives tree node view models a shared way to pick a WPF icon for an element group from its
 * representative element.
 */
using App.Reports;
using BitmapIconConverter = ImageConversion.BitmapIconExtensions;
using ImageSourceConverter = ImageConversion.ImageSourceExtensions;
using System.Windows;

namespace App.ReportEngine
{
    public abstract class NodeViewModelBase : DependencyObject
    {
        /// <summary>
        /// Sources are tried in order: the representative row's fragment file path if not blank,
        /// then the file path of a 3D fragment model, then a bundled image chosen by the model's
        /// group type. A null node or representative, or a group type outside the listed cases,
        /// yields null.
        /// </summary>
        protected System.Windows.Media.ImageSource ResolveIcon(ElementGroup node)
        {
            System.Drawing.Icon res = null;
            if (node?.Representative()?.Row != null
                && !string.IsNullOrWhiteSpace(node?.Representative()?.Row?.SourceFragmentPath))
            {
                res = TFlex.Application.GetDocumentIcon(node.Representative().Row.SourceFragmentPath);
            }
            else if (node?.Representative()?.Model is TFlex.Model.Model3D.Fragment3D fragment)
            {
                res = TFlex.Application.GetDocumentIcon(fragment.FilePath);
            }
            else if (node?.Representative()?.Model != null)
            {
                switch ((int)node.Representative().Model.GroupType)
                {
                    case 42:
                        res = BitmapIconConverter.ToIcon(ImageResources.HelpIconLarge);
                        break;
                    case 45:
                        res = BitmapIconConverter.ToIcon(ImageResources.InfoIconSmall);
                        break;
                    case 48:
                        res = BitmapIconConverter.ToIcon(ImageResources.PreviewIconLarge);
                        break;
                    case 60:
                        res = BitmapIconConverter.ToIcon(ImageResources.PreviewIconSmall);
                        break;
                    case 204:
                        res = BitmapIconConverter.ToIcon(ImageResources.HelpIconSmall);
                        break;
                }
            }
            // The System.Drawing icon is converted to an ImageSource so WPF bindings can show it.
            if (res != null)
            {
                return ImageSourceConverter.ToImageSource(res);
            }

            return null;
        }


    }
}
