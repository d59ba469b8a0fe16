namespace Localization
{
    /// <summary>
    /// The caption of the railings' ribbon group and menu (a hidden string in the product): the group 042's host plug-in
    /// fills from its hosts under its hidden caption HintText, where 046's gratings and 009's stairs stand.
    /// </summary>
    internal static class RibbonGroups
    {
        public static string GetRailingsCaption() => App.Commands.ResourceStrings.HintText;
    }
}
