/*
 * PlacementDecorator holds a placement (scale, origin, X/Y/Z axes, normal and index) and turns it
 * into drawing decorations: a point for the origin and an arrow for each set direction.
 * SelectionFilter2 keeps at most one accepted model object in a private list, and each accepted
 * selection replaces the previous one. PlaneAdapter wraps a base plane in a projector and, for a
 * model plane with an owner, scales that projector by the owner document's unit-to-meter factor.
 * The three types share no state.
 */
using System.Collections.Generic;
using System.Drawing;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

using a;
using b;
using Localization2;

namespace App.Config {
    /// <summary> Параметры размещения с отрисовкой осей </summary>
    public class PlacementDecorator {
        #region ========== ПОЛЯ ==========
        /// <summary>
        /// Stored and exposed only; BuildDecorations does not use it, and the arrow length comes
        /// from DefaultArrowLength instead.
        /// </summary>
        double _Scale;

        Point3D _Origin;

        Direction _XDirection;

        Direction _YDirection;

        Direction _ZDirection;

        Direction _NormalDirection;

        /// <summary>
        /// Stored and exposed only; no drawing step reads it.
        /// </summary>
        int _Index;
        #endregion

        #region ========== СВОЙСТВА ==========
        /// <summary> Масштаб </summary>
        public double Scale { get => _Scale; set => _Scale = value; }

        /// <summary> Точка начала </summary>
        public Point3D Origin { get => _Origin; set => _Origin = value; }

        /// <summary> Направление оси X </summary>
        public Direction XDirection { get => _XDirection; set => _XDirection = value; }

        /// <summary> Направление оси Y </summary>
        public Direction YDirection { get => _YDirection; set => _YDirection = value; }

        /// <summary> Направление оси Z </summary>
        public Direction ZDirection { get => _ZDirection; set => _ZDirection = value; }

        /// <summary> Направление нормали </summary>
        public Direction NormalDirection { get => _NormalDirection; set => _NormalDirection = value; }

        /// <summary> Индекс </summary>
        public int Index { get => _Index; set => _Index = value; }

        /// <summary> Размер стрелок для векторов </summary>
        public double DefaultArrowLength => 300;
        #endregion

        #region ========================== ОТРИСОВКА ===========================
        /// <summary> Получить декораторы отрисовки </summary>
        /// <returns> Декораторы отрисовки точки и направлений </returns>
        public List<Decoration> BuildDecorations() {
            // Each part is optional, so an instance with everything null yields an empty list
            // rather than null.
            List<Decoration> result = new List<Decoration>();
            if (Origin != null) {
                // Width 3 and red color make the origin marker stand out from the thinner arrows.
                DecorationPoint dp = new DecorationPoint(ResourceStrings.dq(), new FloatVector(Origin)) { LineWidth = 3f, Color = Color.Red };
                result.Add(dp);
            }
            // Each axis gets its own color (X purple, Y blue, Z red, normal green), and every
            // arrow starts at Origin with the fixed length of 300.
            if (XDirection != null) {
                result.AddRange(GeometryHelpers.CreateArrowDecorations(XDirection, Origin, DefaultArrowLength, Color.Purple, 1, 2));
            }
            if (YDirection != null) {
                result.AddRange(GeometryHelpers.CreateArrowDecorations(YDirection, Origin, DefaultArrowLength, Color.Blue, 1, 2));
            }
            if (ZDirection != null) {
                result.AddRange(GeometryHelpers.CreateArrowDecorations(ZDirection, Origin, DefaultArrowLength, Color.Red, 1, 2));
            }
            if (NormalDirection != null) {
                result.AddRange(GeometryHelpers.CreateArrowDecorations(NormalDirection, Origin, DefaultArrowLength, Color.Green, 1, 2));
            }
            return result;
        }
        #endregion
    }

    /// <summary> Класс, запоминающий выбранный объект модели или его ссылку </summary>
    public class SelectionFilter2 {
        /// <summary> Запомнить объект модели или ссылку на его грань/цикл </summary>
        /// <param name="o"> Объект модели </param>
        public void SetSelection(ModelObject o) {
            // A profile is accepted without further checks.
            if (o is Profile) {
                // Clearing before adding keeps exactly one stored object. Input that matches no
                // branch leaves the earlier selection in place.
                _Base.Clear();
                _Base.Add(o);
            } else if (o is Path3D path3D &&
                path3D.Geometry != null &&
                path3D.Geometry.Contour != null &&
                path3D.Geometry.Contour.Length == 1 &&
                path3D.Geometry.Contour[0].IsClosedIfWire) {
                // Reached only for a path with exactly one contour whose single element reports
                // closed, so open or multi-contour paths are ignored.
                _Base.Clear();
                _Base.Add(path3D);
            } else if (o is TopolReference topolReference &&
                (topolReference.Topol is ModelFace || topolReference.Topol is ModelLoop)) {
                _Base.Clear();
                // A new reference is built from the face or loop itself, instead of keeping the
                // passed reference object.
                _Base.Add(topolReference.Topol.CreateReference());
            }
        }
        private List<ModelObject> _Base = new List<ModelObject>();
    }

    /// <summary> Обёртка над плоскостью </summary>
    public class PlaneAdapter {
        #region ========== ПОЛЯ ==========        
        PlaneTracker _Flats;
        Geometry2.PlaneProjector _JoinLine;
        #endregion

        #region ========== КОНСТРУКТОР ==========        
        public PlaneAdapter(BasePlane plane) {
            _JoinLine = new Geometry2.PlaneProjector(plane);
            if (plane is ModelPlane modelPlane &&
                modelPlane != null &&
                modelPlane.Owner != null) {
                // Any other plane type, or a model plane without an owner, leaves the projector
                // unscaled by this constructor.
                _JoinLine.Scale(UnitScale.GetUnitToMeter(modelPlane.Owner.Document));
            }
        }
        #endregion
    }
}
