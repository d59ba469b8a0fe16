/*
 * Holds the drawing settings a dimension uses when it builds its decorations: colours for the
 * line, arrows and text, a line width, an arrow length, a text size, a tolerance and a visibility
 * flag. Each value sits in a private field behind a Get/Set pair with no checks, so any value,
 * including negative or zero sizes, is stored as given. The constructor seeds every field with a
 * default.
 */
using System.Drawing;

namespace Dimensioning
{
    public class DecorationStyle
    {
        private Color _lineColor;
        private Color _arrowColor;
        private Color _textColor;
        private float _lineWidth;
        private float _arrowLength;
        private float _textSize;
        /// <summary>
        /// Kept as a double, unlike the float sizes. Nothing in this class reads it beyond its
        /// getter.
        /// </summary>
        private double _tolerance;
        private bool _isVisible;

        public Color GetLineColor()
        {
            return _lineColor;
        }

        public void SetLineColor(Color value)
        {
            _lineColor = value;
        }

        public Color GetArrowColor()
        {
            return _arrowColor;
        }

        public void SetArrowColor(Color value)
        {
            _arrowColor = value;
        }

        public Color GetTextColor()
        {
            return _textColor;
        }

        public void SetTextColor(Color value)
        {
            _textColor = value;
        }

        public float GetLineWidth()
        {
            return _lineWidth;
        }

        public void SetLineWidth(float value)
        {
            _lineWidth = value;
        }

        public float GetArrowLength()
        {
            return _arrowLength;
        }

        public void SetArrowLength(float value)
        {
            _arrowLength = value;
        }

        public float GetTextSize()
        {
            return _textSize;
        }

        public void SetTextSize(float value)
        {
            _textSize = value;
        }

        public double GetTolerance()
        {
            return _tolerance;
        }

        public void SetTolerance(double value)
        {
            _tolerance = value;
        }

        public bool GetIsVisible()
        {
            return _isVisible;
        }

        public void SetIsVisible(bool value)
        {
            _isVisible = value;
        }

        /// <summary>
        /// Defaults go through the setters: red line and arrows, black text, width and arrow length
        /// 3, text size 1, tolerance 0.02, visible.
        /// </summary>
        public DecorationStyle()
        {
            SetLineColor(Color.Red);
            SetArrowColor(Color.Red);
            SetTextColor(Color.Black);
            SetLineWidth(3f);
            SetArrowLength(3f);
            SetTextSize(1f);
            SetTolerance(0.02);
            SetIsVisible(true);
        }
    }
}
