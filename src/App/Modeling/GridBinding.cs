/*
 * Wraps a generic selector grid. It forwards the selector's untyped ValueChanged as a typed
 * ValueChanged of T. Through SetSilently, code can select a value while the isSilent flag drops
 * the event raised in response.
 */
using System;
using System.Collections.Generic;
using TFlex.Dialogs;

namespace App.Modeling
{
    internal sealed class GridBinding<T> where T : struct
    {
        /// <summary>
        /// Both thresholds are 50. They are the constructor's defaults for the selector's edge and
        /// height limits.
        /// </summary>
        internal const double DefaultThresholdLow = 50d;
        internal const double DefaultThresholdHigh = 50d;

        private bool isSilent = false;
        private readonly m.KindSelector<T> gridSource;

        public TFlex.Dialogs.GridControl Grid
        {
            get { return this.gridSource.Control; }
        }

        public event EventHandler<T> ValueChanged;

        public GridBinding(
            IReadOnlyList<m.SelectorItem> points
            ,bool pointsSource = false
            ,double? defaultMaxSegmentEdge = DefaultThresholdLow
            ,double? defaultMaxSegmentHeight = DefaultThresholdHigh
            )
        {
            this.gridSource = new m.KindSelector<T>(pointsSource, defaultMaxSegmentEdge, defaultMaxSegmentHeight);
            // The points are copied into a new list, so the caller's collection itself is not
            // handed to the selector.
            gridSource.SetItems(new List<m.SelectorItem>(points));
            
            gridSource.ValueChanged += new EventHandler<object>(OnGridValueChanged);
        }

        private void OnGridValueChanged(object sender, object value)
        {
            if (isSilent)
                return;
            // Values that are not of type T are dropped without raising ValueChanged.
            if (!(value is T t))
                return;

            ValueChanged?.Invoke(sender, t);
        }

        /// <summary>
        /// Because silent defaults to false, a plain SetSilently(value) still raises ValueChanged.
        /// Only events raised during Select are suppressed, and the flag is cleared again
        /// afterwards.
        /// </summary>
        public void SetSilently(T value, bool silent = false)
        {
            isSilent = silent;
                
            this.gridSource.Select(value);

            isSilent = false;
        }
    }
}
