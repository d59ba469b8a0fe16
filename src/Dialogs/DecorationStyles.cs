/*
 * Keeps a palette of colors keyed by integer index and a line length, and uses them to build
 * colored decoration lines and points. Every creation method resolves its color through GetColor
 * when it runs and copies it onto each line or point, so a later SetColor leaves earlier
 * decorations unchanged. Axis lines take their length from the stored line scale, while dashed
 * lines size their dashes as a fraction of the distance between two points. GetInstance hands out
 * one shared object, but the public constructor also allows instances with their own palette and
 * scale.
 */
namespace Dialogs
{
    using C;
    using Localization2;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Model.Model3D.Visual;

    public class DecorationStyles
    {
        /// <summary>
        /// Filled with indices 0 to 5 by the constructor; the code here only adds or replaces
        /// entries and never removes one.
        /// </summary>
        private Dictionary<int, Color> colors;
        /// <summary>
        /// Stays null until the first GetInstance call creates the shared object.
        /// </summary>
        private static DecorationStyles instance;
        /// <summary>
        /// Length, in axis parameter, of every segment built by CreateLineDecoration; the
        /// constructor sets it to 10.
        /// </summary>
        private double lineScale;

        public DecorationStyles()
        {
            Dictionary<int, Color> dictionary = new Dictionary<int, Color> {
                { 
                    0,
                    Color.Blue
                },
                { 
                    1,
                    Color.Red
                },
                { 
                    2,
                    Color.Brown
                },
                { 
                    3,
                    Color.Magenta
                },
                { 
                    4,
                    Color.Yellow
                },
                { 
                    5,
                    Color.Black
                }
            };
            this.colors = dictionary;
            this.SetLineScale(10.0);
        }

        public DecorationLine CreateLineDecoration(Axis2 axis, int colorIndex, int direction = 0)
        {
            DecorationLine line = null;
            Color color = this.GetColor(colorIndex);
            // With the default scale of 10, direction -1 gives the segment from parameter -10 to
            // 0, direction 1 gives 10 to 0, and any other value gives -5 to 5, so the segment
            // length equals the scale in every case.
            switch (direction)
            {
                case -1:
                    line = new DecorationLine(ResourceStrings.akf(), new FloatVector(axis.PointAt(0.0 - this.GetLineScale())), new FloatVector(axis.Origin));
                    line.Color = color;
                    return line;

                case 1:
                    line = new DecorationLine(ResourceStrings.akf(), new FloatVector(axis.PointAt(this.GetLineScale())), new FloatVector(axis.Origin));
                    line.Color = color;
                    return line;
            }
            line = new DecorationLine(ResourceStrings.akf(), new FloatVector(axis.PointAt((0.0 - this.GetLineScale()) / 2.0)), new FloatVector(axis.PointAt(this.GetLineScale() / 2.0)));
            line.Color = color;
            return line;
        }

        public DecorationPoint CreatePointDecoration(BasePoint3D position, int colorIndex)
        {
            Color color = this.GetColor(colorIndex);
            DecorationPoint point = new DecorationPoint(ResourceStrings.dq(), new FloatVector(position));
            point.Color = color;
            return point;
        }

        [Obsolete("Use DrawDecorationLine instead")]
        public DecorationLine[] CreateDashedLines(BasePoint3D start, BasePoint3D end, double dashSize, int colorIndex)
        {
            return this.CreateMixedDashes(start, end, dashSize, colorIndex);
        }

        public DecorationLine[] CreateLines(BasePoint3D start, BasePoint3D end, double dashSize, int colorIndex, DecorationStyleMode mode)
        {
            // Only Alternate selects the short and long pattern; Default falls through to even
            // dashes.
            if (mode == DecorationStyleMode.Alternate)
            {
                return this.CreateMixedDashes(start, end, dashSize, colorIndex);
            }
            return this.CreateEvenDashes(start, end, dashSize, colorIndex);
        }

