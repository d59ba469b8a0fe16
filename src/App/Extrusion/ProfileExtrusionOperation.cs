/*
 * Builds a solid for a T-FLEX proxy operation by extruding the contours of a source profile along
 * a normal direction. The solid spans either the thickness plus two offsets, or the space between
 * two bounding planes that can be tilted and twisted. Each MakeGeometry call first refreshes the
 * scale and reads current values through SetFromTFLEX. It then turns curve chains into wires,
 * joins the wires as loops of one trimmed sheet on a plane through the mid-thickness point, and
 * extrudes that sheet. A numeric parameter comes from a Variable reference when one is set,
 * otherwise from the secondary LCS when listed in lcsParameters, and otherwise keeps its last
 * value. Inputs are cached after each successful build so IsReallyChanged can compare against
 * them, and the public Set and Clear methods edit the host operation's reference slots.
 */
using System;
using System.Collections.Generic;

namespace App.Extrusion
{
    /// <summary>
    /// Параметрик выдавливания профиля
    /// </summary>
    internal class ProfileExtrusionOperation : TFlex.Model.Model3D.ProxyOperation, H.IParameterized, H.IReferenceSlot<G.ReferenceKind>
    {
        /// <summary>
        /// Values of the last successful build, written only by CacheChangedParameters and read
        /// only by ParametersUnchanged; the point and direction fields stay null until the first
        /// success, which makes every check before it report a change.
        /// </summary>
        double cachedUpperTilt;
        double cachedUpperTwist;
        double cachedLowerTilt;
        double cachedLowerTwist;
        double cachedThickness;
        double cachedUpperOffset;
        double cachedLowerOffset;
        TFlex.Model.Model3D.Geometry.BasePoint3D cachedOrigin;
        TFlex.Model.Model3D.Geometry.BaseDirection cachedNormalDirection;
        TFlex.Model.Model3D.Geometry.BaseDirection cachedReferenceDirection;

        /// <summary>
        /// Current parameter values; lengths are kept in the operation's own units and are
        /// multiplied by mDLen only when geometry is built.
        /// </summary>
        double upperTilt;
        double upperTwist;
        double lowerTilt;
        double lowerTwist;
        double thickness;
        double upperOffset;
        double lowerOffset;
        D.ConstraintSource sourceProfile;
        /// <summary>
        /// Surface data of the current profile, refreshed each time SourceProfile is assigned.
        /// </summary>
        c.ProfileSurfaceData profileSurface;
        TFlex.Model.Model3D.Geometry.BasePoint3D origin;
        TFlex.Model.Model3D.Geometry.BaseDirection normalDirection;
        TFlex.Model.Model3D.Geometry.BaseDirection referenceDirection;

        /// <summary>
        /// Тип прокси-объекта
        /// </summary>
        protected override int TypeID
        {
            get { return 1001; }
        }

        /// <summary>
        /// Наименование типа параметрика
        /// </summary>
        protected override string TypeName
        {
            get
            {
                // The returned name is rebuilt from the profile name and the total thickness every
                // time SetFromTFLEX runs.
                return OperationName;
            }
        }

        /// <summary>
        /// Верхний наклон
        /// </summary>
        public double UpperTilt
        {
            get { return upperTilt; }
            set
            {
                upperTilt = value;
                // Setting a value through this property drops the parameter from lcsParameters, so
                // later SetFromTFLEX calls stop overwriting it with the value from the secondary
                // LCS; every numeric setter below follows the same rule.
                ReleaseLcsParameter(Code.UpperTilt);
            }
        }

        /// <summary>
        /// Верхний поворот
        /// </summary>
        public double UpperTwist
        {
            get { return upperTwist; }
            set
            {
                upperTwist = value;
                ReleaseLcsParameter(Code.UpperTwist);
            }
        }

        /// <summary>
        /// Нижний наклон
        /// </summary>
        public double LowerTilt
        {
            get { return lowerTilt; }
            set
            {
                lowerTilt = value;
                ReleaseLcsParameter(Code.LowerTilt);
            }
        }

        /// <summary>
        /// Нижний поворот
        /// </summary>
        public double LowerTwist
        {
            get { return lowerTwist; }
            set
            {
                lowerTwist = value;
                ReleaseLcsParameter(Code.LowerTwist);
            }
        }

        /// <summary>
        /// Начальная точка
        /// </summary>
        public TFlex.Model.Model3D.Geometry.BasePoint3D Origin
        {
            get { return origin; }
            // Origin and the two direction setters leave lcsParameters untouched; SetFromTFLEX
            // recomputes these values whenever a usable point, direction or LCS reference exists.
            set { origin = value; }
        }

        /// <summary>
        /// Направление выдавливания
        /// </summary>
        public TFlex.Model.Model3D.Geometry.BaseDirection NormalDirection
        {
            get { return normalDirection; }
            set { normalDirection = value; }
        }

        /// <summary>
        /// Вспомогательное направление для определения ориентации профиля
        /// </summary>
        public TFlex.Model.Model3D.Geometry.BaseDirection ReferenceDirection
        {
            // Used as the side axis of the base sheet and as the twist and tilt axis of the
            // bounding planes; it must not be parallel to NormalDirection, because SetBaseSurface
            // normalises their cross product.
            get { return referenceDirection; }
            set { referenceDirection = value; }
        }

        /// <summary>
        /// Толщина
        /// </summary>
        public double Thickness
        {
            get { return thickness; }
            set
            {
                // Thickness is the distance that the base sheet straddles, half on each side of
                // GetBasePoint before offsets are added.
                thickness = value;
                ReleaseLcsParameter(Code.Thickness);
            }
        }

        /// <summary>
        /// Верхнее смещение
        /// </summary>
        public double UpperOffset
        {
            get { return upperOffset; }
            set
            {
                upperOffset = value;
                ReleaseLcsParameter(Code.UpperOffset);
            }
        }

        /// <summary>
        /// Нижнее смещение
        /// </summary>
        public double LowerOffset
        {
            get { return lowerOffset; }
            set
            {
                lowerOffset = value;
                ReleaseLcsParameter(Code.LowerOffset);
            }
        }

        /// <summary>
        /// Исходный профиль
        /// </summary>
        public D.ConstraintSource SourceProfile
        {
            get { return sourceProfile; }
            set
            {
                sourceProfile = value;
                profileSurface = sourceProfile.GetSurfaceData();
            }
        }

