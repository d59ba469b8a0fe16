using System;
using System.Linq;
using A;
using TFlex.Dialogs;

namespace L
{
    /// <summary>
    /// The stairs editor's preview: a caption over the values of what is being edited (Show/Update), shown as text.
    /// </summary>
    public class StairsPreviewControl : IDisposable
    {
        private readonly string key;

        private readonly StaticTextControl text;

        private System.Windows.RoutedEventHandler loaded;

        public StairsPreviewControl(string key, string caption, ChangeItem[] items)
        {
            this.key = key;
            text = new StaticTextControl(key, string.Empty);
            Show(new ChangeInfo(caption, items));
        }

        public ChangeInfo Shown { get; private set; }

        public BaseControl GetControl() => text;

        public BaseControl Control() => text;

        public void Show(ChangeInfo info)
        {
            Shown = info;
            // For example, title "Stairs" with items Steps=12 and Rise=170 shows "Stairs", then
            // "Steps = 12" and "Rise = 170", each on its own line; with no items only the title
            // remains.
            text.Text = info.GetTitle() + string.Concat(info.GetItems().Select(item => Environment.NewLine + item.Name + " = " + item.Value));
        }

        /// <summary>
        /// Same as Show: the new info fully replaces Shown.
        /// </summary>
        public void Update(ChangeInfo info) => Show(info);

        public void AddLoadedHandler(System.Windows.RoutedEventHandler handler) => loaded += handler;

        public void Dispose()
        {
            loaded = null;
        }
    }
}