        private DecorationLine[] CreateMixedDashes(BasePoint3D start, BasePoint3D end, double dashSize, int colorIndex)
        {
            Color color = this.GetColor(colorIndex);
            List<DecorationLine> list = new List<DecorationLine>();
            double length = end.Distance(start);
            Direction vector = ((BaseDirection) (end - start)).NormalizedVector();
            // dashSize arrives as a fraction of the segment and becomes an absolute length here: a
            // segment of length 10 with 0.1 gives dashes of 1. It must be positive, or position
            // never advances and the loop never ends.
            dashSize *= length;
            double position = 0.0;
            int index = 0;
            // Even steps draw a dash followed by a half-dash gap, and odd steps draw a dash four
            // times as long with the same gap. For length 10 and a fraction of 0.1 this gives 0–1,
            // 1.5–5.5, 6–7 and 7.5–11.5, because dashes are not clipped at end. A zero-length
            // segment gives an empty array.
            while (position < length)
            {
                if (index % 2 == 0)
                {
                    list.Add(new DecorationLine(ResourceStrings.aBs(), new FloatVector(start + ((BaseDirection) (vector * position))), new FloatVector(start + ((BaseDirection) (vector * (dashSize + position))))));
                    position += dashSize + (dashSize / 2.0);
                }
                else
                {
                    list.Add(new DecorationLine(ResourceStrings.aBs(), new FloatVector(start + ((BaseDirection) (vector * position))), new FloatVector(start + ((BaseDirection) (vector * ((4.0 * dashSize) + position))))));
                    position += (4.0 * dashSize) + (dashSize / 2.0);
                }
                index++;
            }
            list.ForEach(delegate (DecorationLine line) {
                line.Color = color;
            });
            return list.ToArray();
        }

        private DecorationLine[] CreateEvenDashes(BasePoint3D start, BasePoint3D end, double dashSize, int colorIndex)
        {
            Color color = this.GetColor(colorIndex);
            List<DecorationLine> list = new List<DecorationLine>();
            double length = end.Distance(start);
            Direction vector = ((BaseDirection) (end - start)).NormalizedVector();
            dashSize *= length;
            double position = 0.0;
            // For length 10 and a fraction of 0.1, dashes start at 0, 1.5, 3 and so on up to 9,
            // which gives seven dashes, the last ending exactly at 10.
            while (position < length)
            {
                list.Add(new DecorationLine(ResourceStrings.aBs(), new FloatVector(start + ((BaseDirection) (vector * position))), new FloatVector(start + ((BaseDirection) (vector * (dashSize + position))))));
                position += dashSize + (dashSize / 2.0);
            }
            list.ForEach(delegate (DecorationLine line) {
                line.Color = color;
            });
            return list.ToArray();
        }

        /// <summary>
        /// An unknown index falls back to entry 0: GetColor(9) returns Blue unless SetColor(0, …)
        /// replaced it. The final Blue applies only when entry 0 is absent.
        /// </summary>
        public Color GetColor(int index)
        {
            if (this.colors.ContainsKey(index))
            {
                return this.colors[index];
            }
            if (this.colors.ContainsKey(0))
            {
                return this.colors[0];
            }
            return Color.Blue;
        }

        public static DecorationStyles GetInstance()
        {
            if (instance == null)
            {
                instance = new DecorationStyles();
            }
            return instance;
        }

        /// <summary>
        /// CreateLineDecoration reads the scale on every call, so the new value affects only lines
        /// made later. There is no range check, and a negative scale mirrors each segment through
        /// the origin.
        /// </summary>
        public void SetLineScale(double scale)
        {
            this.lineScale = scale;
        }

        /// <summary>
        /// Adds a new index or overwrites an existing one, so callers can extend the palette beyond
        /// 0 to 5.
        /// </summary>
        public void SetColor(int index, Color color)
        {
            if (!this.colors.ContainsKey(index))
            {
                this.colors.Add(index, color);
            }
            else
            {
                this.colors[index] = color;
            }
        }

        public double GetLineScale()
        {
            return this.lineScale;
        }

        public enum DecorationStyleMode
        {
            Default,
            Alternate
        }
    }
}