        /// <summary>
        /// Получение масштаба документа
        /// </summary>
        private void InitScales()
        {
            // Without a host operation there is no document to ask, so mDLen keeps its previous
            // value, which starts at 1.
            if (Operation == null)
                return;
            // The document scale multiplies every length passed to geometry: extrusion distances,
            // plane positions and the base point.
            mDLen = new TFlex.Model.UnitConverter(Operation.Document).Scale;
        }

        /// <summary>
        /// Исключение параметра из списка параметров, взятых из ЛСК
        /// </summary>
        private void ReleaseLcsParameter(Code code)
        {
            // Only parameters currently driven by the LCS are in the list, so a code not present
            // needs no action.
            if (!lcsParameters.Contains(code))
                return;
            lcsParameters.Remove(code);
        }

        /// <summary>
        /// Имя параметрика
        /// </summary>
        private string OperationName = Strings.StringTable.Text1();

        /// <summary>
        /// Параметры, значения которых берутся из ЛСК
        /// </summary>
        private List<Code> lcsParameters = new List<Code>();

        /// <summary>
        /// Масштаб документа
        /// </summary>
        private double mDLen = 1;

        /// <summary>
        /// Инициализация параметрика
        /// </summary>
        public ProfileExtrusionOperation()
        {
            // Defaults come first so every field holds a value even if no reference is ever read.
            Init();
        }

        /// <summary>
        /// Конструктор по внутреннему объекту
        /// </summary>
        public ProfileExtrusionOperation(IntPtr NATIVEREF)
            : base(NATIVEREF)
        {
            // The host wraps an existing native object here; the defaults are overwritten from the
            // stored references on the next SetFromTFLEX.
            Init();
        }

        /// <summary>
        /// Конструктор с исходным профилем
        /// </summary>
        public ProfileExtrusionOperation(D.ConstraintSource _SourceProfile)
        {
            Init();
            // Assigned after Init and through the property, so the profile's surface data is
            // fetched as well.
            SourceProfile = _SourceProfile;
        }

        /// <summary>
        /// Значения по умолчанию
        /// </summary>
        private void Init()
        {
            // Fields are written directly rather than through properties, so Init leaves
            // lcsParameters untouched; a thickness of 1000 becomes 1000 times mDLen in model
            // space.
            thickness = 1000;
            upperTilt = upperTwist = lowerTilt = lowerTwist = 0;
            Origin = new TFlex.Model.Model3D.Geometry.Point3D(0, 0, 0);
            NormalDirection = new TFlex.Model.Model3D.Geometry.Direction(0, 0, 1);
            ReferenceDirection = new TFlex.Model.Model3D.Geometry.Direction(1, 0, 0);
        }

        /// <summary>
        /// Построение геометрии параметрика
        /// </summary>
        protected override bool MakeGeometry()
        {
            // The scale and all parameters are refreshed before any geometry is made, so every
            // stage sees the values now current in the document.
            InitScales();
            // _LNR numbers each generated segment, loop and lump in turn and is passed by ref
            // through all stages so no number repeats; with two chains of four and three segments,
            // each giving one wire body, the segments take 1 to 7, the loops 8 and 9 and the lump
            // 10.
            uint _LNR = 1;
            SetFromTFLEX();
            string _strExceptionMessage = Strings.StringTable.Text0();
            bool wRes = true;

            TFlex.Model.Model3D.Geometry.Body[] wireBodies = new TFlex.Model.Model3D.Geometry.Body[0];
            // Each stage runs only if the one before succeeded; a failing stage leaves its message
            // in _strExceptionMessage for the diagnostics below.
            if (StartProfile2Wires(ref _LNR, out wireBodies, out _strExceptionMessage))
            {
                TFlex.Model.Model3D.Geometry.Body[] trimmedSurfaceBodies = new TFlex.Model.Model3D.Geometry.Body[0];
                if (AlignProfileWires(wireBodies, ref _LNR, out trimmedSurfaceBodies, out _strExceptionMessage))
                {
                    TFlex.Model.Model3D.Geometry.Body[] solidBodies = new TFlex.Model.Model3D.Geometry.Body[0];
                    if (BuildSolids(trimmedSurfaceBodies, ref _LNR, out solidBodies,
                        out _strExceptionMessage))
                    {
                        // Only the final solids are added to the operation; wires and sheets serve
                        // only as input to the next stage.
                        foreach (TFlex.Model.Model3D.Geometry.BaseBody body in solidBodies)
                        {
                            AddSolid((TFlex.Model.Model3D.ProxyOperation.TexturedBody)body);
                        }
                    }
                    else
                        wRes = false;
                }
                else
                    wRes = false;
            }
            else
                wRes = false;

            // A failed build posts a single error to the document diagnostics, carrying the
            // message of the stage that failed.
            if (!wRes)
                Operation.Document.Diagnostics.Add(new TFlex.Model.DiagnosticsMessage(TFlex.Model.DiagnosticsMessageType.Error, _strExceptionMessage));

            // The cache is written only after success, so a failed build is never taken as up to
            // date by IsReallyChanged.
            if (wRes)
                CacheChangedParameters();

            return wRes;
        }

        /// <summary>
        /// Построение каркаса из контуров исходного профиля
        /// </summary>
        /// <param name="_wireBodies">Каркас</param>
        private bool StartProfile2Wires(ref uint _LNR, out TFlex.Model.Model3D.Geometry.Body[] _wireBodies, out string _strExceptionMessage)
        {
            _strExceptionMessage = Strings.StringTable.Text0();
            List<TFlex.Model.Model3D.Geometry.Body> prWireBodies = new List<TFlex.Model.Model3D.Geometry.Body>();
            bool wRes = true;

            // Without a profile there is nothing to extrude, and the stage fails with its own
            // message.
            if (SourceProfile != null)
            {
                // Each curve chain becomes one wire generator whose segments keep their curve and
                // parameter interval, each tagged with the next _LNR.
                C.CurveChain[] chains = SourceProfile.GetCurveChains();
                var wireGeneratorList = new List<TFlex.Model.Model3D.Geometry.WireFromCurvesGenerator>();
                // Any exception while reading chains or building segments fails the stage with the
                // exception text, and no generator is run.
                try
                {
                    foreach (C.CurveChain chain in chains)
                    {
                        var segments = new List<TFlex.Model.Model3D.Geometry.WireFromCurvesGenerator.Segment>();
                        foreach (C.CurveSegment curveSegment in chain.GetSegments())
                        {
                            var segment = new TFlex.Model.Model3D.Geometry.WireFromCurvesGenerator.Segment(curveSegment.GetCurve(), curveSegment.GetInterval(), _LNR);
                            segments.Add(segment);
                            _LNR++;
                        }
                        wireGeneratorList.Add(new TFlex.Model.Model3D.Geometry.WireFromCurvesGenerator(this, segments.ToArray()));
                    }
                }
                catch (Exception ex)
                {
                    wRes = false;
                    _strExceptionMessage = ex.Message;
                }

                if (wRes)
                {
                    // A profile with no chains fails here rather than producing an empty sheet.
                    if (wireGeneratorList.Count > 0)
                    {
                        foreach (var wire in wireGeneratorList)
                        {
                            // Generators run in chain order and the first failure stops the loop;
                            // bodies already collected are still returned, but MakeGeometry
                            // ignores them because the result is false.
                            if (wire.Run())
                            {
                                // One chain can yield several bodies, and all of them are kept.
                                foreach (TFlex.Model.Model3D.Geometry.Body body in wire.Result)
                                {
                                    prWireBodies.Add(body);
                                }
                            }
                            else
                            {
                                wRes = false;
                                _strExceptionMessage = E.FailureMessages.l();
                                break;
                            }
                        }
                    }
                    else
                    {
                        wRes = false;
                        _strExceptionMessage = E.FailureMessages.ai();
                    }
                }
            }
            else
            {
                wRes = false;
                _strExceptionMessage = E.FailureMessages.ah();
            }

            _wireBodies = prWireBodies.ToArray();
            return wRes;
        }

