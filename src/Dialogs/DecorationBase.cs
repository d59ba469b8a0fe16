using System.Collections.Generic;
using System.Drawing;
using TFlex.Model.Model3D.Visual;

namespace Dialogs
{
    /// <summary>
    /// Базовый класс прорисовки
    /// </summary>
    public abstract class DecorationBase
    {
        /// <summary>
        /// Цвет прорисовки
        /// </summary>
        private Color color;

        /// <summary>
        /// Цвет прорисовки
        /// </summary>
        public Color Color
        {
            // Derived classes read Color and LineWidth in GetDecorations, so changes affect only
            // decorations made after them.
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Толщина линии прорисовки
        /// </summary>
        private float lineWidth;

        /// <summary>
        /// Толщина линии прорисовки
        /// </summary>
        public float LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        /// <summary>
        /// Набор декораций
        /// </summary>
        /// <returns></returns>
        public abstract IEnumerable<Decoration> GetDecorations();
    }

}
