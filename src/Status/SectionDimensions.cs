using System.Reflection;

namespace Status
{
    /// <summary>
    /// Proporciona informaci@@@@@@on referente a las dimensiones del
    /// perfil.
    /// </summary>
    public class SectionDimensions
    {
        /// <summary>
        /// All dimensions default to 0, which CopyFrom also writes when the source lacks a value,
        /// so 0 cannot be told apart from "not set".
        /// </summary>
        private double height;

        private double width;

        private double barWidth;

        private double flangeThickness;

        private double flangeTransitionRadius;

        private double flangeRadius;

        /// <summary>
        /// Stored as given; no unit or range is enforced for the gradient or any other dimension.
        /// </summary>
        private double flangeGradient;

        private double radius;

        private double diameter;

        /// <summary>
        /// Obtiene o establece el alto del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public double Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el ancho del perfl.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public double Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el ancho del alma del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public double BarWidth
        {
            get
            {
                return barWidth;
            }

            set
            {
                barWidth = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el espesor del ala.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public double FlangeThickness
        {
            get
            {
                return flangeThickness;
            }

            set
            {
                flangeThickness = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el radio de curvatura de la transici@@@@@@on del borde del
        /// ala al alma del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public double FlangeTransitionRadius
        {
            get
            {
                return flangeTransitionRadius;
            }

            set
            {
                flangeTransitionRadius = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el radio de curvatura del extremo del borde del ala del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public double FlangeRadius
        {
            get
            {
                return flangeRadius;
            }

            set
            {
                flangeRadius = value;
            }
        }

        /// <summary>
        /// Obtiene o establece la inclinaci@@@@@@on que tiene el borde del ala del perfl.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public double FlangeGradient
        {
            get
            {
                return flangeGradient;
            }

            set
            {
                flangeGradient = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el radio del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public double Radius
        {
            get
            {
                return radius;
            }

            set
            {
                radius = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el di@@@@@@ametro del perfil.
        /// </summary>
        [Obfuscation(Exclude = true)]
        public double Diameter
        {
            get
            {
                return diameter;
            }

            set
            {
                diameter = value;
            }
        }

        /// <summary>
        /// Crea una nueva instancia de <see cref="SectionDimensions"/>.
        /// </summary>
        /// <param name="height">El alto de este perfil.</param>
        /// <param name="width">El ancho de este perfil.</param>
        /// <param name="barWidth">El ancho del alma del perfil.</param>
        /// <param name="flangeThickness">El espesor del ala.</param>
        /// <param name="flangeTransitionRadius">El radio de curvatura de la transici@@@@@@on o v@@@@@@ertice del borde del
        /// ala al alma del perfil.</param>
        /// <param name="flangeRadius">El radio de curvatura del extremo del borde del ala del perfil.</param>
        /// <param name="flangeGradient">La inclinaci@@@@@@on que tiene el borde del ala del perfl.</param>
        /// <param name="radius">El radio del perfil.</param>
        /// <param name="diameter">El di@@@@@@ametro del perfil.</param>
        public SectionDimensions(double height, double width, double barWidth, double flangeThickness, double flangeTransitionRadius, double flangeRadius, double flangeGradient, double radius, double diameter)
        {
            // No validation: negative, zero or NaN values are accepted for every dimension.
            this.Height = height;
            this.Width = width;
            this.BarWidth = barWidth;
            this.FlangeThickness = flangeThickness;
            // The constructor parameter order (height, width, barWidth, flangeThickness,
            // flangeTransitionRadius, flangeRadius, flangeGradient, radius, diameter) differs from
            // the property declaration order, so positional callers must follow this signature.
            this.FlangeTransitionRadius = flangeTransitionRadius;
            this.FlangeRadius = flangeRadius;
            this.FlangeGradient = flangeGradient;
            this.Radius = radius;
            this.Diameter = diameter;
        }

        /// <summary>
        /// Elimina el constructor por defecto de la clase.
        /// </summary>
        internal SectionDimensions()
        {
        }
    }
}