        /// <summary>
        /// Построение оболочки из каркаса
        /// </summary>
        /// <param name="_wireBodies">Каркас</param>
        /// <param name="_trimmedSurfaceBodies">Оболочка</param>
        private bool AlignProfileWires(TFlex.Model.Model3D.Geometry.Body[] _wireBodies, ref uint _LNR,
            out TFlex.Model.Model3D.Geometry.Body[] _trimmedSurfaceBodies, out string _strExceptionMessage)
        {
            _strExceptionMessage = Strings.StringTable.Text0();
            List<TFlex.Model.Model3D.Geometry.Body> prTrimmedSurfaceBodies = new List<TFlex.Model.Model3D.Geometry.Body>();
            bool wRes = true;

            // Every wire body becomes one loop, and all loops go into a single lump, so one sheet
            // is trimmed by all contours together rather than one sheet being made per contour.
            var lumps = new List<TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface.Lump.Loop>();
            foreach (var _wireBody in _wireBodies)
            {
                var loop = new TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface.Lump.Loop(_wireBody, _LNR);
                _LNR++;
                lumps.Add(loop);
            }

            // An empty wire list leaves no loop to trim with, so the stage fails instead of
            // building an untrimmed sheet.
            if (lumps.Count > 0)
            {
                var lump = new TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface.Lump(lumps.ToArray(), _LNR);
                _LNR++;
                // The sheet lies on the plane from SetBaseSurface, which passes through the
                // mid-thickness point.
                var sheet = new TFlex.Model.Model3D.Geometry.SheetFromTrimmedSurface(this, SetBaseSurface(), new[] { lump });
                if (sheet.Run())
                {
                    foreach (var body in sheet.Result)
                    {
                        prTrimmedSurfaceBodies.Add(body);
                    }
                }
                else
                {
                    wRes = false;
                    _strExceptionMessage = E.FailureMessages.L();
                }
            }
            else
            {
                _strExceptionMessage = E.FailureMessages.aH();
                wRes = false;
            }

            _trimmedSurfaceBodies = prTrimmedSurfaceBodies.ToArray();
            return wRes;
        }

        /// <summary>
        /// Создавание 3D объекта выдавливанием оболочки
        /// </summary>
        private bool CavityCreater(TFlex.Model.Model3D.Geometry.Body[] _bodies, ref uint _LNR,
            out TFlex.Model.Model3D.Geometry.Body[] _solidBodies, out string _strExceptionMessage)
        {
            bool wRes = true;
            _strExceptionMessage = Strings.StringTable.Text0();
            List<TFlex.Model.Model3D.Geometry.Body> prSolidBodies = new List<TFlex.Model.Model3D.Geometry.Body>();
            var extrudeGeneratorList = new List<TFlex.Model.Model3D.Geometry.ExtrudeGenerator>();

            // Each sheet is extruded along NormalDirection by two distances, half the thickness
            // plus the lower offset and half the thickness plus the upper offset, both scaled by
            // mDLen; with Thickness 1000, LowerOffset 20, UpperOffset 0 and mDLen 1 these are 520
            // and 500, adding up to 1020.
            foreach (var body in _bodies)
            {
                var prExtrude = new TFlex.Model.Model3D.Geometry.ExtrudeGenerator(this, NormalDirection, body,
                      (Thickness / 2 + LowerOffset) * mDLen, (Thickness / 2 + UpperOffset) * mDLen);

                extrudeGeneratorList.Add(prExtrude);
            }

            // All generators are created before any runs; the first failure stops the rest and
            // fails the stage.
            if (extrudeGeneratorList.Count > 0)
            {
                foreach (var prism in extrudeGeneratorList)
                {
                    if (prism.Run())
                    {
                        foreach (var resultBody in prism.Result)
                        {
                            prSolidBodies.Add(resultBody);
                        }
                    }
                    else
                    {
                        _strExceptionMessage = E.FailureMessages.K();
                        wRes = false;
                        break;
                    }
                }
            }
            else
            {
                // An empty sheet list fails the stage, so no operation ends with zero solids
                // reported as success.
                wRes = false;
                _strExceptionMessage = E.FailureMessages.aF();
            }

            _solidBodies = prSolidBodies.ToArray();
            return wRes;
        }

