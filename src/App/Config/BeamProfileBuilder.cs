/*
 * Gathers the variables of a 3D fragment that belong to one end of a beam and writes them back
 * onto a fragment later. BeamProfileBuilder picks variables whose lowercased names contain
 * side-specific markers, keeps each as a numeric or text VariableData, and ApplyTo pushes the
 * whole list onto a target fragment. CurveFrameDecorations holds a curve, a point and a parameter;
 * UpdateFrame must run before Normal, Tangent or CreateDecorations, because it alone sets both
 * directions. CreateDecorations then draws the frame as two coloured lines and a point.
 * EdgeCurveInfo captures an edge's curve and interval when it is constructed.
 */
using System.Collections.Generic;
using TFlex.Model.Model3D;
using App.Controls;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;


namespace App.Config
{
    public class BeamProfileBuilder
    {
        private const string BeamEndProfileH = "hBeamEndProfile";

        private const string BeamEndProfileT = "tBeamEndProfile";

        private const string BeamEndProfileR1 = "r1BeamEndProfile";

        private const string BeamEndProfileStg = "StgBeamEndProfile";

        private const string BeamEndMirror = "spiegelBeamEnd";

        private const string BeamEndCutoutFlag = "CutoutFlagBeamEnd";

        private const string BeamEndRotationX = "BeamEndRotationX";

        private const string BeamEndAngle = "BeamEndAngle";

        private const string BeamEndA = "BeamEndA";

        private const string BeamEndProfileType = "$BeamEndProfileType";

        private const string BeamStartMirror = "spiegelBeamStart";

        private const string BeamStartSlope = "BeamStartSlope";

        private const string BeamStartProfileR1 = "r1BeamStartProfile";

        private const string BeamStartProfileT = "tBeamStartProfile";

        private const string BeamStartProfileH = "hBeamStartProfile";

        private const string BeamStartCutoutFlag = "CutoutFlagBeamStart";

        private const string BeamStartRotationX = "BeamStartRotationX";

        private const string BeamStartAngle = "BeamStartAngle";

        private const string BeamStartB = "BeamStartB";

        private const string BeamStartA = "BeamStartA";

        private const string BeamStartProfileType = "$BeamStartProfileType";

        private const string BeamEndProfileB = "bBeamEndProfile";

        private const string BeamEndProfileS = "sBeamEndProfile";

        private const string BeamEndProfileR = "rBeamEndProfile";

        private const string BeamEndProfileR2 = "r2BeamEndProfile";

        private const string BeamEndProfileRot = "RotBeamEndProfile";

        private const string BeamEndProfileSsp = "SspBeamEndProfile";

        private const string BeamEndRotationY = "BeamEndRotationY";

        private const string BeamEndRotationZ = "BeamEndRotationZ";

        private const string CutoutSectionFlag1 = "CutoutSectionFlag1";

        private const string BeamEndB = "BeamEndB";

        private const string BeamStartProfileSsp = "SspBeamStartProfile";

        private const string BeamStartProfileRot = "RotBeamStartProfile";

        private const string BeamStartProfileR2 = "r2BeamStartProfile";

        private const string BeamStartProfileS = "sBeamStartProfile";

        private const string BeamStartProfileR = "rBeamStartProfile";

        private const string BeamStartProfileB = "bBeamStartProfile";

        private const string BeamStartRotationY = "BeamStartRotationY";

        private const string BeamStartRotationZ = "BeamStartRotationZ";

        private const string CutoutSectionFlag2 = "CutoutSectionFlag2";

        /// <summary>
        /// Filled only by the constructor through AddVariable, in GetVariables order; ApplyTo reads
        /// it without clearing it, so one builder can be applied to several fragments.
        /// </summary>
        private System.Collections.Generic.
            List<VariableData> variables = new System.Collections.Generic.
            List<VariableData>();

