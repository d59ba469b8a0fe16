using System;
using App.Naming;
using Gui;
using WELBETOR.RalreRio.Plugins.Railings.Controls.CustomPosts;
using WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.PostsTab;

namespace ParameterDialogs
{
    /// <summary>
    /// The names the posts settings dialog calls its two WPF controls by: the posts-mode switch's mode (A() its selected
    /// mode, A(mode) changes it, Cxm its ModeChanged handlers) and the custom-post template selector's (B() its template
    /// context, a() the chosen file's path, the one the dialog sets through B().FilePath and compares with the post's path;
    /// cgz its TemplateChanged handlers).
    /// </summary>
    internal static class PostsControlNames
    {
        public static BendKind A(this SelectPostsModeControl x) => x.SelectedMode;

        public static void A(this SelectPostsModeControl x, BendKind mode) => x.ChangeMode(mode);

        public static PathContext B(this TemplateSelectorControl x) => x.GetTemplate();

        public static string a(this TemplateSelectorControl x) => x.GetFilePath();

        extension(SelectPostsModeControl x)
        {
            public EventHandler<BendKind> Cxm
            {
                get => x.ModeChanged;
                set => x.ModeChanged = value;
            }
        }

        extension(TemplateSelectorControl x)
        {
            public EventHandler<string> cgz
            {
                get => x.TemplateChanged;
                set => x.TemplateChanged = value;
            }
        }
    }
}