        /// <summary>
        /// Создавание 3D объекта выдавливанием при помощи ограничивающих плоскостей
        /// </summary>
        private bool ClippingGenerator(TFlex.Model.Model3D.Geometry.Body[] _bodies, ref uint _LNR,
            out TFlex.Model.Model3D.Geometry.Body[] _solidBodies, out string _strExceptionMessage)
        {
            bool wRes = true;
            _strExceptionMessage = Strings.StringTable.Text0();
            List<TFlex.Model.Model3D.Geometry.Body> prSolidBodies = new List<TFlex.Model.Model3D.Geometry.Body>();
            var extrudeGeneratorList = new List<TFlex.Model.Model3D.Geometry.BoundedExtrusionGenerator>();

            // Both bounding planes are computed once and shared by every body; each body still
            // gets its own PlaneSurface objects.
            c.WorkPlane lowerPlane = GetLowerPlane();
            c.WorkPlane upperPlane = GetUpperPlane();

            foreach (var body in _bodies)
            {
                TFlex.Model.Model3D.Geometry.BaseSurface baseSurface = new TFlex.Model.Model3D.Geometry.PlaneSurface(
                    (TFlex.Model.Model3D.Geometry.BasePlane)lowerPlane);
                TFlex.Model.Model3D.Geometry.BaseSurface baseSurface2 = new TFlex.Model.Model3D.Geometry.PlaneSurface(
                    (TFlex.Model.Model3D.Geometry.BasePlane)upperPlane);

                // The lower and upper bounds differ only in their first flag and their surface.
                var bound = new TFlex.Model.Model3D.Geometry.BoundedExtrusionGenerator.Bound(false,
                    baseSurface,
                    true, 1, TFlex.Model.Model3D.Geometry.BoundedExtrusionGenerator.Bound.SideType.Manual);

                var bound2 = new TFlex.Model.Model3D.Geometry.BoundedExtrusionGenerator.Bound(true,
                    baseSurface2,
                    true, 1, TFlex.Model.Model3D.Geometry.BoundedExtrusionGenerator.Bound.SideType.Manual);

                // The extrusion runs along NormalDirection between the two planes, so Thickness
                // and the offsets act here only through the plane positions.
                var trim = new TFlex.Model.Model3D.Geometry.BoundedExtrusionGenerator(this, NormalDirection,
                    body, bound, bound2);
                extrudeGeneratorList.Add(trim);
            }

            if (extrudeGeneratorList.Count > 0)
            {
                foreach (var prism in extrudeGeneratorList)
                {
                    if (prism.Run())
                    {
                        foreach (var resultBody in prism.Result)
                        {
                            prSolidBodies.Add(resultBody);
                        }
                    }
                    else
                    {
                        _strExceptionMessage = E.FailureMessages.K();
                        wRes = false;
                        break;
                    }
                }
            }
            else
            {
                wRes = false;
                _strExceptionMessage = E.FailureMessages.aF();
            }

            _solidBodies = prSolidBodies.ToArray();
            return wRes;
        }

        /// <summary>
        /// Проверка неизменности параметров с момента последнего построения
        /// </summary>
        private bool ParametersUnchanged()
        {
            // Parameters are re-read first so the comparison uses the document's current values,
            // not those held since the last build.
            SetFromTFLEX();
            // The non-short-circuit & evaluates every comparison, and numbers must match exactly,
            // with no tolerance.
            bool valuesUnchanged = cachedThickness == Thickness & cachedUpperOffset == UpperOffset & cachedLowerOffset == LowerOffset
                & cachedUpperTilt == UpperTilt & cachedUpperTwist == UpperTwist & cachedLowerTilt == LowerTilt & cachedLowerTwist == LowerTwist;
            // Each step folds in the one before, so a false anywhere makes the final result false;
            // the origin counts as unchanged only at zero distance.
            bool originUnchanged = cachedOrigin != null && valuesUnchanged & cachedOrigin.Distance(Origin) == 0;
            // The product of the cached and current direction, rounded to five decimals, must
            // equal exactly 1 for the direction to count as unchanged.
            bool normalUnchanged = cachedNormalDirection != null && originUnchanged & Math.Round(cachedNormalDirection * NormalDirection, 5) == 1;
            // A null cached direction means no successful build yet, so the method returns false
            // and the operation is treated as changed.
            if (cachedReferenceDirection != null)
                return normalUnchanged & Math.Round(cachedReferenceDirection * ReferenceDirection, 5) == 1;
            return false;
        }

        /// <summary>
        /// Запоминание параметров построения
        /// </summary>
        private void CacheChangedParameters()
        {
            // Called only after a successful MakeGeometry, so the cache always describes geometry
            // that was built.
            cachedThickness = Thickness;
            cachedUpperOffset = UpperOffset;
            cachedLowerOffset = LowerOffset;
            cachedUpperTilt = UpperTilt;
            cachedUpperTwist = UpperTwist;
            cachedLowerTilt = LowerTilt;
            cachedLowerTwist = LowerTwist;
            cachedOrigin = Origin;
            cachedNormalDirection = NormalDirection;
            cachedReferenceDirection = ReferenceDirection;
        }

        /// <summary>
        /// Нижняя ограничивающая плоскость
        /// </summary>
        private c.WorkPlane GetLowerPlane()
        {
            // The lower plane passes through Origin moved against the normal by UpperOffset times
            // mDLen; with both offsets 0 it passes through Origin itself.
            TFlex.Model.Model3D.Geometry.Point3D point = Origin + (TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)NormalDirection.NormalizedVector() * (-UpperOffset * mDLen));
            TFlex.Model.Model3D.Geometry.BaseDirection normal = NormalDirection;
            TFlex.Model.Model3D.Geometry.BaseDirection reference = ReferenceDirection;
            // An angle whose magnitude does not exceed ExtrusionTolerance.Angle is skipped,
            // leaving that axis unrotated.
            if (Math.Abs(LowerTwist) > e.ExtrusionTolerance.Angle)
            {
                // The twist turns the reference about the normal first, and the tilt then turns
                // the normal about that twisted reference, so swapping the blocks would tilt about
                // another axis; here the twist is +LowerTwist, while GetUpperPlane uses
                // -UpperTwist, and both tilts are negated.
                var twist = new C.AxisRotation((b.DirectionOperand)(TFlex.Model.Model3D.Geometry.BaseDirection)normal.NormalizedVector(), LowerTwist);
                reference = (TFlex.Model.Model3D.Geometry.Direction)((b.DirectionOperand)reference * (b.ScalarOperand)twist);
            }
            if (Math.Abs(LowerTilt) > e.ExtrusionTolerance.Angle)
            {
                var tilt = new C.AxisRotation((b.DirectionOperand)(TFlex.Model.Model3D.Geometry.BaseDirection)reference.NormalizedVector(), -LowerTilt);
                normal = (TFlex.Model.Model3D.Geometry.Direction)((b.DirectionOperand)normal * (b.ScalarOperand)tilt);
            }
            return new c.WorkPlane(new TFlex.Model.Model3D.Geometry.Plane(point,
                (TFlex.Model.Model3D.Geometry.BaseDirection)normal.NormalizedVector(),
                (TFlex.Model.Model3D.Geometry.BaseDirection)reference.NormalizedVector()));
        }