        /// <summary>
        /// Reads every variable of the source fragment once and keeps only those matching the
        /// requested side; the chained || stops at the first match, so a name containing several
        /// markers is still added once.
        /// </summary>
        public BeamProfileBuilder(Fragment3D fragment3D, BeamSide side)
        {
            foreach (TFlex.Model.FragmentVariableValue variable in fragment3D.GetVariables())
            {
                // Start checks only the three start markers; End, or any other enum value, falls
                // through to the three end markers.
                if (side == BeamSide.Start)
                {
                    // The name is lowercased before each Contains, so the markers are compared
                    // against the lowercase form of the variable name.
                    if (variable.Name.ToLower().Contains(ResourceStrings.aBm())
                        || variable.Name.ToLower().Contains(ResourceStrings.aBN())
                        || variable.Name.ToLower().Contains(ResourceStrings.aBn()))
                    {
                        this.AddVariable(variable);
                    }
                }
                else if (variable.Name.ToLower().Contains(ResourceStrings.aBO())
                    || variable.Name.ToLower().Contains(ResourceStrings.aBo())
                    || variable.Name.ToLower().Contains(ResourceStrings.aBP()))
                {
                    this.AddVariable(variable);
                }
            }
        }

        private void AddVariable(TFlex.Model.FragmentVariableValue value)
        {
            VariableData data = new VariableData(value.Name);
            // The prefix test uses the original, not lowercased, name: names starting with the
            // aBp() prefix are stored as text, and every other name is stored as a number.
            if (!value.Name.StartsWith(ResourceStrings.aBp()))
            {
                data.RealValue = global::a.ParameterUtil.ToDouble(value.RealValue);
            }
            else
            {
                data.TextValue = value.TextValue;
            }
            this.variables.Add(data);
        }

        public void ApplyTo(Fragment3D fragment3D)
        {
            // Variables are written in the order they were collected, each against the target
            // fragment's own document, with the same flag and resource text for every call.
            this.variables.ForEach(new System.Action<VariableData>(
                variable => variable.ApplyToFragment(fragment3D, fragment3D.Document, false, ResourceStrings.CachedText004())));
        }

        /// <summary>
        /// Selects which set of name markers the constructor uses.
        /// </summary>
        public enum BeamSide
        {
            Start = 0,
            End = 1
        }
    }

    /// <summary>
    /// Keeps a point on a curve and its parameter, and derives a tangent and normal pair from them
    /// for on-screen display.
    /// </summary>
    public class CurveFrameDecorations
    {
        private TFlex.Model.Model3D.Geometry.BaseCurve curve = null;
        private TFlex.Model.Model3D.Geometry.BasePoint3D point = null;
        private double parameter = 0;
        private TFlex.Model.Model3D.Geometry.BaseDirection normal;
        private TFlex.Model.Model3D.Geometry.BaseDirection tangent;

        public CurveFrameDecorations(TFlex.Model.Model3D.Geometry.BaseCurve currentCurve, TFlex.Model.Model3D.Geometry.BasePoint3D currentPoint, double currentParameter)
        {
            this.curve = currentCurve;
            this.point = currentPoint;
            this.parameter = currentParameter;
        }

        #region Геттеры

        //Активная кривая
        public TFlex.Model.Model3D.Geometry.BaseCurve Curve()
        {
            return this.curve;
        }
        //Текущая точка
        public TFlex.Model.Model3D.Geometry.BasePoint3D Point()
        {
            return this.point;
        }
        //Текущий параметр
        public double Parameter()
        {
            return this.parameter;
        }
        //Текущий вектор нормали
        public TFlex.Model.Model3D.Geometry.BaseDirection Normal()
        {
            return this.normal;
        }
        //Текущая касательная
        public TFlex.Model.Model3D.Geometry.BaseDirection Tangent()
        {
            return this.tangent;
        }
        #endregion

