/*
 * Builds titled TFlex dialog frames. CreateFrameWithControls gets a frame from CreateFrame, with
 * BottomToTop orientation and the label-colon option on, and then adds the given controls to it.
 */
using TFlex;
using TFlex.Dialogs;

namespace App.BeamSpacing
{
    public static class DialogFrames
    {
        #region "CreateFrame" series

        /// <summary>
        /// Создает объект <see cref="FrameControl"/> c указанными параметрами и добавляет в него <paramref name="controls"/>
        /// </summary>
        /// <param name="text">Заголовок области</param>
        public static FrameControl CreateFrameWithControls(string text, params BaseControl[] controls)
        {
            var c = CreateFrame(text);
            foreach (var ctrl in controls)
            {
                // Controls are appended in argument order. An empty params list gives a frame that
                // has only its header.
                c.Children.Add(ctrl);
            }

            return c;
        }

        private static FrameControl CreateFrame(string text)
        {
            var c = new FrameControl
            {
                Orientation = GroupControlOrientation.BottomToTop,
                HeaderText = text
            };
            c.AutoAddLabelColon = true;

            return c;
        }
        #endregion
    }
}