        /// <summary>
        /// Верхняя ограничивающая плоскость
        /// </summary>
        private c.WorkPlane GetUpperPlane()
        {
            // The upper plane passes through Origin moved along the normal by (Thickness +
            // LowerOffset) times mDLen; with Thickness 1000, LowerOffset 20 and mDLen 1 that is
            // 1020 along the normal.
            TFlex.Model.Model3D.Geometry.Point3D point = Origin + (TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)NormalDirection.NormalizedVector() * (Thickness + LowerOffset)) * mDLen);
            TFlex.Model.Model3D.Geometry.BaseDirection normal = NormalDirection;
            TFlex.Model.Model3D.Geometry.BaseDirection reference = ReferenceDirection;
            if (Math.Abs(UpperTwist) > e.ExtrusionTolerance.Angle)
            {
                var twist = new C.AxisRotation((b.DirectionOperand)(TFlex.Model.Model3D.Geometry.BaseDirection)normal.NormalizedVector(), -UpperTwist);
                reference = (TFlex.Model.Model3D.Geometry.Direction)((b.DirectionOperand)reference * (b.ScalarOperand)twist);
            }
            if (Math.Abs(UpperTilt) > e.ExtrusionTolerance.Angle)
            {
                var tilt = new C.AxisRotation((b.DirectionOperand)(TFlex.Model.Model3D.Geometry.BaseDirection)reference.NormalizedVector(), -UpperTilt);
                normal = (TFlex.Model.Model3D.Geometry.Direction)((b.DirectionOperand)normal * (b.ScalarOperand)tilt);
            }
            return new c.WorkPlane(new TFlex.Model.Model3D.Geometry.Plane(point,
                (TFlex.Model.Model3D.Geometry.BaseDirection)normal.NormalizedVector(),
                (TFlex.Model.Model3D.Geometry.BaseDirection)reference.NormalizedVector()));
        }

        /// <summary>
        /// Выбор способа выдавливания: с наклонными плоскостями или без них
        /// </summary>
        private bool BuildSolids(TFlex.Model.Model3D.Geometry.Body[] _bodies, ref uint _LNR,
            out TFlex.Model.Model3D.Geometry.Body[] _solidBodies, out string _strExceptionMessage)
        {
            // Only a non-zero tilt, compared exactly, selects the bounded extrusion; twists alone
            // go to CavityCreater, which does not use them, and a tilt below the tolerance still
            // takes the bounded route with untilted planes.
            if (UpperTilt != 0 || LowerTilt != 0)
                return ClippingGenerator(_bodies, ref _LNR, out _solidBodies, out _strExceptionMessage);
            return CavityCreater(_bodies, ref _LNR, out _solidBodies, out _strExceptionMessage);
        }

        /// <summary>
        /// Базовая поверхность для построения оболочки
        /// </summary>
        private TFlex.Model.Model3D.Geometry.BaseSurface SetBaseSurface()
        {
            // The reference is crossed with the normal, normalised and crossed with the normal
            // again, giving a unit vector at right angles to the normal in the plane of both
            // inputs; the defaults (1,0,0) and (0,0,1) give a vector on the X axis, and parallel
            // inputs make the first cross product zero.
            TFlex.Model.Model3D.Geometry.BaseDirection side = ((TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)ReferenceDirection.CrossProduct(NormalDirection)).NormalizedVector()).CrossProduct(NormalDirection)).NormalizedVector();
            return new TFlex.Model.Model3D.Geometry.PlaneSurface(new TFlex.Model.Model3D.Geometry.Plane(GetBasePoint(), NormalDirection, side));
        }

        /// <summary>
        /// Точка базовой поверхности посередине толщины
        /// </summary>
        private TFlex.Model.Model3D.Geometry.BasePoint3D GetBasePoint()
        {
            // With Thickness 1000 and mDLen 1 the point lies 500 along the unit normal from
            // Origin; offsets do not move it.
            return Origin + (TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)NormalDirection.NormalizedVector() * Thickness) * mDLen) / 2);
        }

        protected override bool IsReallyChanged()
        {
            // Reports a change when any input differs from the last successful build, and always
            // before the first one.
            return !ParametersUnchanged();
        }

        /// <summary>
        /// Чтение параметров из ссылок операции
        /// </summary>
        private void SetFromTFLEX()
        {
            try
            {
                // Without a host operation no reference can be read, and every value stays as it
                // is.
                if (Operation == null)
                    return;

                TFlex.Model.Model3D.LCS primaryLcs = null;
                TFlex.Model.Model3D.LCS secondaryLcs = null;

                // An LCS is taken only when the stored object really is an LCS; both are read
                // first because the point and directions below fall back to them.
                object primaryLcsReference = GetReference(Code.PrimaryLcs);
                if (primaryLcsReference is TFlex.Model.Model3D.LCS)
                    primaryLcs = primaryLcsReference as TFlex.Model.Model3D.LCS;

                object secondaryLcsReference = GetReference(Code.SecondaryLcs);
                if (secondaryLcsReference is TFlex.Model.Model3D.LCS)
                    secondaryLcs = secondaryLcsReference as TFlex.Model.Model3D.LCS;

                // An explicit point beats both LCS origins; a point reference of an unlisted type
                // leaves Origin unchanged and does not fall back to an LCS.
                object pointReference = GetReference(Code.ReferencePoint);
                if (pointReference != null)
                {
                    if (pointReference is TFlex.Model.Model3D.Geometry.BasePoint3D)
                        Origin = pointReference as TFlex.Model.Model3D.Geometry.BasePoint3D;
                    else if (pointReference is TFlex.Model.Model3D.Node3D)
                        Origin = (pointReference as TFlex.Model.Model3D.Node3D).Geometry.Point;
                    else if (pointReference is TFlex.Model.Model3D.TopolReference)
                        Origin = a.PickedPoint.Get((TFlex.Model.Model3D.Object3D)(pointReference as TFlex.Model.Model3D.TopolReference));
                }
                else if (primaryLcs != null)
                    Origin = primaryLcs.Geometry.Origin;
                else if (secondaryLcs != null)
                    Origin = secondaryLcs.Geometry.Origin;

                // Origin is settled before the directions because a point reference is measured
                // from Origin; without direction references the LCS X axis becomes the normal and
                // its Y axis the reference direction.
                object primaryDirection = GetReference(Code.PrimaryDirection);
                if (primaryDirection != null)
                    SetNormalDirection(primaryDirection);
                else if (primaryLcs != null)
                    SetNormalDirection(primaryLcs.Geometry.DirectionX);
                else if (secondaryLcs != null)
                    SetNormalDirection(secondaryLcs.Geometry.DirectionX);

                object secondaryDirection = GetReference(Code.SecondaryDirection);
                if (secondaryDirection != null)
                    SetReferenceDirection(secondaryDirection);
                else if (primaryLcs != null)
                    SetReferenceDirection(primaryLcs.Geometry.DirectionY);
                else if (secondaryLcs != null)
                    SetReferenceDirection(secondaryLcs.Geometry.DirectionY);

                // A Variable reference is assigned through the property, which drops Thickness
                // from lcsParameters; an LCS value goes to the field, so it stays LCS-driven, and
                // an LCS thickness of zero is ignored.
                object thicknessReference = GetReference(Code.Thickness);
                if (thicknessReference is TFlex.Model.Variable)
                    Thickness = (thicknessReference as TFlex.Model.Variable).RealValue;
                else if (lcsParameters.Contains(Code.Thickness) && secondaryLcs != null)
                {
                    double? value = GetLcsParameter(Code.Thickness, secondaryLcs);
                    if (value.HasValue && value.Value != 0)
                        thickness = value.Value;
                }

                // Same rule as for thickness, except that zero from the LCS is accepted; the
                // remaining five numeric parameters below repeat this pattern.
                object upperTiltReference = GetReference(Code.UpperTilt);
                if (upperTiltReference is TFlex.Model.Variable)
                    UpperTilt = (upperTiltReference as TFlex.Model.Variable).RealValue;
                else if (lcsParameters.Contains(Code.UpperTilt) && secondaryLcs != null)
                {
                    double? value = GetLcsParameter(Code.UpperTilt, secondaryLcs);
                    if (value.HasValue)
                        upperTilt = value.Value;
                }

                object upperTwistReference = GetReference(Code.UpperTwist);
                if (upperTwistReference is TFlex.Model.Variable)
                    UpperTwist = (upperTwistReference as TFlex.Model.Variable).RealValue;
                else if (lcsParameters.Contains(Code.UpperTwist) && secondaryLcs != null)
                {
                    double? value = GetLcsParameter(Code.UpperTwist, secondaryLcs);
                    if (value.HasValue)
                        upperTwist = value.Value;
                }

                object lowerTiltReference = GetReference(Code.LowerTilt);
                if (lowerTiltReference is TFlex.Model.Variable)
                    LowerTilt = (lowerTiltReference as TFlex.Model.Variable).RealValue;
                else if (lcsParameters.Contains(Code.LowerTilt) && secondaryLcs != null)
                {
                    double? value = GetLcsParameter(Code.LowerTilt, secondaryLcs);
                    if (value.HasValue)
                        lowerTilt = value.Value;
                }

                object lowerTwistReference = GetReference(Code.LowerTwist);
                if (lowerTwistReference is TFlex.Model.Variable)
                    LowerTwist = (lowerTwistReference as TFlex.Model.Variable).RealValue;
                else if (lcsParameters.Contains(Code.LowerTwist) && secondaryLcs != null)
                {
                    double? value = GetLcsParameter(Code.LowerTwist, secondaryLcs);
                    if (value.HasValue)
                        lowerTwist = value.Value;
                }

                object upperOffsetReference = GetReference(Code.UpperOffset);
                if (upperOffsetReference is TFlex.Model.Variable)
                    UpperOffset = (upperOffsetReference as TFlex.Model.Variable).RealValue;
                else if (lcsParameters.Contains(Code.UpperOffset) && secondaryLcs != null)
                {
                    double? value = GetLcsParameter(Code.UpperOffset, secondaryLcs);
                    if (value.HasValue)
                        upperOffset = value.Value;
                }

                object lowerOffsetReference = GetReference(Code.LowerOffset);
                if (lowerOffsetReference is TFlex.Model.Variable)
                    LowerOffset = (lowerOffsetReference as TFlex.Model.Variable).RealValue;
                else if (lcsParameters.Contains(Code.LowerOffset) && secondaryLcs != null)
                {
                    double? value = GetLcsParameter(Code.LowerOffset, secondaryLcs);
                    if (value.HasValue)
                        lowerOffset = value.Value;
                }

                // A Profile becomes a source directly; for a Fragment3D the first ReferenceProfile
                // whose lower-cased OriginalName contains Strings.StringTable.Text2() is used, and
                // with no match the current profile stays.
                object profileReference = GetReference(Code.ProfileReference);
                if (profileReference != null)
                {
                    D.ConstraintSource profile = null;
                    if (profileReference is TFlex.Model.Model3D.Profile)
                    {
                        profile = G.FragmentHelper.CreateProfileSource(profileReference as TFlex.Model.Model3D.Profile);
                    }
                    else if (profileReference is TFlex.Model.Model3D.Fragment3D)
                    {
                        TFlex.Model.Model3D.Profile fragmentProfile = null;
                        foreach (object item in (profileReference as TFlex.Model.Model3D.Fragment3D).Reference)
                        {
                            if (item is TFlex.Model.Model3D.ReferenceProfile)
                            {
                                var referenceProfile = item as TFlex.Model.Model3D.ReferenceProfile;
                                if (referenceProfile.OriginalName.ToLower().Contains(Strings.StringTable.Text2()))
                                {
                                    fragmentProfile = referenceProfile;
                                    break;
                                }
                            }
                        }
                        if (fragmentProfile != null)
                            profile = G.FragmentHelper.CreateProfileSource(fragmentProfile);
                    }
                    // The profile is only replaced when its key differs, which avoids rebuilding
                    // the surface data on each refresh; an operation the host made anew (on a document
                    // load) has none yet and takes it from the reference.
                    if (profile != null && (SourceProfile == null || profile.GetKey() != SourceProfile.GetKey()))
                        SourceProfile = profile;
                }

                // The name is rebuilt on every read from the profile name, or the table default
                // when it has none, plus the sum of Thickness and both offsets formatted with
                // Text4; Thickness 1000 with offsets 20 and 30 gives 1050, and a name set by
                // SetReferenceValue is replaced here.
                string profileName = Strings.StringTable.Text1();
                if (SourceProfile != null && !string.IsNullOrEmpty(SourceProfile.GetName()))
                    profileName = SourceProfile.GetName();
                OperationName = profileName + Strings.StringTable.Text3() + (Thickness + UpperOffset + LowerOffset).ToString(Strings.StringTable.Text4());
            }
            catch (Exception ex)
            {
                // Any failure while reading references is rethrown as a single wrapped exception.
                throw new h.ReferenceReadException(ex.Message, 797, Strings.StringTable.Text5(), Strings.StringTable.Text6());
            }
        }

        /// <summary>
        /// Значение параметра из ЛСК
        /// </summary>
        private double? GetLcsParameter(Code code, TFlex.Model.Model3D.LCS lcs)
        {
            // Returns null when the code has no parameter name or when finding or reading the
            // connector parameter throws, so a missing parameter and a read error look alike to
            // callers.
            double? result = null;
            string parameterName = ParameterName(code);
            if (!string.IsNullOrEmpty(parameterName))
            {
                try
                {
                    int index = lcs.ConnectorParameters.Find(parameterName);
                    result = lcs.ConnectorParameters.GetRealValue(index);
                }
                catch (Exception)
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Имя параметра ЛСК для кода ссылки
        /// </summary>
        private string ParameterName(Code code)
        {
            // Codes without a case keep the default from the string table, which is passed on to
            // Find unless it is null or empty.
            string name = Strings.StringTable.Text0();
            switch (code)
            {
                case Code.UpperTilt:
                    name = e.AttributeCodes.sg;
                    break;
                case Code.UpperTwist:
                    name = e.AttributeCodes.sh;
                    break;
                case Code.LowerTilt:
                    name = e.AttributeCodes.sH;
                    break;
                case Code.LowerTwist:
                    name = e.AttributeCodes.sI;
                    break;
                case Code.Thickness:
                    name = e.AttributeCodes.sG;
                    break;
                case Code.UpperOffset:
                    name = e.AttributeCodes.sK;
                    break;
                case Code.LowerOffset:
                    name = e.AttributeCodes.sj;
                    break;
            }
            return name;
        }

        /// <summary>
        /// Объект, на который ссылается операция
        /// </summary>
        private object GetReference(Code code)
        {
            // Returns null without a host operation; the plain object reference is preferred, and
            // the geometric reference is read only when the slot holds no object reference.
            object result = null;
            if (Operation != null)
            {
                object reference = Operation.GetReference((int)code);
                if (reference == null)
                    reference = Operation.GetGeomReference((int)code);
                result = reference;
            }
            return result;
        }

        protected override TFlex.Model.ProxyObject Clone(IntPtr NATIVEREF)
        {
            // Assigning through the property also fetches the clone's surface data.
            var clone = base.Clone(NATIVEREF) as ProfileExtrusionOperation;
            clone.SourceProfile = SourceProfile;
            return clone;
        }

        /// <summary>
        /// Пометить операцию как изменённую
        /// </summary>
        public void MarkModified()
        {
            if (Operation == null)
                return;
            // Nothing happens without a host operation; otherwise the host is asked to mark the
            // operation changed.
            Operation.MarkChanged();
        }

        /// <summary>
        /// Установка ссылки на объект модели
        /// </summary>
        public void SetObjectReference(TFlex.Model.ModelObject.Reference reference, G.ReferenceKind kind)
        {
            // Kinds without a code give Code.None and are ignored, as they are in every method
            // that uses ToCode.
            Code code = ToCode(kind);
            if (code == Code.None || Operation == null)
                return;
            // The geometric reference of the same slot is cleared first, so the slot holds only
            // the object reference just set.
            Operation.SetGeomReference((int)code, (TFlex.Model.Model3D.Object3D.GeomReference)null);
            Operation.SetReference((int)code, reference);
        }

        /// <summary>
        /// Установка ссылки на геометрию
        /// </summary>
        public void SetGeometryReference(TFlex.Model.Model3D.Object3D.GeomReference reference, G.ReferenceKind kind)
        {
            Code code = ToCode(kind);
            if (code == Code.None || Operation == null)
                return;
            // The object reference must go, because GetReference prefers it and would otherwise
            // never return the geometric one.
            Operation.SetReference((int)code, (TFlex.Model.ModelObject.Reference)null);
            Operation.SetGeomReference((int)code, reference);
        }

        /// <summary>
        /// Код ссылки операции по виду ссылки
        /// </summary>
        private Code ToCode(G.ReferenceKind kind)
        {
            // ReferenceKind.Lcs maps to the secondary LCS slot; no kind reaches PrimaryLcs, which
            // only SetPrimaryLcs sets.
            Code code = Code.None;
            switch (kind)
            {
                case G.ReferenceKind.Name:
                    code = Code.NameReference;
                    break;
                case G.ReferenceKind.UpperTilt:
                    code = Code.UpperTilt;
                    break;
                case G.ReferenceKind.UpperTwist:
                    code = Code.UpperTwist;
                    break;
                case G.ReferenceKind.LowerTilt:
                    code = Code.LowerTilt;
                    break;
                case G.ReferenceKind.LowerTwist:
                    code = Code.LowerTwist;
                    break;
                case G.ReferenceKind.Point:
                    code = Code.ReferencePoint;
                    break;
                case G.ReferenceKind.PrimaryDirection:
                    code = Code.PrimaryDirection;
                    break;
                case G.ReferenceKind.SecondaryDirection:
                    code = Code.SecondaryDirection;
                    break;
                case G.ReferenceKind.Lcs:
                    code = Code.SecondaryLcs;
                    break;
                case G.ReferenceKind.Thickness:
                    code = Code.Thickness;
                    break;
                case G.ReferenceKind.UpperOffset:
                    code = Code.UpperOffset;
                    break;
                case G.ReferenceKind.LowerOffset:
                    code = Code.LowerOffset;
                    break;
                case G.ReferenceKind.Profile:
                    code = Code.ProfileReference;
                    break;
            }
            return code;
        }

        /// <summary>
        /// Установка основной ЛСК
        /// </summary>
        public void SetPrimaryLcs(TFlex.Model.Model3D.LCS lcs)
        {
            if (Operation == null)
                return;
            // The two LCS slots exclude each other; lcsParameters is left as is, but it has no
            // effect with no secondary LCS, because every LCS branch in SetFromTFLEX requires one.
            Operation.SetReference((int)Code.SecondaryLcs, (TFlex.Model.ModelObject.Reference)null);
            Operation.SetReference((int)Code.PrimaryLcs, (TFlex.Model.ModelObject.Reference)lcs);
            // Values are read at once, so the new LCS origin and axes take effect before the next
            // build.
            SetFromTFLEX();
        }

        /// <summary>
        /// Установка ЛСК с параметрами
        /// </summary>
        public void SetSecondaryLcs(TFlex.Model.Model3D.LCS lcs)
        {
            if (Operation == null)
                return;
            // Unlike SetPrimaryLcs, this does not call SetFromTFLEX; it only records which
            // parameters the LCS provides, and a null LCS empties that record.
            Operation.SetReference((int)Code.PrimaryLcs, (TFlex.Model.ModelObject.Reference)null);
            Operation.SetReference((int)Code.SecondaryLcs, (TFlex.Model.ModelObject.Reference)lcs);
            if (lcs != null)
            {
                CollectLcsParameters(lcs);
                return;
            }
            lcsParameters.Clear();
        }

        /// <summary>
        /// Сбор параметров, заданных в ЛСК
        /// </summary>
        private void CollectLcsParameters(TFlex.Model.Model3D.LCS lcs)
        {
            // The list starts empty so parameters of a previous LCS do not linger.
            lcsParameters.Clear();
            // Every name of Code is parsed back to its value and kept when the LCS yields a number
            // for it; the Contains check stops a duplicate when two names share a value.
            foreach (string name in Enum.GetNames(typeof(Code)))
            {
                Code code = Code.None;
                if (Enum.TryParse(name, out code))
                {
                    if (GetLcsParameter(code, lcs).HasValue && !lcsParameters.Contains(code))
                        lcsParameters.Add(code);
                }
            }
        }

        /// <summary>
        /// Сброс ссылки
        /// </summary>
        public void ClearReference(G.ReferenceKind kind)
        {
            Code code = ToCode(kind);
            if (code == Code.None || Operation == null)
                return;
            // Both the object and the geometric reference of the slot are cleared, leaving
            // SetFromTFLEX to fall back to the LCS or the stored value.
            Operation.SetReference((int)code, (TFlex.Model.ModelObject.Reference)null);
            Operation.SetGeomReference((int)code, (TFlex.Model.Model3D.Object3D.GeomReference)null);
        }

        /// <summary>
        /// Установка числового значения параметра
        /// </summary>
        public void SetParameterValue(G.ReferenceKind kind, double value)
        {
            // Each reference is cleared before the value is set, or the next SetFromTFLEX would
            // read the old Variable back over it; kinds other than the seven numeric ones are
            // ignored.
            switch (kind)
            {
                case G.ReferenceKind.UpperTilt:
                    ClearReference(kind);
                    UpperTilt = value;
                    break;
                case G.ReferenceKind.UpperTwist:
                    ClearReference(kind);
                    UpperTwist = value;
                    break;
                case G.ReferenceKind.LowerTilt:
                    ClearReference(kind);
                    LowerTilt = value;
                    break;
                case G.ReferenceKind.LowerTwist:
                    ClearReference(kind);
                    LowerTwist = value;
                    break;
                case G.ReferenceKind.Thickness:
                    ClearReference(kind);
                    Thickness = value;
                    break;
                case G.ReferenceKind.UpperOffset:
                    ClearReference(kind);
                    UpperOffset = value;
                    break;
                case G.ReferenceKind.LowerOffset:
                    ClearReference(kind);
                    LowerOffset = value;
                    break;
            }
        }

        /// <summary>
        /// Направление выдавливания по объекту модели
        /// </summary>
        private void SetNormalDirection(object value)
        {
            // A point gives the unit direction from Origin to it, so Origin must already be
            // current and a point equal to Origin gives a zero vector; a workplane gives its plane
            // normal, a face its geometric direction, and any other type leaves the direction
            // unchanged.
            if (value is TFlex.Model.Model3D.Geometry.BasePoint3D)
                NormalDirection = (TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)((value as TFlex.Model.Model3D.Geometry.BasePoint3D) - Origin)).NormalizedVector();
            else if (value is TFlex.Model.Model3D.Geometry.BaseDirection)
                NormalDirection = (TFlex.Model.Model3D.Geometry.BaseDirection)(value as TFlex.Model.Model3D.Geometry.BaseDirection).NormalizedVector();
            else if (value is TFlex.Model.Model3D.Workplane)
                NormalDirection = ((TFlex.Model.Model3D.Geometry.BasePlane)(value as TFlex.Model.Model3D.Workplane).Geometry.Plane).Normal;
            else if (value is TFlex.Model.Model3D.Geometry.ModelFace)
                NormalDirection = (TFlex.Model.Model3D.Geometry.BaseDirection)(value as TFlex.Model.Model3D.Geometry.ModelFace).Geometry.Direction;
        }

        /// <summary>
        /// Вспомогательное направление по объекту модели
        /// </summary>
        private void SetReferenceDirection(object value)
        {
            // Same conversions as SetNormalDirection, written to ReferenceDirection.
            if (value is TFlex.Model.Model3D.Geometry.BasePoint3D)
                ReferenceDirection = (TFlex.Model.Model3D.Geometry.BaseDirection)((TFlex.Model.Model3D.Geometry.BaseDirection)((value as TFlex.Model.Model3D.Geometry.BasePoint3D) - Origin)).NormalizedVector();
            else if (value is TFlex.Model.Model3D.Geometry.BaseDirection)
                ReferenceDirection = (TFlex.Model.Model3D.Geometry.BaseDirection)(value as TFlex.Model.Model3D.Geometry.BaseDirection).NormalizedVector();
            else if (value is TFlex.Model.Model3D.Workplane)
                ReferenceDirection = ((TFlex.Model.Model3D.Geometry.BasePlane)(value as TFlex.Model.Model3D.Workplane).Geometry.Plane).Normal;
            else if (value is TFlex.Model.Model3D.Geometry.ModelFace)
                ReferenceDirection = (TFlex.Model.Model3D.Geometry.BaseDirection)(value as TFlex.Model.Model3D.Geometry.ModelFace).Geometry.Direction;
        }

        /// <summary>
        /// Установка значения параметра произвольного типа
        /// </summary>
        public void SetReferenceValue(G.ReferenceKind kind, object value)
        {
            switch (kind)
            {
                // Only a non-empty string is applied; the name reference is cleared and the host
                // gets the name as the operation's unique name.
                case G.ReferenceKind.Name:
                    string name = value as string;
                    if (!string.IsNullOrEmpty(name))
                    {
                        ClearReference(G.ReferenceKind.Name);
                        OperationName = name;
                        if (Operation != null)
                            Operation.SetUniqueName(OperationName);
                    }
                    break;
                case G.ReferenceKind.Profile:
                    // The profile reference is cleared first, so SetFromTFLEX does not replace
                    // this profile with the referenced one.
                    if (value is D.ConstraintSource)
                    {
                        ClearReference(G.ReferenceKind.Profile);
                        SourceProfile = value as D.ConstraintSource;
                    }
                    break;
                default:
                    // The value must be a boxed double; a boxed int such as 5 fails the is test
                    // and is ignored.
                    if (value is double)
                        SetParameterValue(kind, (double)value);
                    break;
            }
        }
    }
}