        //Подготовить систему координат
        public void UpdateFrame(TFlex.Model.Model3D.Geometry.BaseDirection oXNormal, TFlex.Model.Model3D.Geometry.BaseDirection oDefNormal)
        {
            // The tangent is normalized, but the cross product below is not, so the normal is unit
            // length only if oDefNormal is a unit vector perpendicular to the tangent.
            this.tangent = this.curve.Tangent(this.parameter).NormalizedVector();
            // Example: oDefNormal (0,0,1) crossed with tangent (1,0,0) gives (0,1,0).
            TFlex.Model.Model3D.Geometry.Direction vec_norm = oDefNormal.CrossProduct(this.tangent);
            //Провериаем нормаль - если нужно ведем противоположный вектор
            if (VectorMath.Dot(new TFlex.Model.Model3D.Geometry.Direction(oXNormal.NormalizedVector()), new TFlex.Model.Model3D.Geometry.Direction(vec_norm)) > 0)
            {
                // After this step the dot product of the normal with oXNormal is never positive;
                // for the example above with oXNormal (0,1,0) the dot is 1, so the normal becomes
                // (0,-1,0). A dot of exactly 0 keeps vec_norm unchanged.
                this.normal = vec_norm * -1;
            }
            else
            {
                this.normal = vec_norm;
            }
        }

        //Получить визуализатор системы координат
        public TFlex.Model.Model3D.Visual.Decoration[] CreateDecorations(TFlex.Model.Model3D.Geometry.Direction loc = null, double dx = 0)
        {
            System.Collections.Generic.List<TFlex.Model.Model3D.Visual.Decoration> decorationoList = new System.Collections.Generic.List<TFlex.Model.Model3D.Visual.Decoration>();

            TFlex.Model.Model3D.Geometry.BasePoint3D oPnt = this.Point();
            // The origin is shifted only when a direction is given; with point (0,0,0), loc
            // (1,0,0) and dx 2 the markers are drawn from (2,0,0). With the default dx of 0 the
            // origin stays in place.
            if (loc != null)
            {
                oPnt = oPnt + loc * dx;
            }

            // Each line runs from the origin along 0.3 times its direction, so its drawn length
            // also scales with the length of the normal or tangent. Normal and Tangent are null
            // until UpdateFrame has run.
            TFlex.Model.Model3D.Visual.DecorationLine uLine = new TFlex.Model.Model3D.Visual.DecorationLine(ResourceStrings.aBQ(), new TFlex.Model.Model3D.FloatVector(oPnt), new TFlex.Model.Model3D.FloatVector(oPnt + this.Normal() * 0.3));
            TFlex.Model.Model3D.Visual.DecorationLine vLine = new TFlex.Model.Model3D.Visual.DecorationLine(ResourceStrings.aBq(), new TFlex.Model.Model3D.FloatVector(oPnt), new TFlex.Model.Model3D.FloatVector(oPnt + this.Tangent() * 0.3));
            TFlex.Model.Model3D.Visual.DecorationPoint P = new TFlex.Model.Model3D.Visual.DecorationPoint(ResourceStrings.aBR(), new TFlex.Model.Model3D.FloatVector(oPnt));
            uLine.LineWidth = (float)1.0;
            vLine.LineWidth = (float)1.0;
            P.LineWidth = (float)15.0;
            uLine.Color = System.Drawing.Color.Red;
            vLine.Color = System.Drawing.Color.Blue;
            P.Color = System.Drawing.Color.Yellow;
            // The returned array always holds three items in this order: the red normal line, the
            // blue tangent line and the yellow point.
            decorationoList.Add(uLine);
            decorationoList.Add(vLine);
            decorationoList.Add(P);

            return decorationoList.ToArray();
        }
    }

    /// <summary>
    /// Keeps the curve and parameter interval of an edge, read from the edge once at construction.
    /// </summary>
    public class EdgeCurveInfo
    {
        //Кривая, к которой привязывается CS
        private TFlex.Model.Model3D.Geometry.BaseCurve orCurve = null;
        //Интервал, на котором еще валидно что-то сделать Ref: edge.Interval
        private TFlex.Model.Model3D.Geometry.BaseInterval orInterval = null;

        //Конструктор
        public EdgeCurveInfo(TFlex.Model.Model3D.Geometry.BaseEdge crvEdge)
        {
            this.orCurve = crvEdge.Curve;
            this.orInterval = crvEdge.Interval;
        }
    }
}
