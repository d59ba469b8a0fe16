/*
 * Pairs a view fixed at construction with display options that callers can replace.
 */
using g;
using K;

namespace App.Pipeline
{
    public class ModelViewState
    {
        private readonly ViewModel m_view;
        /// <summary>
        /// Options start as a DisplayOptions built with both arguments false.
        /// </summary>
        private DisplayOptions m_options = new DisplayOptions(false, false);

        /// <summary>
        /// The view is stored without a null check.
        /// </summary>
        public ModelViewState(ViewModel view)
        {
            m_view = view;
        }

        public ViewModel View => m_view;

        public DisplayOptions Options
        {
            get => m_options;
            set => m_options = value;
        }
    }
}
