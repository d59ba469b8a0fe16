/*
 * Builds 3D content in a TFlex model document from a Tmf metal export: flat sheet parts from area
 * contours, and profile (rod) fragments from rod path contours. ImportModel is the main entry
 * point. It resets the counters, resolves or creates a document and opens one change block. It
 * then runs ImportAreas and ImportRods for the parts of the export that are present, and applies
 * and ends the changes. ImportRods first looks every rod up in the catalogue and places nothing if
 * any lookup fails; it then turns line edges into fragments between two offset nodes and arc edges
 * into fragments fixed by a local coordinate system. The last document and export data are kept in
 * fields, so the public methods can be called one after another with null arguments and still
 * share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TmfFiles = WELBETOR.RalreRio.Plugins.Import.TmfFiles;
using TFlexGeom = TFlex.Model.Model3D.Geometry;
using MetalImport.StringResources;
using MatchCandidate = Status.SteelSection;
using Diagnostics2 = App.Commands.DiagnosticsHelper;
using IRodCatalog = Profiles.IRecordRepository;
using RodCatalogSearch = Profiles.ProfileQueryExtensions;
using AngleConverter = Geometry.AngleExtensions;

namespace MetalImport
{
    /// <summary>
    /// Keeps the target document, the last export data and three counters between calls. Every
    /// public import method reads these fields when its arguments are null and writes them back, so
    /// calls on one instance depend on the calls made before.
    /// </summary>
    public class MetalImporter
    {
        /// <summary>
        /// Set to true when any catalogue lookup in ImportRods returns no profile; while it is
        /// true, the element loop of that call is skipped. Reset does not clear it.
        /// </summary>
        private bool isErrorMaterial;
        /// <summary>
        /// Catalogue searched by FindRod; the constructor guarantees it is not null.
        /// </summary>
        private readonly IRodCatalog _rodCatalog;
        /// <summary>
        /// Consulted only when the catalogue returns more than one match and a short description is
        /// present; the one-argument constructor supplies a FirstMatchResolver.
        /// </summary>
        private readonly IRodChooser _rodChooser;
        private string _sourceName;
        /// <summary>
        /// Starts as an empty export object. Methods called with a null export fall back to this
        /// value, and a non-null argument replaces it.
        /// </summary>
        private TmfFiles.MetalExportTo3D _metalExportTo3D;
        /// <summary>
        /// Filled by TargetDocument or when a method had to create or pick a document itself; a
        /// document passed as an argument is used for that call but is not stored here.
        /// </summary>
        private TFlex.Model.Document _document;
        /// <summary>
        /// Counts sheet fragments created by the last ImportAreas run; ImportAreas resets it at its
        /// start.
        /// </summary>
        private int _countAreas;
        /// <summary>
        /// Counts contour edges visited by ImportRods, including edges that produced no geometry;
        /// ImportRods resets it at its start.
        /// </summary>
        private int _countElements;
        /// <summary>
        /// Counts warnings raised for arc edges whose cut or rotation angles differ from the plain
        /// values; only ImportModel and Reset set it back to zero.
        /// </summary>
        private int _countWarnings;
        private string _storedSetting = SettingsStore.Read(ResourceKeys.SettingKey());
        /// <summary>
        /// When this resource text is not empty, new documents are created from it as a template;
        /// if that yields null, a blank document is created instead.
        /// </summary>
        private string _defaultTemplatePath = ImportResources.GetImportHint();

        /// <summary>
        /// Subtracted from the measured sheet width and height before they are written to the
        /// fragment, e.g. a measured width of 1000 is written as 999.5.
        /// </summary>
        private const double correctValue = 0.5;

        /// <summary>
        /// The five index fields give positions in the angle list built in ImportRods; they must
        /// match the order in which the angles are added there (eye, start cut, start cut rotation,
        /// end cut, end cut rotation).
        /// </summary>
        private static int EyeAngleIndex = 0;
        private static int CutAngleStartIndex = 1;
        private static int CutRotAngleStartIndex = 2;
        private static int CutAngleEndIndex = 3;
        private static int CutRotAngleEndIndex = 4;

        /// <summary>
        /// Экземпляр класса для работы с получением сущностей 3D модели из файла
        /// </summary>
        public MetalImporter(IRodCatalog rodCatalog)
            : this(rodCatalog, new FirstMatchResolver())
        {

        }

        /// <summary>
        /// Экземпляр класса для работы с получением сущностей 3D модели из файла
        /// </summary>
        public MetalImporter(IRodCatalog rodCatalog, IRodChooser rodChooser)
        {
            // A null catalogue or chooser fails here at construction, with the parameter name
            // taken from the resources, so later code can use both without checks.
            _rodCatalog = rodCatalog ?? throw new ArgumentNullException(ResourceKeys.RodCatalogArgumentName());
            _rodChooser = rodChooser ?? throw new ArgumentNullException(ResourceKeys.RodChooserArgumentName());
            // Gives the null-argument fallbacks an object to use before any export has been passed
            // in.
            _metalExportTo3D = new TmfFiles.MetalExportTo3D();
        }

        /// <summary>
        /// Имя источника данных
        /// </summary>
        public string SourceName
        {
            // The value is only stored here and cleared by Reset; the import methods shown do not
            // read it.
            get => _sourceName;
            set => _sourceName = value;
        }

        /// <summary>
        /// Документ 3D модели
        /// </summary>
        public TFlex.Model.Document TargetDocument
        {
            get => _document;
            set => _document = value;
        }

        /// <summary>
        /// Количество обработанных элементов контуров профилей
        /// </summary>
        public int ElementCount => _countElements;

        /// <summary>
        /// Количество созданных плоских деталей
        /// </summary>
        public int AreaCount => _countAreas;

        /// <summary>
        /// Количество предупреждений об обработках
        /// </summary>
        public int WarningCount => _countWarnings;

        /// <summary>
        ///  Заполнить модель из прочитанного Tmf файла
        /// </summary>
        public void ImportModel(
              TmfFiles.MetalExportTo3D metalExportTo3D = null
            , TFlex.Model.Document document = null
            )
        {
            // A null argument falls back to the stored export; a non-null argument is used as
            // given and is stored later by ExtractRodDescriptions, ImportAreas or ImportRods.
            if (metalExportTo3D == null && _metalExportTo3D != null)
            {
                metalExportTo3D = _metalExportTo3D;
            }

            // Non-empty data is imported. Empty data only adds a diagnostic, whose text differs
            // depending on whether a header was read.
            if (!MetalExtensions.IsEmpty(metalExportTo3D))
            {
                // All three counters start from zero for each full import; ImportAreas and
                // ImportRods reset their own counter again when they run.
                _countAreas = 0;
                _countElements = 0;
                _countWarnings = 0;

                if (metalExportTo3D.MetalRods != null)
                {
                    // Besides reading the rod descriptions, this call stores the export in the
                    // field, so the later steps see the same data.
                    ExtractRodDescriptions(metalExportTo3D);
                }

                // Document order: the argument, then the stored document, then the application's
                // active document, then a new document from the template, then a blank new
                // document. Only a document that was looked up or created here is stored.
                if (document == null && _document != null)
                {
                    document = _document;
                }
                else if (document == null && _document == null)
                {
                    // Only ImportModel considers the active document; ImportAreas and ImportRods
                    // create a new document when none is given or stored.
                    if (TFlex.Application.ActiveDocument != null)
                    {
                        document = TFlex.Application.ActiveDocument;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_defaultTemplatePath))
                        {
                            document = TFlex.Application.NewDocument(_defaultTemplatePath, true);
                        }
                        if (document == null)
                        {
                            document = TFlex.Application.NewDocument(true, true);
                        }
                    }
                    // Storing the chosen document makes later calls without a document argument
                    // reuse it instead of creating another.
                    _document = document;
                }
                // All area and rod objects are created inside this one change block and become one
                // undo step; the resolved document is passed on, so the called methods create no
                // document of their own.
                document.BeginChanges(UndoNames.ImportModel());

                if (metalExportTo3D.AreaMaterials != null)
                {
                    // Sheet parts are built before profiles; each step runs only when its
                    // collection is present.
                    ImportAreas(document, metalExportTo3D);
                }

                if (metalExportTo3D.MetalRodElement != null)
                {
                    // Rod placement needs both MetalRodElement and MetalRods, because ImportRods
                    // iterates MetalRods without a null check.
                    ImportRods(document, metalExportTo3D);
                }

                // Changes are applied and the block is ended only after both steps return; an
                // exception inside them leaves the block open.
                document.ApplyChanges(false);
                document.EndChanges();
            }
            else if (metalExportTo3D.THeader != null)
            {
                // On this path the document is the argument exactly as passed, and no document is
                // picked or created for the message.
                Diagnostics2.Report(document, ImportMessages.HeaderWithoutData());
            }
            else
            {
                Diagnostics2.Report(document, ImportMessages.EmptyFile());
            }
        }

        /// <summary>
        /// Прочитать описания профилей
        /// </summary>
        public void ExtractRodDescriptions(TmfFiles.MetalExportTo3D metalExportTo3D = null)
        {
            // With both the argument and the stored export null, metalExportTo3D stays null and
            // the next line throws a NullReferenceException.
            if (metalExportTo3D == null && _metalExportTo3D != null)
            {
                metalExportTo3D = _metalExportTo3D;
            }
            else
            {
                _metalExportTo3D = metalExportTo3D;
            }
            if (metalExportTo3D.MetalRods == null)
            {
                return;
            }
            // Reads the description, short description and norm of every rod and keeps none of the
            // values; the method neither returns nor stores anything besides the export itself.
            foreach (TmfFiles.MetalRod metalRod in metalExportTo3D.MetalRods)
            {
                _ = metalRod.Description;
                _ = metalRod.ShortDescription;
                _ = metalRod.Norm;
            }
        }

        /// <summary>
        /// Заполнить плоские детали
        /// </summary>
        public void ImportAreas(TFlex.Model.Document document = null,
            TmfFiles.MetalExportTo3D metalExportTo3D = null)
        {
            // The document is resolved the same way as in ImportRods: argument, stored document,
            // template, blank; the active document is not considered here.
            _countAreas = 0;
            if (document == null && _document != null)
            {
                document = _document;
            }
            else if (document == null && _document == null)
            {
                if (!string.IsNullOrEmpty(_defaultTemplatePath))
                {
                    document = TFlex.Application.NewDocument(_defaultTemplatePath, true);
                }
                if (document == null)
                {
                    document = TFlex.Application.NewDocument(true, true);
                }
                _document = document;
            }
            // Same export fallback as in the other public methods; the resolved export becomes the
            // stored one.
            if (metalExportTo3D == null && _metalExportTo3D != null)
            {
                metalExportTo3D = _metalExportTo3D;
            }
            else
            {
                _metalExportTo3D = metalExportTo3D;
            }
            if (metalExportTo3D.AreaMaterials == null)
            {
                return;
            }
            // Material lookup by ID. Duplicate IDs make Add throw ArgumentException, and an area
            // whose LinkAreaMaterialID is missing makes the lookup at the end of the loop throw
            // KeyNotFoundException.
            Dictionary<int, TmfFiles.AreaMaterial> d = new Dictionary<int, TmfFiles.AreaMaterial>();
            foreach (var am in metalExportTo3D.AreaMaterials)
            {
                d.Add(am.ID, am);
            }
            // Each area is processed in two passes over its contour: first collect three
            // non-collinear points for a plane, then project all edge points onto that plane.
            foreach (var area in metalExportTo3D.Area)
            {
                // Collects distinct edge points until three non-collinear ones are found; the
                // third is replaced while it lies on the line through the first two.
                List<TmfFiles.Vector3D> points = new List<TmfFiles.Vector3D>();
                foreach (var edge in area.Contour)
                {
                    // Once three points exist, this edge is used only for the collinearity test
                    // and adds no point of its own.
                    if (points.Count >= 3)
                    {
                        TFlexGeom.Direction maybeNotFlatAngle = MetalExtensions.ToDirection(points[0], points[1]);
                        // The angle between the directions from point 0 to point 1 and from point
                        // 0 to point 2 is rounded to two decimals. For (0,0,0), (1,0,0), (2,0,0)
                        // it is 0, so the third point is dropped and a later edge supplies
                        // another; any non-zero angle ends the collection.
                        var angle = Math.Round(GeometryMath.GetAngleDegrees(MetalExtensions.ToDirection(points[0], points[2]), maybeNotFlatAngle), 2);
                        if (angle != 0)
                        {
                            break;
                        }
                        // Dropping only the third point keeps the first two fixed; the next edge
                        // can then add a candidate that may lie off their line.
                        points.RemoveAt(2);
                    }
                    else if (edge.StartPoint != null)
                    {
                        // Edges with no start point add nothing. For the first point no duplicate
                        // check is needed.
                        if (points.Count == 0)
                        {
                            points.Add(edge.StartPoint);
                        }
                        else
                        {
                            // Duplicates are found by exact coordinate equality, so points that
                            // differ by rounding count as different.
                            bool addStart = true;
                            foreach (TmfFiles.Vector3D v in points)
                            {
                                if (v.X == edge.StartPoint.X && v.Y == edge.StartPoint.Y && v.Z == edge.StartPoint.Z)
                                {
                                    addStart = false;
                                }
                            }
                            if (addStart)
                            {
                                points.Add(edge.StartPoint);
                            }
                            else
                            {
                                // Проверяем конечную точку
                                bool addEnd = true;
                                // The end point is tried only when the start point is already in
                                // the list; if both are present, the edge adds nothing.
                                foreach (TmfFiles.Vector3D v in points)
                                {
                                    if (v.X == edge.EndPoint.X && v.Y == edge.EndPoint.Y && v.Z == edge.EndPoint.Z)
                                    {
                                        addEnd = false;
                                    }
                                }
                                if (addEnd)
                                {
                                    points.Add(edge.EndPoint);
                                }
                            }
                        }
                    }
                }

                // The plane passes through the first three collected points. With fewer than three
                // points, CreateTempWorkPlane throws ArgumentOutOfRangeException when it indexes
                // the third point.
                var workplane = CreateTempWorkPlane(document, points);
                // The projection uses the plane's geometry with the document unit factor and the
                // plane direction as normal, so projected coordinates match the sketch page of
                // this plane.
                var workSurface = new PlaneProjection(workplane.Geometry.Plane);
                workSurface.SetUnitFactor(DocumentHelper.GetUnitFactor(workplane.Document));
                workSurface.Normal = workplane.Geometry.Direction;

                var edges = new List<TmfFiles.Edge>();
                // Each present point of every edge gets the projected X and Y written into it, and
                // Z is left as read; FillArea uses only X and Y afterwards.
                foreach (var edge in area.Contour)
                {
                    TmfFiles.Edge edgeLocal = edge;
                    if (edgeLocal.StartPoint != null)
                    {
                        TFlex.Drawing.Point p = workSurface.Project(MetalExtensions.ToPoint3D(edge.StartPoint, true));
                        edgeLocal.StartPoint.X = p.X;
                        edgeLocal.StartPoint.Y = p.Y;
                    }
                    if (edgeLocal.EndPoint != null)
                    {
                        TFlex.Drawing.Point p = workSurface.Project(MetalExtensions.ToPoint3D(edge.EndPoint, true));
                        edgeLocal.EndPoint.X = p.X;
                        edgeLocal.EndPoint.Y = p.Y;
                    }
                    if (edgeLocal.CenterPoint != null)
                    {
                        TFlex.Drawing.Point p = workSurface.Project(MetalExtensions.ToPoint3D(edge.CenterPoint, true));
                        edgeLocal.CenterPoint.X = p.X;
                        edgeLocal.CenterPoint.Y = p.Y;
                    }
                    if (edgeLocal.Vertex1 != null)
                    {
                        TFlex.Drawing.Point p = workSurface.Project(MetalExtensions.ToPoint3D(edge.Vertex1, true));
                        edgeLocal.Vertex1.X = p.X;
                        edgeLocal.Vertex1.Y = p.Y;
                    }
                    if (edgeLocal.Vertex2 != null)
                    {
                        TFlex.Drawing.Point p = workSurface.Project(MetalExtensions.ToPoint3D(edge.Vertex2, true));
                        edgeLocal.Vertex2.X = p.X;
                        edgeLocal.Vertex2.Y = p.Y;
                    }
                    if (edgeLocal.ArcPoint != null)
                    {
                        TFlex.Drawing.Point p = workSurface.Project(MetalExtensions.ToPoint3D(edge.ArcPoint, true));
                        edgeLocal.ArcPoint.X = p.X;
                        edgeLocal.ArcPoint.Y = p.Y;
                    }
                    edges.Add(edgeLocal);
                }
                // The sketch profile is hidden in the scene because it serves only as input for
                // the sheet fragment created next.
                var profile = FillArea(document, workplane, edges.ToArray());
                profile.VisibleInScene = false;

                // The area counter grows even when the fragment cannot be created, because
                // FillAreaFolderMaterialInArea returns silently after reporting the failure.
                FillAreaFolderMaterialInArea(document, profile, d[area.LinkAreaMaterialID], area);
                _countAreas++;
            }
        }

        /// <summary>
        /// Заполнить профили
        /// </summary>
        public void ImportRods(TFlex.Model.Document document = null, TmfFiles.MetalExportTo3D metalExportTo3D = null)
        {
            // Resets only the element counter. The document and export are resolved the same way
            // as in ImportAreas.
            _countElements = 0;
            if (document == null && _document != null)
            {
                document = _document;
            }
            else if (document == null && _document == null)
            {
                if (!string.IsNullOrEmpty(_defaultTemplatePath))
                {
                    document = TFlex.Application.NewDocument(_defaultTemplatePath, true);
                }
                if (document == null)
                {
                    document = TFlex.Application.NewDocument(true, true);
                }
                _document = document;
            }
            if (metalExportTo3D == null && _metalExportTo3D != null)
            {
                metalExportTo3D = _metalExportTo3D;
            }
            else
            {
                _metalExportTo3D = metalExportTo3D;
            }
            // No elements means nothing to place. Once elements exist, MetalRods must be non-null,
            // because the next loops iterate it without a check.
            if (metalExportTo3D.MetalRodElement == null) { return; }
            // Rod data by ID, used to read the profile type later; duplicate rod IDs make Add
            // throw ArgumentException.
            Dictionary<int, TmfFiles.MetalRod> keyValues = new Dictionary<int, TmfFiles.MetalRod>();
            foreach (var rod in metalExportTo3D.MetalRods)
            {
                keyValues.Add(rod.ID, rod);
            }
            // Receives only rods that were found in the catalogue; a missing rod leaves no entry
            // and raises the error flag instead.
            var taker = new Dictionary<int, MatchCandidate>();
            isErrorMaterial = false;

            foreach (var metalRod in metalExportTo3D.MetalRods)
            {
                var description = metalRod.Description;
                var shortDescription = metalRod.ShortDescription;
                var norm = metalRod.Norm;
                // FindRod can show the chooser for ambiguous matches, and it adds a warning to the
                // document for each rod it cannot resolve.
                var correntProfile = FindRod(document, description, shortDescription, norm);
                if (correntProfile == null)
                {
                    isErrorMaterial = true;
                }
                else
                {
                    taker[metalRod.ID] = correntProfile;
                }
            }

            // A single missing catalogue rod stops all rod placement. The flag is an instance
            // field that is cleared before the catalogue lookup of each call.
            if (isErrorMaterial)
            {
                return;
            }
            foreach (var rod in metalExportTo3D.MetalRodElement)
            {
                // Throws KeyNotFoundException when an element refers to a rod ID that is not in
                // MetalRods.
                _ = keyValues[rod.RodID];

                // The taker lookup cannot miss here, because a missing profile would have stopped
                // the method before this loop. An element whose profile data cannot be built is
                // skipped without a message.
                var p = ProfileData.FromCandidate(taker[rod.RodID]);
                if (p != null)
                {
                    // Radian angles from the file in the order the index fields expect; they are
                    // converted to degrees next.
                    List<double> listAngles = new List<double>();
                    listAngles.Add(rod.EyeAngle);
                    listAngles.Add(rod.CutAngleStart);
                    listAngles.Add(rod.CutRotAngleStart);
                    listAngles.Add(rod.CutAngleEnd);
                    listAngles.Add(rod.CutRotAngleEnd);

                    List<double> listAnglesTemp = new List<double>();
                    foreach (double l in listAngles)
                    {
                        listAnglesTemp.Add(AngleConverter.ToDegrees(l));
                    }
                    double radiusAngleAlign = 0;
                    double ccfX = 0;
                    // Tolerance in degrees: a cut angle within 0.001 of 90 counts as a right
                    // angle.
                    double error = 0.001;

                    // The eye angle is shifted by -90 and moved into 0..360. An eye angle of 0
                    // gives -90, then 270; 90 gives 0; 180 gives 90. Rounding to ten decimals lets
                    // the exact comparisons with 0, 90, 180 and 270 below hit.
                    double radiusAngle = Math.Round(listAnglesTemp[EyeAngleIndex], 10) - 90;
                    if (radiusAngle >= -90 && radiusAngle < 0) { radiusAngle = 360 + radiusAngle; }
                    // Start cut rotation plus 180, reduced to one turn: 0 gives 180 and 270 gives
                    // 450, then 90.
                    double radiusAngleCutRotStart = CropNegativeAngleCurrentPlane(listAnglesTemp[CutRotAngleStartIndex] + 180);
                    if (radiusAngleCutRotStart < 0) { radiusAngleCutRotStart = radiusAngleCutRotStart + 360; }
                    // End cut rotation is mirrored as 180 minus the angle: 0 gives 180, 90 gives
                    // 90, and 270 gives -90, which the next line turns into 270.
                    double radiusAngleCutRotEnd = CropNegativeAngleCurrentPlane((listAnglesTemp[CutRotAngleEndIndex] - 180) * -1);
                    if (radiusAngleCutRotEnd < 0) { radiusAngleCutRotEnd = radiusAngleCutRotEnd + 360; }

                    // Both outer branches equal 90 minus the end cut angle, rounded to two
                    // decimals: 120 gives -30 and 60 gives 30. Angles near 90, and angles outside
                    // 0..180, leave ccfX at 0.
                    if ((listAnglesTemp[CutAngleEndIndex] > 90 + error) && (listAnglesTemp[CutAngleEndIndex] < 180))
                    {
                        ccfX = Math.Round((listAnglesTemp[CutAngleEndIndex] - 90) * -1, 2);
                    }
                    else if ((listAnglesTemp[CutAngleEndIndex] < 90 - error) && (listAnglesTemp[CutAngleEndIndex] > 0))
                    {
                        ccfX = Math.Round(90 - listAnglesTemp[CutAngleEndIndex], 2);
                    }
                    else if ((listAnglesTemp[CutAngleEndIndex] >= 90 - error) && (listAnglesTemp[CutAngleEndIndex] <= 90 + error))
                    {
                        ccfX = 0;
                    }
                    // Same rule for the start cut angle into radiusAngleAlign: 135 gives -45, 45
                    // gives 45, and 90 ± 0.001 gives 0.
                    if ((listAnglesTemp[CutAngleStartIndex] > 90 + error) && (listAnglesTemp[CutAngleStartIndex] < 180))
                    {
                        radiusAngleAlign = Math.Round((listAnglesTemp[CutAngleStartIndex] - 90) * -1, 2);
                    }
                    else if ((listAnglesTemp[CutAngleStartIndex] < 90 - error) && (listAnglesTemp[CutAngleStartIndex] > 0))
                    {
                        radiusAngleAlign = Math.Round(90 - listAnglesTemp[CutAngleStartIndex], 2);
                    }
                    else if ((listAnglesTemp[CutAngleStartIndex] >= 90 - error) && (listAnglesTemp[CutAngleStartIndex] <= 90 + error))
                    {
                        radiusAngleAlign = 0;
                    }

                    var pointsStart = new List<TFlexGeom.Point3D>();
                    var pointsEnd = new List<TFlexGeom.Point3D>();
                    // One arc fragment per rod element; every arc edge of the same element reuses
                    // it and rebinds its parameters.
                    TFlex.Model.Model3D.Fragment3D arcFragment = null;

                    // Each contour edge is handled by at most one of the line or arc branches
                    // below; other edge types produce no geometry but are still counted.
                    foreach (var edge in rod.MetalRodPath.Contour)
                    {
                        if (edge.LineType == TmfFiles.LineType.Line)
                        {
                            pointsStart.Clear();
                            pointsEnd.Clear();
                            // Orients the edge so that the point lying at the path start (within
                            // 1e-11) comes first. If neither end lies there, both lists stay empty
                            // and the edge creates nothing.
                            if (MetalExtensions.IsNear(edge.StartPoint, rod.MetalRodPath.MetalRodPathStart, 1e-11))
                            {
                                TFlexGeom.Point3D point3DS = new TFlexGeom.Point3D(edge.StartPoint.X, edge.StartPoint.Y, edge.StartPoint.Z);
                                pointsStart.Add(point3DS);

                                TFlexGeom.Point3D point3DE = new TFlexGeom.Point3D(edge.EndPoint.X, edge.EndPoint.Y, edge.EndPoint.Z);
                                pointsEnd.Add(point3DE);
                            }
                            else if (MetalExtensions.IsNear(edge.EndPoint, rod.MetalRodPath.MetalRodPathStart, 1e-11))
                            {
                                TFlexGeom.Point3D point3D = new TFlexGeom.Point3D(edge.EndPoint.X, edge.EndPoint.Y, edge.EndPoint.Z);
                                pointsStart.Add(point3D);

                                TFlexGeom.Point3D point3DE = new TFlexGeom.Point3D(edge.StartPoint.X, edge.StartPoint.Y, edge.StartPoint.Z);
                                pointsEnd.Add(point3DE);
                            }

                            // The local coordinate system name is the prefix plus the alignment
                            // text, e.g. the centre text for CENTER or any unlisted alignment.
                            var linear = ResourceKeys.LcsPrefix() + GetLinearFromAlign(rod.Align);
                            var listR1 = new List<TFlex.Model.Model3D.CoordinateNode3D>();
                            var listR2 = new List<TFlex.Model.Model3D.CoordinateNode3D>();
                            int i = 0;
                            // Only index 0 is used. The lists are cleared for every line edge, so
                            // index 0 holds the points of the current edge.
                            if (i <= pointsStart.Count - 1
                                && pointsStart.Count == pointsEnd.Count
                                && pointsStart[i] != null
                                && pointsEnd[i] != null)
                            {
                                // The profile is positioned by the alignment LCS name before its
                                // sizes are read for the offset calculations.
                                p.SetPosition(linear);

                                double newConstruct;
                                // newConstruct is the half-extent of the section used for the cut
                                // offsets: half the height for 90 or 270, half the width for 0 or
                                // 180.
                                if (radiusAngle == 90 || radiusAngle == 270)
                                {
                                    newConstruct = p.GetHeight() / 2;
                                }
                                else if (radiusAngle == 0 || radiusAngle == 180)
                                {
                                    newConstruct = p.GetWidth() / 2;
                                }
                                else
                                {
                                    // For other angles, the section rectangle is rotated and the
                                    // largest |X| of its corners is taken. Width 100 and height 50
                                    // at 45 degrees gives about 53.03, and the sign of the
                                    // rotation does not change the result.
                                    double newX = p.GetWidth() / 2;
                                    double newY = p.GetHeight() / 2;
                                    TFlex.Drawing.Point pS = new TFlex.Drawing.Point(-newX, newY);
                                    TFlex.Drawing.Point pE = new TFlex.Drawing.Point(newX, newY);
                                    TFlex.Drawing.Point pN = new TFlex.Drawing.Point(-newX, -newY);
                                    TFlex.Drawing.Point pF = new TFlex.Drawing.Point(newX, -newY);

                                    var res = new List<TFlex.Drawing.Point>()
                                    {
                                        Geometry2.PointRotation.Rotate(pS, radiusAngle),
                                        Geometry2.PointRotation.Rotate(pE, radiusAngle),
                                        Geometry2.PointRotation.Rotate(pN, radiusAngle),
                                        Geometry2.PointRotation.Rotate(pF, radiusAngle)
                                    };
                                    newConstruct = GetNMAXFromResult(res);
                                }

                                // Direction and length of the line edge. The length divides the
                                // offset calculations below, so a zero-length edge gives infinite
                                // or NaN offsets.
                                TFlexGeom.Direction directionOriginal = new TFlexGeom.Direction(pointsEnd[i] - pointsStart[i]);
                                var val = pointsStart[i].Distance(pointsEnd[i]);

                                var newR1 = new TFlex.Model.Model3D.CoordinateNode3D(document);
                                var newR2 = new TFlex.Model.Model3D.CoordinateNode3D(document);

                                // Centred profiles use the edge end points unchanged.
                                if (rod.Align == TmfFiles.Align.CENTER)
                                {
                                    newR1.X = pointsStart[i].X;
                                    newR1.Y = pointsStart[i].Y;
                                    newR1.Z = pointsStart[i].Z;
                                    newR1.Regenerate(false);

                                    newR2.X = pointsEnd[i].X;
                                    newR2.Y = pointsEnd[i].Y;
                                    newR2.Z = pointsEnd[i].Z;
                                    newR2.Regenerate(false);
                                }
                                else if (rod.Align == TmfFiles.Align.LEFT)
                                {
                                    // For LEFT alignment the start node is moved along the edge by
                                    // tan(|start cut angle|) × newConstruct, divided by the edge
                                    // length. For 30 degrees, newConstruct 50 and length 1000:
                                    // tempTan about 28.87 and dd about 0.0289, which then scales
                                    // each direction component.
                                    var tempTan = 0.0;
                                    if (radiusAngleAlign > 0 || radiusAngleAlign < 0)
                                    {
                                        tempTan = Math.Tan(Math.Abs(AngleConverter.ToRadians(radiusAngleAlign))) * newConstruct;
                                    }
                                    else if (radiusAngleAlign == 0)
                                    {
                                        tempTan = 0;
                                    }
                                    double dd = 100 / val * tempTan / 100;

                                    if (tempTan != 0)
                                    {
                                        // A positive start angle moves each X and Y coordinate
                                        // against the sign of the edge direction, so the node goes
                                        // back past the start; a negative angle moves it forward
                                        // along the edge. Zero components add nothing.
                                        if (radiusAngleAlign > 0)
                                        {
                                            if (directionOriginal.X <= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X + Math.Abs(dd * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y + Math.Abs(dd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X + Math.Abs(dd * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y - Math.Abs(dd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X - Math.Abs(dd * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y - Math.Abs(dd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X - Math.Abs(dd * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y + Math.Abs(dd * directionOriginal.Y);
                                            }
                                        }
                                        else if (radiusAngleAlign < 0)
                                        {
                                            if (directionOriginal.X <= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X - Math.Abs(dd * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y - Math.Abs(dd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X - Math.Abs(dd * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y + Math.Abs(dd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X + Math.Abs(dd * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y + Math.Abs(dd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X + Math.Abs(dd * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y - Math.Abs(dd * directionOriginal.Y);
                                            }
                                        }
                                        else
                                        {
                                            newR1.X = pointsStart[i].X;
                                            newR1.Y = pointsStart[i].Y;
                                        }
                                    }
                                    else
                                    {
                                        newR1.X = pointsStart[i].X;
                                        newR1.Y = pointsStart[i].Y;
                                    }

                                    // Offsets act in X and Y only; Z stays that of the original
                                    // edge point.
                                    newR1.Z = pointsStart[i].Z;
                                    newR1.Regenerate(false);

                                    // The end node uses the end cut angle the same way:
                                    // tan(|ccfX|) × newConstruct divided by the edge length, e.g.
                                    // 30 degrees with newConstruct 50 over 1000 gives about
                                    // 0.0289.
                                    var tempTan2 = 0.0;
                                    if (ccfX < 0 || ccfX > 0)
                                    {
                                        tempTan2 = Math.Tan(Math.Abs(AngleConverter.ToRadians(ccfX))) * newConstruct;
                                    }
                                    else if (ccfX == 0)
                                    {
                                        tempTan2 = 0;
                                    }
                                    double ccf = 100 / val * tempTan2 / 100;

                                    if (tempTan2 != 0)
                                    {
                                        // For LEFT, a positive end angle moves the end node
                                        // against the edge direction, back into the edge; a
                                        // negative one moves it forward past the end.
                                        if (ccfX > 0)
                                        {
                                            if (directionOriginal.X <= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X + Math.Abs(ccf * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y + Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X + Math.Abs(ccf * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y - Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X - Math.Abs(ccf * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y - Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X - Math.Abs(ccf * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y + Math.Abs(ccf * directionOriginal.Y);
                                            }
                                        }
                                        else if (ccfX < 0)
                                        {
                                            if (directionOriginal.X <= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X - Math.Abs(ccf * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y - Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X - Math.Abs(ccf * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y + Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X + Math.Abs(ccf * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y + Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X + Math.Abs(ccf * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y - Math.Abs(ccf * directionOriginal.Y);
                                            }
                                        }
                                        else
                                        {
                                            newR2.X = pointsEnd[i].X;
                                            newR2.Y = pointsEnd[i].Y;
                                        }
                                    }
                                    else
                                    {
                                        newR2.X = pointsEnd[i].X;
                                        newR2.Y = pointsEnd[i].Y;
                                    }
                                    newR2.Z = pointsEnd[i].Z;
                                    newR2.Regenerate(false);
                                }
                                else if (rod.Align == TmfFiles.Align.RIGHT)
                                {
                                    // RIGHT alignment uses the same magnitudes as LEFT, but each
                                    // offset sign is the opposite.
                                    var tempTan = 0.0;
                                    if (radiusAngleAlign > 0 || radiusAngleAlign < 0)
                                    {
                                        tempTan = Math.Tan(Math.Abs(AngleConverter.ToRadians(radiusAngleAlign))) * newConstruct;
                                    }
                                    else if (radiusAngleAlign == 0)
                                    {
                                        tempTan = 0;
                                    }
                                    double ccf = 100 / val * tempTan / 100;
                                    if (tempTan != 0)
                                    {
                                        // For RIGHT, a positive start angle moves the start node
                                        // forward along the edge direction and a negative one
                                        // moves it back.
                                        if (radiusAngleAlign > 0)
                                        {
                                            if (directionOriginal.X >= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X + Math.Abs(ccf * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y + Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X + Math.Abs(ccf * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y - Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X - Math.Abs(ccf * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y - Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X - Math.Abs(ccf * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y + Math.Abs(ccf * directionOriginal.Y);
                                            }
                                        }
                                        else if (radiusAngleAlign < 0)
                                        {
                                            if (directionOriginal.X >= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X - Math.Abs(ccf * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y - Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X - Math.Abs(ccf * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y + Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X + Math.Abs(ccf * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y + Math.Abs(ccf * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR1.X = pointsStart[i].X + Math.Abs(ccf * directionOriginal.X);
                                                newR1.Y = pointsStart[i].Y - Math.Abs(ccf * directionOriginal.Y);
                                            }
                                        }
                                        else
                                        {
                                            newR1.X = pointsStart[i].X;
                                            newR1.Y = pointsStart[i].Y;
                                        }
                                    }
                                    else
                                    {
                                        newR1.X = pointsStart[i].X;
                                        newR1.Y = pointsStart[i].Y;
                                    }
                                    newR1.Z = pointsStart[i].Z;
                                    newR1.Regenerate(false);

                                    var tempTan2 = 0.0;
                                    if (ccfX < 0 || ccfX > 0)
                                    {
                                        tempTan2 = Math.Tan(Math.Abs(AngleConverter.ToRadians(ccfX))) * newConstruct;
                                    }
                                    else if (ccfX == 0)
                                    {
                                        tempTan2 = 0;
                                    }
                                    double ddd = 100 / val * tempTan2 / 100;

                                    if (tempTan2 != 0)
                                    {
                                        // For RIGHT, a positive end angle moves the end node
                                        // forward past the end along the edge direction, and a
                                        // negative one moves it back into the edge.
                                        if (ccfX > 0)
                                        {
                                            if (directionOriginal.X <= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X - Math.Abs(ddd * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y - Math.Abs(ddd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X - Math.Abs(ddd * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y + Math.Abs(ddd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X + Math.Abs(ddd * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y + Math.Abs(ddd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X + Math.Abs(ddd * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y - Math.Abs(ddd * directionOriginal.Y);
                                            }
                                        }
                                        else if (ccfX < 0)
                                        {
                                            if (directionOriginal.X <= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X + Math.Abs(ddd * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y + Math.Abs(ddd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X <= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X + Math.Abs(ddd * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y - Math.Abs(ddd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y >= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X - Math.Abs(ddd * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y - Math.Abs(ddd * directionOriginal.Y);
                                            }
                                            else if (directionOriginal.X >= 0.0 && directionOriginal.Y <= 0.0)
                                            {
                                                newR2.X = pointsEnd[i].X - Math.Abs(ddd * directionOriginal.X);
                                                newR2.Y = pointsEnd[i].Y + Math.Abs(ddd * directionOriginal.Y);
                                            }
                                        }
                                        else
                                        {
                                            newR2.X = pointsEnd[i].X;
                                            newR2.Y = pointsEnd[i].Y;
                                        }
                                    }
                                    else
                                    {
                                        newR2.X = pointsEnd[i].X;
                                        newR2.Y = pointsEnd[i].Y;
                                    }
                                    newR2.Z = pointsEnd[i].Z;
                                    newR2.Regenerate(false);
                                }
                                // The nodes are only construction points for the fragment and are
                                // hidden in the scene.
                                newR1.VisibleInScene = false;
                                newR2.VisibleInScene = false;

                                // Each list holds one node, read at index 0 when the fragment is
                                // created.
                                listR1.Add(newR1);
                                listR2.Add(newR2);

                                // A2 is 360 minus radiusAngle + 180 reduced to one turn: 270 gives
                                // 450, then 90, then 270; 0 gives 180; 90 gives 90; 180 gives 360,
                                // which is set to 0.
                                var A2 = (CropNegativeAngleCurrentPlane(radiusAngle + 180) - 360) * -1;
                                if (A2 == 360) { A2 = 0; }

                                // newRadiusAngle keeps this value for the alignment property, even
                                // when A11 is replaced below for the rotation transform.
                                var A11 = CropNegativeAngleCurrentPlane(A2);
                                if (A11 < 0) { A11 = 360 + A11; }
                                var newRadiusAngle = A11;

                                long maxLong = 10000000000;
                                TFlexGeom.Direction up = null;

                                // A file up vector is used as given. Without one, up stays null
                                // and a line running toward negative X with Y zero to ten decimals
                                // gets A11 = 360 - radiusAngle, e.g. 270 gives 90.
                                if (rod.Up != null)
                                {
                                    up = new TFlexGeom.Direction(rod.Up.X, rod.Up.Y, rod.Up.Z);
                                }
                                else if (directionOriginal.X < 0.0 && Math.Truncate(directionOriginal.Y * maxLong) / maxLong == 0)
                                {
                                    A11 = CropNegativeAngleCurrentPlane((radiusAngle - 360) * -1);
                                }

                                // Any vertical component in the edge direction overrides both
                                // cases above with the plain radiusAngle.
                                if (directionOriginal.Z != 0)
                                {
                                    A11 = radiusAngle;
                                }

                                // These flags and values feed the properties and the optional cut
                                // operation after the fragment exists.
                                var isNotZero = false;
                                var hasCutStart = false;
                                var hasCutEnd = false;
                                TFlex.Model.Model3D.ThickenExtrusion deleteSrez = null;
                                TFlex.Model.Model3D.ThickenExtrusion deleteSrezTwo = null;

                                double ccc = 0;
                                double ccp = 0;
                                int typeErCh = 0;

                                // For profile type 24 with an up vector, up becomes up × edge
                                // direction, and both cut rotations turn by 90 degrees in opposite
                                // senses before being reduced to one turn.
                                if (rod.Up != null && keyValues[rod.RodID].ProfileType == 24)
                                {
                                    up = up.CrossProduct(directionOriginal);

                                    radiusAngleCutRotEnd -= 90;
                                    radiusAngleCutRotStart += 90;

                                    radiusAngleCutRotEnd = CropNegativeAngleCurrentPlane(radiusAngleCutRotEnd);
                                    radiusAngleCutRotStart = CropNegativeAngleCurrentPlane(radiusAngleCutRotStart);
                                }

                                // Each headline contour becomes an auxiliary extrusion twice the
                                // section half-extent wide; it is subtracted from the fragment
                                // after the fragment is created.
                                if (rod.CutHeadlineEnd != null || rod.CutHeadlineStart != null)
                                {
                                    if (rod.CutHeadlineStart != null)
                                    {
                                        var directionBasedTwoOnePointStart = GetDirectionMindPoints(rod.CutHeadlineStart.Contour);
                                        deleteSrez = GetExtrusionFor3D(document, rod.Align, directionOriginal, newConstruct * 2, rod.CutHeadlineStart.Contour, directionBasedTwoOnePointStart, false) as TFlex.Model.Model3D.ThickenExtrusion;

                                        // These zeroing steps happen after the node offsets were
                                        // computed, so they change only the values written to the
                                        // fragment, not the node positions.
                                        ccc = val / 4;
                                        radiusAngleAlign = 0;
                                        radiusAngleCutRotStart = 0;
                                        hasCutStart = true;

                                        typeErCh = 2;
                                    }

                                    if (rod.CutHeadlineEnd != null)
                                    {
                                        var directionBasedTwoOnePointFinish = GetDirectionMindPoints(rod.CutHeadlineEnd.Contour);
                                        deleteSrezTwo = GetExtrusionFor3D(document, rod.Align, directionOriginal, newConstruct * 2, rod.CutHeadlineEnd.Contour, directionBasedTwoOnePointFinish, false) as TFlex.Model.Model3D.ThickenExtrusion;

                                        // With an end cut, the end overhang starts at a quarter of
                                        // the edge length, e.g. 500 for a 2000 edge.
                                        ccp = val / 4;
                                        ccfX = 0;
                                        radiusAngleCutRotEnd = 0;
                                        hasCutEnd = true;

                                        typeErCh = 3;
                                    }

                                    isNotZero = true;
                                }

                                // Cut type: 0 for no headline cut, 2 for start only, 3 for end
                                // only, and 1 for both.
                                if (hasCutStart & hasCutEnd)
                                {
                                    typeErCh = 1;
                                }

                                // File overhangs add to any quarter-length base: a 2000 edge with
                                // a start cut and OverhangStart 10 gives 510.
                                if (rod.OverhangStart != 0)
                                {
                                    ccc += rod.OverhangStart;
                                }
                                if (rod.OverhangEnd != 0)
                                {
                                    ccp += rod.OverhangEnd;
                                }

                                p.SetMaterial(GetMaterialName(rod.Material.Description));

                                // The fragment runs between the two node points with the optional
                                // up direction. When it cannot be created, no properties, rotation
                                // or cuts are applied for this edge.
                                var fragment = p.CreateFragment(document, listR1[i].Geometry.Point, listR2[i].Geometry.Point, up);
                                if (fragment != null)
                                {
                                    var transferGroup = fragment.Transformations.AddBaseTransfGroup();
                                    // A11 is the rotation angle after the up-vector and
                                    // vertical-edge overrides above.
                                    transferGroup.AddRotateTransf(0, A11);
                                    // Writes the final angles, overhangs and cut type; after a
                                    // headline cut, the angle and rotation for that end are
                                    // written as 0.
                                    FragmentHelper.WriteProperty(fragment, ResourceKeys.AngleAlignProperty(), newRadiusAngle, ResourceKeys.LengthUnit());
                                    FragmentHelper.WriteProperty(fragment, RalreRiopertyNames.CutAngleEnd, ccfX, ResourceKeys.LengthUnit());
                                    FragmentHelper.WriteProperty(fragment, RalreRiopertyNames.CutRotationEnd, radiusAngleCutRotEnd, ResourceKeys.LengthUnit());
                                    FragmentHelper.WriteProperty(fragment, RalreRiopertyNames.CutAngleStart, radiusAngleAlign, ResourceKeys.LengthUnit());
                                    FragmentHelper.WriteProperty(fragment, RalreRiopertyNames.CutRotationStart, radiusAngleCutRotStart, ResourceKeys.LengthUnit());
                                    FragmentHelper.WriteProperty(fragment, RalreRiopertyNames.OverhangStart, ccc, ResourceKeys.LengthUnit());
                                    FragmentHelper.WriteProperty(fragment, RalreRiopertyNames.OverhangEnd, ccp, ResourceKeys.LengthUnit());
                                    FragmentHelper.WriteProperty(fragment, ResourceKeys.CutTypeProperty(), typeErCh, ResourceKeys.LengthUnit());

                                    FragmentHelper.ClearMaterialName(fragment);

                                    if (isNotZero)
                                    {
                                        // The cut takes the fragment as its operand and the
                                        // headline extrusion sheets as its tools; it is created
                                        // only when at least one headline contour exists.
                                        TFlex.Model.Model3D.CutOperation cutByConstruct = new TFlex.Model.Model3D.CutOperation(document);
                                        cutByConstruct.Orientation = false;
                                        cutByConstruct.Operation = fragment;

                                        var list = new List<TFlexGeom.ModelContour>();
                                        if (deleteSrez != null)
                                        {
                                            TFlexGeom.Direction directionCut = (((TFlexGeom.ModelBodies)deleteSrez.Geometry.ContourSheet)[0].Faces[0] as TFlexGeom.ModelFace).Geometry.PlaneDirection.NormalizedVector();

                                            // The start extrusion is reversed when the signed
                                            // angle between the edge direction and the normal of
                                            // its first face is negative, so it points the other
                                            // way from the end extrusion, which is reversed on a
                                            // positive angle.
                                            if (GeometryMath.GetAngleRadians(directionOriginal.NormalizedVector(), directionCut) < 0)
                                            {
                                                var t = deleteSrez.ForwardLength.Value * -1;
                                                deleteSrez.ForwardLength = t;
                                                deleteSrez.Regenerate(false);
                                            }
                                            list.Add(deleteSrez.Geometry.ContourSheet);
                                        }
                                        if (deleteSrezTwo != null)
                                        {
                                            TFlexGeom.Direction directionCut = (((TFlexGeom.ModelBodies)deleteSrezTwo.Geometry.ContourSheet)[0].Faces[0] as TFlexGeom.ModelFace).Geometry.PlaneDirection.NormalizedVector();

                                            if (GeometryMath.GetAngleRadians(directionOriginal.NormalizedVector(), directionCut) > 0)
                                            {
                                                var t = deleteSrezTwo.ForwardLength.Value * -1;
                                                deleteSrezTwo.ForwardLength = t;
                                                deleteSrezTwo.Regenerate(false);
                                            }

                                            list.Add(deleteSrezTwo.Geometry.ContourSheet);
                                        }
                                        foreach (var item in list)
                                        {
                                            cutByConstruct.Sheets.Add(item);
                                        }
                                        cutByConstruct.Regenerate(false);
                                    }
                                    fragment.Regenerate(false);
                                }
                            }
                        }

                        #region Условие проверки arc
                        // Arc edges become a UDF fragment along an auxiliary edge path; line-only
                        // fields such as the node offsets and cut extrusions do not apply here.
                        if (edge.LineType == TmfFiles.LineType.CircleArc || edge.LineType == TmfFiles.LineType.EllipseArc)
                        {
                            // A new auxiliary plane at Z = 0 is created for each arc edge; arc
                            // points are projected onto it, so their Z is dropped.
                            var plane = CreateTempWorkPlane(document, 0.0);
                            var onPointsWorkplane = new PlaneProjection(plane.Geometry.Plane);
                            TmfFiles.Vector3D pSTemp = edge.StartPoint;
                            TmfFiles.Vector3D pETemp = edge.EndPoint;
                            TmfFiles.Vector3D sposiprov = rod.MetalRodPath.MetalRodPathStart;
                            TFlex.Drawing.Point pS = onPointsWorkplane.Project(MetalExtensions.ToPoint3D(pSTemp, true));
                            TFlex.Drawing.Point pE = onPointsWorkplane.Project(MetalExtensions.ToPoint3D(pETemp, true));
                            TFlex.Drawing.Point pA = onPointsWorkplane.Project(MetalExtensions.ToPoint3D(edge.ArcPoint, true));
                            TFlex.Drawing.Point pC = onPointsWorkplane.Project(MetalExtensions.ToPoint3D(edge.CenterPoint, true));

                            // Swaps the ends when the arc reaches the path start at its end, so
                            // the outline always runs from the point at the path start.
                            if (!MetalExtensions.IsNear(pSTemp, sposiprov, 1e-11) &&
                                MetalExtensions.IsNear(pETemp, sposiprov, 1e-11))
                            {
                                var zap = pS;
                                pS = pE;
                                pE = zap;
                            }

                            if (edge.LineType == TmfFiles.LineType.EllipseArc)
                            {
                                // Ellipse arc from centre, start, end and arc point, placed on the
                                // temporary plane's page.
                                TFlex.Model.Model2D.EllipseArcOutline eArc = new TFlex.Model.Model2D.EllipseArcOutline(
                                    document,
                                    ConvertPointFromThreeToTwo(document, pC),
                                    ConvertPointFromThreeToTwo(document, pS),
                                    ConvertPointFromThreeToTwo(document, pE),
                                    ConvertPointFromThreeToTwo(document, pA)
                                    );
                                eArc.Page = plane.Page;
                                eArc.Regenerate(false);
                            }

                            if (edge.LineType == TmfFiles.LineType.CircleArc)
                            {
                                // Circular arc through start, arc point and end, in that order.
                                TFlex.Model.Model2D.ThreePointArcOutline tchArc = new TFlex.Model.Model2D.ThreePointArcOutline(
                                    document,
                                    ConvertPointFromThreeToTwo(document, pS),
                                    ConvertPointFromThreeToTwo(document, pA),
                                    ConvertPointFromThreeToTwo(document, pE)
                                    );

                                tchArc.Page = plane.Page;
                                tchArc.Regenerate(false);
                            }

                            // The auxiliary sketch profile turns the outline on the plane's page
                            // into wire geometry for the path.
                            var sProfile = new TFlex.Model.Model3D.SketchProfile(document);
                            sProfile.WorkSurface = plane;
                            sProfile.Auxiliary = true;
                            sProfile.Regenerate(false);

                            var ePath = new TFlex.Model.Model3D.EdgePath(document);

                            // Every edge of the first wire body goes into the path, and the path
                            // is reversed and hidden.
                            TFlexGeom.ModelBodies bodies = (TFlexGeom.ModelBodies)sProfile.Geometry.WireContour;
                            foreach (TFlexGeom.ModelEdge e in bodies[0].Edges)
                            {
                                ePath.Edges.Add(e);
                            }
                            ePath.Reverse = true;
                            ePath.VisibleInScene = false;
                            ePath.Regenerate(false);

                            TFlexGeom.ModelPoint3D point3D = ePath.Geometry.Point;

                            // Path coordinates are divided by the document unit factor to match
                            // the file coordinates used for pS.
                            var multiplier = 1 / DocumentHelper.GetUnitFactor(document);

                            TFlexGeom.Point3D pointStart = new TFlexGeom.Point3D(point3D.X * multiplier, point3D.Y * multiplier, point3D.Z * multiplier);

                            // The LCS origin is the projected arc start at Z = 0, and its Y axis
                            // points toward the path point read above.
                            TFlexGeom.Point3D pointEnd = new TFlexGeom.Point3D(pS.X, pS.Y, 0);
                            var pointOtherSys = GetPointOtherCoordinateSystems(document, pointEnd, pointStart, _countElements + 1);

                            if (arcFragment == null)
                            {
                                // Created once per rod element from the resource-named file and
                                // marked as a UDF.
                                arcFragment = new TFlex.Model.Model3D.Fragment3D(ImportResources.GetImportFooter() + ImportResources.GetImportMessage(), document);
                                FragmentHelper.SetUdf(arcFragment);
                            }
                            // Binds the path to every associative parameter whose name contains
                            // the arc parameter key; later arc edges of the same element rebind
                            // it.
                            foreach (var item in arcFragment.EditAssocParams(true).Root)
                            {
                                if (item.Name.Contains(ResourceKeys.ArcModelObjectParameter()))
                                {
                                    TFlex.Model.Model3D.UDF.ModelParameter newModelObject = item as TFlex.Model.Model3D.UDF.ModelParameter;
                                    if (newModelObject != null)
                                    {
                                        newModelObject.Value = ePath;
                                    }
                                }
                            }
                            arcFragment.Regenerate(false);

                            // Rotation property: radiusAngle + 180 reduced to one turn, e.g. 270
                            // gives 90.
                            var newA = CropNegativeAngleCurrentPlane(radiusAngle + 180);
                            var alignName = GetLinearFromAlign(rod.Align);
                            var tempMaterialS = p.GetMaterialName();

                            // Copies the profile sizes and names onto the fragment; the material
                            // standard goes through the same alias table as line fragments.
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.MaterialNameProperty(), tempMaterialS);
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.MaterialStandardProperty(), GetMaterialName(rod.Material.Description));
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.AlignmentProperty(), alignName);
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.LengthProperty(), p.GetLength(), ResourceKeys.LengthUnit());
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.WidthProperty(), p.GetWidth(), ResourceKeys.LengthUnit());
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.HeightProperty(), p.GetHeight(), ResourceKeys.LengthUnit());
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.WallThicknessProperty(), p.GetWallThickness(), ResourceKeys.LengthUnit());
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.FlangeThicknessProperty(), p.GetFlangeThickness(), ResourceKeys.LengthUnit());
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.RadiusProperty(), p.GetRadius(), ResourceKeys.LengthUnit());
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.RotationProperty(), newA, ResourceKeys.LengthUnit());
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.SecondHeightProperty(), p.GetSecondHeight(), ResourceKeys.LengthUnit());
                            FragmentHelper.WriteProperty(arcFragment, ResourceKeys.SecondThicknessProperty(), p.GetSecondThickness(), ResourceKeys.LengthUnit());
                            // Fixes the fragment by the LCS named after the alignment to the
                            // coordinate system built at the arc start.
                            arcFragment.FixByFragmentLCS(ResourceKeys.LcsPrefix() + alignName, pointOtherSys);

                            FragmentHelper.ClearMaterialName(arcFragment);

                            arcFragment.Regenerate(false);

                            // Radian values are compared exactly: any cut angle other than π/2, or
                            // a cut rotation different from the eye angle, counts as a cut or bend
                            // and gets a warning. The LCS is then made visible.
                            if (rod.CutAngleStart != Math.PI / 2 || rod.CutAngleEnd != Math.PI / 2
                                || rod.CutRotAngleStart != rod.EyeAngle || rod.CutRotAngleEnd != rod.EyeAngle)
                            {
                                document.Diagnostics.Add(new TFlex.Model.DiagnosticsMessage(TFlex.Model.DiagnosticsMessageType.Warning,
                                    ImportMessages.ProfileHasCutOrBend(), arcFragment));
                                _countWarnings++;
                                pointOtherSys.VisibleInScene = true;
                            }
                        }
                        #endregion Условие проверки arc

                        // Incremented for every contour edge of every element, including edges
                        // that produced nothing.
                        _countElements++;
                    }
                }
            }
        }

        /// <summary>
        /// Сообщить, что профиль не найден
        /// </summary>
        private static void ReportRodNotFound(TFlex.Model.Document document, string shortDescription, string description, string norm)
        {
            // Without a document there is nowhere to report, so the method returns silently.
            if (document == null)
            {
                return;
            }
            // The format text receives short description, description and norm, in that order.
            string message = string.Format(ExportResources.GetExportFooter(), shortDescription, description, norm);
            document.Diagnostics.Add(new TFlex.Model.DiagnosticsMessage(TFlex.Model.DiagnosticsMessageType.Warning, message));
        }

        /// <summary>
        /// Получить профиль
        /// </summary>
        /// <param name="document"></param>
        /// <param name="description">Материал</param>
        /// <param name="shortDescription">Материал короткий</param>
        /// <param name="norm">Номер гост</param>
        /// <returns></returns>
        private MatchCandidate FindRod(TFlex.Model.Document document, string description, string shortDescription, string norm)
        {
            // Catalogue search in three steps: full match, then exact abbreviation match on the
            // short description, then the chooser for several results. For example, two full
            // matches with a short description go to the chooser.
            var result = RodCatalogSearch.FindAllMatches(_rodCatalog, description, shortDescription, norm);
            if (!result.Any() && !string.IsNullOrWhiteSpace(shortDescription))
            {
                // The abbreviation fallback runs only when the first search found nothing and a
                // short description exists.
                result = _rodCatalog.Find(candidate => candidate.Description.Abbreviation == shortDescription).ToArray();
            }
            // No match at all: a warning is reported and null makes ImportRods set its error flag.
            if (!result.Any())
            {
                ReportRodNotFound(document, shortDescription, description, norm);
                return null;
            }
            if (result.Length == 1)
            {
                return result[0];
            }

            if (!string.IsNullOrWhiteSpace(shortDescription))
            {
                // The chooser receives the document, the short description and all candidates; its
                // result is returned as given, and the cancelled flag is not examined.
                return _rodChooser.Resolve(document, shortDescription, result, out bool cancelled);
            }

            // Several matches without a short description cannot be narrowed, so they are reported
            // like a missing profile.
            ReportRodNotFound(document, shortDescription, description, norm);
            return null;
        }

        /// <summary>
        /// Сбросить состояние
        /// </summary>
        public void Reset()
        {
            // Clears data, document and counters; the catalogue, chooser, template path and error
            // flag stay. A following call with null arguments then has no stored export or
            // document.
            _metalExportTo3D = null;
            _sourceName = null;
            _document = null;
            _countAreas = 0;
            _countElements = 0;
            _countWarnings = 0;
        }

        /// <summary>
        /// Получить выдавливание для разреза
        /// </summary>
        /// <param name="document">Документ с деталью</param>
        /// <param name="align">Выравнивание профиля</param>
        /// <param name="directionForCut">Направление для разреза</param>
        /// <param name="distance">Растояние от начала координат</param>
        /// <param name="edges">Массив с координатами для получения новой плоскости разреза</param>
        /// <param name="directionToOtherWorkplane">Направление к одной из плоскостей в новой детали</param>
        /// <param name="createExtrusion">Развернуть выдавливание</param>
        /// <returns>Выдавливание для разреза</returns>
        private TFlex.Model.Model3D.Extrusion GetExtrusionFor3D(
            TFlex.Model.Document document, TmfFiles.Align align,
            TFlexGeom.Direction directionForCut,
            double distance, TmfFiles.Edge[] edges, TFlexGeom.Direction directionToOtherWorkplane,
            bool createExtrusion = false)
        {
            // The two cross products with +Z are opposite horizontal normals of the cut direction;
            // for direction (1,0,0), AB is (0,-1,0) and BA is (0,1,0).
            TFlexGeom.Direction directionAB = directionForCut.CrossProduct(new TFlexGeom.Direction(0.0, 0.0, 1.0));
            TFlexGeom.Direction directionBA = new TFlexGeom.Direction(0.0, 0.0, 1.0).CrossProduct(directionForCut);

            List<TmfFiles.Edge> newTempEdgeResult = new List<TmfFiles.Edge>();

            TFlexGeom.Direction directionCheck;
            // RIGHT uses BA, LEFT uses AB, and CENTER or any other value gives a zero shift.
            switch (align)
            {
                case TmfFiles.Align.RIGHT:
                    directionCheck = directionBA.NormalizedVector();
                    break;
                case TmfFiles.Align.LEFT:
                    directionCheck = directionAB.NormalizedVector();
                    break;
                default:
                    directionCheck = new TFlexGeom.Direction(0.0, 0.0, 0.0);
                    break;
            }
            // The normal is scaled to half the distance. ImportRods passes twice the section
            // half-extent, so the shift equals that half-extent, e.g. 50 to the side for
            // newConstruct 50.
            directionCheck.X *= (distance / 2);
            directionCheck.Y *= (distance / 2);
            directionCheck.Z *= (distance / 2);
            int edgesAT = 0;
            // True unless the signed angle from the cut direction to the contour direction lies
            // strictly between 0 and 180; it decides which way the arc ends are moved below.
            var isDourectionAB = CheckDirectionMInPlane(directionToOtherWorkplane, directionForCut);
            foreach (TmfFiles.Edge edge in edges)
            {
                // Adds the side shift to X and Y of every present point of the edge; Z is not
                // changed.
                TmfFiles.Edge lcEdge = edge;
                if (lcEdge.StartPoint != null)
                {
                    lcEdge.StartPoint.X += directionCheck.X;
                    lcEdge.StartPoint.Y += directionCheck.Y;
                }
                if (lcEdge.EndPoint != null)
                {
                    lcEdge.EndPoint.X += directionCheck.X;
                    lcEdge.EndPoint.Y += directionCheck.Y;
                }
                if (lcEdge.CenterPoint != null)
                {
                    lcEdge.CenterPoint.X += directionCheck.X;
                    lcEdge.CenterPoint.Y += directionCheck.Y;
                }
                if (lcEdge.Vertex1 != null)
                {
                    lcEdge.Vertex1.X += directionCheck.X;
                    lcEdge.Vertex1.Y += directionCheck.Y;
                }
                if (lcEdge.Vertex2 != null)
                {
                    lcEdge.Vertex2.X += directionCheck.X;
                    lcEdge.Vertex2.Y += directionCheck.Y;
                }
                if (lcEdge.ArcPoint != null)
                {
                    lcEdge.ArcPoint.X += directionCheck.X;
                    lcEdge.ArcPoint.Y += directionCheck.Y;
                }

                // A circle arc as the first edge has its start moved along the arc by 0.5 via
                // GetPointOnArc, with the sign flipped when the contour direction check is false.
                if (edgesAT == 0 && edge.LineType == TmfFiles.LineType.CircleArc)
                {
                    double noArc = 0.5;
                    if (!isDourectionAB)
                    {
                        noArc = noArc * -1;
                    }
                    TFlex.Drawing.Point newStart = PointHelper.GetPointOnArc(new TFlex.Drawing.Point(lcEdge.StartPoint.X, lcEdge.StartPoint.Y),
                        new TFlex.Drawing.Point(lcEdge.CenterPoint.X, lcEdge.CenterPoint.Y), noArc);
                    lcEdge.StartPoint.X = newStart.X;
                    lcEdge.StartPoint.Y = newStart.Y;
                }
                // A circle arc as the last edge has its end moved with the opposite sign; a
                // single-arc contour gets both moves.
                if (edgesAT == edges.Length - 1 && edge.LineType == TmfFiles.LineType.CircleArc)
                {
                    double noArc = -0.5;
                    if (!isDourectionAB)
                    {
                        noArc = noArc * -1;
                    }
                    TFlex.Drawing.Point newStart = PointHelper.GetPointOnArc(new TFlex.Drawing.Point(lcEdge.EndPoint.X, lcEdge.EndPoint.Y),
                        new TFlex.Drawing.Point(lcEdge.CenterPoint.X, lcEdge.CenterPoint.Y), noArc);
                    lcEdge.EndPoint.X = newStart.X;
                    lcEdge.EndPoint.Y = newStart.Y;
                }
                edgesAT++;

                newTempEdgeResult.Add(lcEdge);
            }
            // With createExtrusion set, the extrusion is built in the opposite direction.
            if (createExtrusion)
            {
                distance *= -1;
            }

            // The contour is sketched on a new plane at Z = 0, using only the shifted X and Y.
            var workPlane = CreateTempWorkPlane(document, 0.0);
            var surface = FillArea(document, workPlane, newTempEdgeResult.ToArray());
            surface.Auxiliary = true;
            TFlex.Model.Model3D.ThickenExtrusion extrusion = new TFlex.Model.Model3D.ThickenExtrusion(document);
            extrusion.Profile.Add(surface.Geometry.SheetContour);
            extrusion.LengthType = TFlex.Model.Model3D.ThickenExtrusion.LengthValue.Куда_угодно;
            // Forward length is twice the distance, e.g. 200 for a distance of 100. ImportRods may
            // negate it later to reverse the extrusion.
            extrusion.ForwardLength = distance * 2;
            extrusion.Auxiliary = true;
            extrusion.Regenerate(false);
            return extrusion;
        }

        /// <summary>
        /// Получить нужное направление на основе двух вершин
        /// </summary>
        /// <param name="edges"></param>
        /// <returns></returns>
        private TFlexGeom.Direction GetDirectionMindPoints(TmfFiles.Edge[] edges)
        {
            // Direction from the first edge start to the last edge end; an empty array throws
            // IndexOutOfRangeException.
            var countTemp = edges.Length;
            return MetalExtensions.ToDirection(edges[0].StartPoint, edges[countTemp - 1].EndPoint);
        }

        /// <summary>
        /// Проверить два направления на противоположность
        /// </summary>
        /// <param name="firstDirection">Первое направление из детали</param>
        /// <param name="secondDirection">Созданное направление</param>
        /// <returns>False, если угол между направлениями от 0 до 180 градусов</returns>
        private bool CheckDirectionMInPlane(TFlexGeom.Direction firstDirection, TFlexGeom.Direction secondDirection)
        {
            // Returns false only for angles strictly between 0 and 180 degrees: 90 gives false,
            // while -90, 0 and 180 give true.
            bool retVal = true;
            var angle = GeometryMath.GetAngleDegrees(secondDirection, firstDirection);
            if (angle > 0 && angle < 180)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Создать временную рабочую плоскость на высоте locationRotate
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private TFlex.Model.Model3D.Workplane CreateTempWorkPlane(
            TFlex.Model.Document document,
            double locationRotate = 0)
        {
            // Each call adds a new page of workplane type to the document, along with three
            // auxiliary nodes and an auxiliary plane.
            var page = new TFlex.Model.Page(document.GetPages().ElementAt(0));
            page.PageType = TFlex.Model.PageType.Workplane;
            var workSurface = new TFlex.Model.Model3D.OnPointsWorkplane(document);

            // The nodes (0,0,z), (1,0,z) and (0,1,z) span a plane parallel to XY at height z, with
            // its origin at the first node.
            var fPoint = new TFlex.Model.Model3D.CoordinateNode3D(document);
            fPoint.X = 0;
            fPoint.Y = 0;
            fPoint.Z = locationRotate;
            fPoint.Auxiliary = true;
            fPoint.Regenerate(false);

            var sPoint = new TFlex.Model.Model3D.CoordinateNode3D(document);
            sPoint.X = 1;
            sPoint.Y = 0;
            sPoint.Z = locationRotate;
            sPoint.Auxiliary = true;
            sPoint.Regenerate(false);

            var tPoint = new TFlex.Model.Model3D.CoordinateNode3D(document);
            tPoint.X = 0;
            tPoint.Y = 1;
            tPoint.Z = locationRotate;
            tPoint.Auxiliary = true;
            tPoint.Regenerate(false);

            workSurface.FirstPointOnWorkplane = fPoint.Geometry.Point;
            workSurface.SecondPointOnWorkplane = sPoint.Geometry.Point;
            workSurface.ThirdPointOnWorkplane = tPoint.Geometry.Point;
            workSurface.Location = fPoint.Geometry.Point;

            workSurface.Page = page;
            workSurface.Auxiliary = true;
            workSurface.Regenerate(false);
            return workSurface;
        }

        /// <summary>
        /// Создать временную рабочую плоскость по первым трем точкам контура
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private TFlex.Model.Model3D.Workplane CreateTempWorkPlane(TFlex.Model.Document document, List<TmfFiles.Vector3D> tempContour)
        {
            // Like the height overload, it adds a new page, nodes and plane on each call, but the
            // plane passes through the given points.
            var page = new TFlex.Model.Page(document.GetPages().ElementAt(0));
            page.PageType = TFlex.Model.PageType.Workplane;
            var workSurface = new TFlex.Model.Model3D.OnPointsWorkplane(document);

            // The first three list entries define the plane; ImportAreas supplies points chosen
            // not to lie on one line, and a list shorter than three throws
            // ArgumentOutOfRangeException.
            var fPoint = new TFlex.Model.Model3D.CoordinateNode3D(document);
            fPoint.X = tempContour[0].X;
            fPoint.Y = tempContour[0].Y;
            fPoint.Z = tempContour[0].Z;
            fPoint.Auxiliary = true;
            fPoint.Regenerate(false);

            var sPoint = new TFlex.Model.Model3D.CoordinateNode3D(document);
            sPoint.X = tempContour[1].X;
            sPoint.Y = tempContour[1].Y;
            sPoint.Z = tempContour[1].Z;
            sPoint.Auxiliary = true;
            sPoint.Regenerate(false);

            var tPoint = new TFlex.Model.Model3D.CoordinateNode3D(document);
            tPoint.X = tempContour[2].X;
            tPoint.Y = tempContour[2].Y;
            tPoint.Z = tempContour[2].Z;
            tPoint.Auxiliary = true;
            tPoint.Regenerate(false);

            workSurface.Location = fPoint.Geometry.Point;

            workSurface.FirstPointOnWorkplane = fPoint.Geometry.Point;
            workSurface.SecondPointOnWorkplane = sPoint.Geometry.Point;
            workSurface.ThirdPointOnWorkplane = tPoint.Geometry.Point;

            workSurface.Page = page;
            workSurface.Auxiliary = true;
            workSurface.Regenerate(false);
            return workSurface;
        }

        /// <summary>
        /// Заполнить контур на рабочей плоскости
        /// </summary>
        /// <param name="document">Документ с данными</param>
        /// <param name="workSurface">Рабочая плоскость</param>
        /// <param name="edges">Контур</param>
        /// <returns></returns>
        private TFlex.Model.Model3D.Profile FillArea(TFlex.Model.Document document, TFlex.Model.Model3D.Workplane workSurface, TmfFiles.Edge[] edges)
        {
            // Lines, circle arcs and ellipse arcs go into one area item, which is filled as one
            // set of outlines; circles and full ellipses are filled onto the page at once as
            // separate outlines.
            var profileItem = new AreaItemSurface();
            foreach (TmfFiles.Edge e in edges)
            {
                #region EllipseArc
                if (e.LineType == TmfFiles.LineType.EllipseArc)
                {
                    var eArc = new AreaItemArcEllipse();
                    eArc.SetStartPoint(new TFlex.Drawing.Point(e.StartPoint.X, e.StartPoint.Y));
                    eArc.SetEndPoint(new TFlex.Drawing.Point(e.EndPoint.X, e.EndPoint.Y));
                    eArc.SetPointCenter(new TFlex.Drawing.Point(e.CenterPoint.X, e.CenterPoint.Y));
                    eArc.SetPointArc(new TFlex.Drawing.Point(e.ArcPoint.X, e.ArcPoint.Y));
                    profileItem.AddAreaItem(eArc);
                }
                #endregion EllipseArc

                #region Line
                if (e.LineType == TmfFiles.LineType.Line)
                {
                    var line = new AreaItemLine();
                    line.SetStartPoint(new TFlex.Drawing.Point(e.StartPoint.X, e.StartPoint.Y));
                    line.SetEndPoint(new TFlex.Drawing.Point(e.EndPoint.X, e.EndPoint.Y));
                    profileItem.AddAreaItem(line);
                }
                #endregion Line

                #region Circle
                // A full circle is built from the centre and radius only; start and end points are
                // not read.
                if (e.LineType == TmfFiles.LineType.Circle)
                {
                    var arc = new AreaItemCircle();
                    arc.SetPoint(new TFlex.Drawing.Point(e.CenterPoint.X, e.CenterPoint.Y));
                    arc.SetSize(e.Radius);
                    var outline = arc.Fill(document, workSurface.Page);
                    outline.Regenerate(false);
                }
                #endregion Circle

                #region CircleArc
                if (e.LineType == TmfFiles.LineType.CircleArc)
                {
                    var point1 = new TFlex.Drawing.Point(e.StartPoint.X, e.StartPoint.Y);
                    var point2 = new TFlex.Drawing.Point(e.ArcPoint.X, e.ArcPoint.Y);
                    var point3 = new TFlex.Drawing.Point(e.EndPoint.X, e.EndPoint.Y);
                    // GetArc takes start, end and arc point, in that order, unlike the order in
                    // which the points are read.
                    var arc = AreaItemArc.GetArc(point1, point3, point2);
                    profileItem.AddAreaItem(arc);
                }
                #endregion CircleArc

                #region Ellipse
                if (e.LineType == TmfFiles.LineType.Ellipse)
                {
                    // A full ellipse uses Vertex1 as centre, Vertex2 as a second point and the
                    // minor radius as size.
                    var ey = new AreaItemEllipse();
                    ey.SetCenterPoint(new TFlex.Drawing.Point(e.Vertex1.X, e.Vertex1.Y));
                    ey.SetHighWayPoint(new TFlex.Drawing.Point(e.Vertex2.X, e.Vertex2.Y));
                    ey.SetEllipseSizes(e.RadiusMinor);
                    var outline = ey.Fill(document, workSurface.Page);
                    outline.Regenerate(false);
                }
                #endregion Ellipse
            }
            // Accuracy 0.01 is used both for the area item and for the fill.
            var accuracyF = 0.01;
            profileItem.SetAccuracy(accuracyF);
            var outlines = profileItem.Fill(document, workSurface.Page, accuracyF).ToList();
            // The sketch profile takes the plane as its work surface and is regenerated after the
            // outlines exist on its page.
            var sProfile = new TFlex.Model.Model3D.SketchProfile(document);
            sProfile.WorkSurface = workSurface;
            sProfile.Regenerate(false);

            // Clears the helper lists only; the outlines remain in the document.
            profileItem.Clear();
            outlines.Clear();

            return sProfile;
        }

        /// <summary>
        /// Заполнить плоские детали и привязать к дереву детали
        /// </summary>
        /// <param name="document">Документ с деталью</param>
        /// <param name="profile">Плоская деталь</param>
        /// <param name="am">Габаритный лист</param>
        /// <param name="area">Деталь</param>
        private void FillAreaFolderMaterialInArea(TFlex.Model.Document document, TFlex.Model.Model3D.Profile profile, TmfFiles.AreaMaterial am, TmfFiles.Area3D area)
        {
            // Creates the sheet fragment from the resource-named file, marks it as a UDF, binds
            // the profile, writes sheet and hole parameters and fixes it to a copy of the model
            // LCS.
            string fragmentName = ImportResources.GetImportTitle() + ResourceKeys.FragmentFileExtension();
            TFlex.Model.Model3D.Fragment3D fragment3D = null;
            // A change block is opened only when none is active. If the fragment cannot be
            // created, only a block opened here is cancelled, and an enclosing import block that
            // was already open is kept.
            bool ownChanges = !document.IsChanging();
            if (ownChanges) { document.BeginChanges(ResourceKeys.ConvertChangeName()); }
            try
            {
                // A load failure is reported with the fragment name and the exception text, and
                // the area then gets no fragment.
                fragment3D = new TFlex.Model.Model3D.Fragment3D(fragmentName, document);
                FragmentHelper.SetUdf(fragment3D);
            }
            catch (Exception ex)
            {
                Diagnostics2.Report(document, TextFormat.Format(ImportMessages.FragmentLoadFailed(), new string[] { fragmentName, ex.Message }));
            }
            if (fragment3D == null)
            {
                if (ownChanges) { document.CancelChanges(); }
                return;
            }
            // Copies the origin and axes of the model coordinate system, so the fragment is fixed
            // in model coordinates.
            TFlex.Model.Model3D.PointsLCS lcs = new TFlex.Model.Model3D.PointsLCS(document);
            TFlex.Model.Model3D.LCS modelLCS = DocumentHelper.GetModelLcs(document);
            lcs.PointToOrigin = modelLCS.Geometry.Origin;
            lcs.DirectionToAxisX = modelLCS.Geometry.DirectionX;
            lcs.DirectionToAxisY = modelLCS.Geometry.DirectionY;

            var modelP = 0.0;
            var modelH = 0.0;
            if (profile != null)
            {
                var w = 0.0;
                var h = 0.0;
                // The sheet box corners are projected onto the profile plane, and their X and Y
                // differences give width and height. A non-planar surface leaves both at 0.
                if (profile.Geometry.Surface is TFlexGeom.ModelPlaneSurface)
                {
                    var plane = (profile.Geometry.Surface as TFlexGeom.ModelPlaneSurface).Plane;
                    var minBox = profile.Geometry.SheetBox.Minimum;
                    var maxBox = profile.Geometry.SheetBox.Maximum;
                    // Перевести габарит в координаты плоскости
                    PlaneProjection onPointsWorkplane = new PlaneProjection(plane);
                    TFlexGeom.Point3D point3DForMin = new TFlexGeom.Point3D(minBox.X, minBox.Y, minBox.Z);
                    TFlexGeom.Point3D point3DForMax = new TFlexGeom.Point3D(maxBox.X, maxBox.Y, maxBox.Z);
                    TFlex.Drawing.Point pMin = onPointsWorkplane.Project(point3DForMin);
                    TFlex.Drawing.Point pMax = onPointsWorkplane.Project(point3DForMax);
                    w = Math.Abs(pMax.X - pMin.X);
                    h = Math.Abs(pMax.Y - pMin.Y);
                }
                // Subtracts the correction from both sizes, e.g. a measured 0 gives -0.5.
                modelP = w - correctValue;
                modelH = h - correctValue;

                // Binds the profile to every associative parameter whose name contains the area
                // parameter key.
                foreach (var item in fragment3D.EditAssocParams(true).Root)
                {
                    if (item.Name.Contains(ResourceKeys.AreaModelObjectParameter()))
                    {
                        TFlex.Model.Model3D.UDF.ModelParameter c = item as TFlex.Model.Model3D.UDF.ModelParameter;
                        if (c != null)
                        {
                            c.Value = profile;
                        }
                    }
                }
            }

            // Defaults for sheets without a hole sheet: sizes 1, angles 0, types 0 and clip 1.
            var radiusAngle = 0.0;
            var radiusAngleHole = 0.0;
            var cutX = 1.0;
            var cutY = 1.0;
            var holeR = 1.0;
            var holeU = 1.0;
            var sheetType = 0;
            var holeType = 0;
            var clip = 1;

            // Only a hole sheet flag of exactly 1 reads the hole sheet sizes, types and rotations.
            if (am.HoleSheetFlag == 1)
            {
                cutX = am.HoleSheet.Width_W;
                cutY = am.HoleSheet.Height_H;
                holeR = am.HoleSheet.Horizontal_P1;
                holeU = am.HoleSheet.Vertical_P2;

                sheetType = am.HoleSheet.SheetType;
                radiusAngle = AngleConverter.ToDegrees(area.HoleSheetRotation);

                radiusAngleHole = AngleConverter.ToDegrees(am.HoleSheet.HoleRotation);
                // After the mapping, hole types 4 (from file type 2) and 12 turn 90 degrees
                // further; file type 2 with rotation π/2 gives 180.
                holeType = GetDfHoleTypeToEntityTypeFromFile(am.HoleSheet.HoleType);
                switch (holeType)
                {
                    case 4:
                        radiusAngleHole += 90;
                        break;
                    case 12:
                        radiusAngleHole += 90;
                        break;
                }

                // A ClipHole of 0 writes clip 0; any other value keeps 1.
                if (area.ClipHole == 0)
                {
                    clip = 0;
                }
            }

            // Material goes through the alias table; other values are written with the length
            // unit, including angles and type codes.
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.MaterialTypeParameter(), GetMaterialName(area.Material.Description));
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SizeTextParameter(), am.Description);
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetXParameter(), cutX, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetYParameter(), cutY, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetZParameter(), cutY, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetRParameter(), holeR, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetUParameter(), holeU, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetTypeParameter(), holeType, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetMetalTypeParameter(), sheetType, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.ThicknessParameter(), area.Thickness, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetWParameter(), modelP, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetHParameter(), modelH, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetExtraParameter(), 1, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.AngleParameter(), radiusAngle, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.HoleAngleParameter(), radiusAngleHole, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetDistanceParameter(), area.FrameDistance, ResourceKeys.LengthUnit());
            FragmentHelper.WriteProperty(fragment3D, ResourceKeys.SheetClipParameter(), clip, ResourceKeys.LengthUnit());
            lcs.Regenerate(false);
            // The LCS is regenerated before it is used to fix the fragment; the fragment is then
            // marked as a BOM item.
            fragment3D.FixByFragmentLCS(ResourceKeys.LcsName(), lcs);
            fragment3D.IncludeInNewBom = TFlex.Model.Model3D.IncludeInBom.Item;
            fragment3D.Regenerate(false);
        }

        /// <summary>
        /// Получить наименование материала по описанию из файла
        /// </summary>
        private string GetMaterialName(string description)
        {
            // Maps a file material description to a material name through the resource aliases;
            // checks run in order, the first match wins, and anything unmatched, including null,
            // gets the default.
            string result = ResourceKeys.DefaultMaterial();

            if (description == ResourceKeys.DefaultMaterialAlias())
            {
                result = ResourceKeys.DefaultMaterial();
            }
            else if (description == ResourceKeys.MaterialAlias1() || description == ResourceKeys.MaterialAlias1b())
            {
                result = ResourceKeys.MaterialName1();
            }
            else if (description == ResourceKeys.MaterialAlias2())
            {
                result = ResourceKeys.MaterialName2();
            }
            else if (description == ResourceKeys.MaterialAlias3())
            {
                result = ResourceKeys.MaterialName3();
            }
            else if (description == ResourceKeys.MaterialAlias4())
            {
                result = ResourceKeys.MaterialName4();
            }
            else if (description == ResourceKeys.MaterialAlias5()
                || (description != null && description.Contains(ResourceKeys.MaterialFragment5())))
            {
                // Besides an exact alias, any description containing the resource fragment maps
                // here; this test is reached only after all earlier exact aliases failed.
                result = ResourceKeys.MaterialName5();
            }
            else if (description == ResourceKeys.MaterialAlias6a() || description == ResourceKeys.MaterialAlias6b())
            {
                result = ResourceKeys.MaterialName6();
            }
            else if (description == ResourceKeys.MaterialAlias7())
            {
                // This alias maps to the default material just like an unmatched description.
                result = ResourceKeys.DefaultMaterial();
            }
            else if (description == ResourceKeys.MaterialAlias8a() || description == ResourceKeys.MaterialAlias8b())
            {
                result = ResourceKeys.MaterialName8();
            }
            else if (description == ResourceKeys.MaterialAlias9a() || description == ResourceKeys.MaterialAlias9b())
            {
                result = ResourceKeys.MaterialName9();
            }
            else if (description == ResourceKeys.MaterialAlias10a() || description == ResourceKeys.MaterialAlias10b())
            {
                result = ResourceKeys.MaterialName10();
            }
            else if (description == ResourceKeys.MaterialName11())
            {
                // The last three cases accept the material names themselves, so a description that
                // is already a final name passes through unchanged.
                result = ResourceKeys.MaterialName11();
            }
            else if (description == ResourceKeys.MaterialName12())
            {
                result = ResourceKeys.MaterialName12();
            }
            else if (description == ResourceKeys.MaterialName13())
            {
                result = ResourceKeys.MaterialName13();
            }

            return result;
        }

        /// <summary>
        /// Получить тип отверстия для фрагмента по типу из файла
        /// </summary>
        /// <param name="type">Тип отверстия из файла</param>
        /// <returns>Тип отверстия фрагмента</returns>
        private int GetDfHoleTypeToEntityTypeFromFile(int type)
        {
            int retVal;
            // Maps file hole type codes to fragment codes: 0→1, 1→2, 2→4, 3→11, 4→3; 12 and every
            // other value pass through unchanged, e.g. 5 stays 5.
            switch (type)
            {
                case 0:
                    retVal = 1;
                    break;
                case 1:
                    retVal = 2;
                    break;
                case 2:
                    retVal = 4;
                    break;
                case 3:
                    retVal = 11;
                    break;
                case 4:
                    retVal = 3;
                    break;
                case 12:
                    retVal = 12;
                    break;
                default:
                    retVal = type;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Получить строку выравнивания
        /// </summary>
        /// <param name="align">выравнивание</param>
        /// <returns></returns>
        private string GetLinearFromAlign(TmfFiles.Align align)
        {
            // CENTER and any value other than LEFT or RIGHT give the centre text.
            var linear = ResourceKeys.AlignCenter();
            switch (align)
            {
                case TmfFiles.Align.RIGHT:
                    linear = ResourceKeys.AlignRight();
                    break;
                case TmfFiles.Align.LEFT:
                    linear = ResourceKeys.AlignLeft();
                    break;
            }
            return linear;
        }

        /// <summary>
        /// Создать систему координат в заданной точке
        /// </summary>
        /// <param name="document"></param>
        /// <param name="pointSidePoint">Начало системы координат</param>
        /// <param name="pointTopPoints">Точка, задающая направление оси Y</param>
        /// <param name="page">Номер страницы</param>
        /// <returns></returns>
        private TFlex.Model.Model3D.PointsLCS GetPointOtherCoordinateSystems(TFlex.Model.Document document, TFlexGeom.Point3D pointSidePoint, TFlexGeom.Point3D pointTopPoints, int page)
        {
            // X axis is +Z × (origin - top), normalized; Y axis is the direction from origin to
            // top. Origin (0,0,0) with top (0,10,0) gives X (1,0,0) and Y (0,1,0).
            var dd = GetDirectionByName(new TFlexGeom.Direction(0.0, 0.0, 1.0), pointSidePoint - pointTopPoints).NormalizedVector();
            var dd2 = (pointTopPoints - pointSidePoint).NormalizedVector();

            // These nodes are not marked auxiliary. Only the resulting coordinate system is
            // hidden, and ImportRods shows it when it raises a warning.
            var fPoint = new TFlex.Model.Model3D.CoordinateNode3D(document);
            fPoint.X = pointSidePoint.X;
            fPoint.Y = pointSidePoint.Y;
            fPoint.Z = pointSidePoint.Z;
            fPoint.Regenerate(false);

            var sPoint = new TFlex.Model.Model3D.CoordinateNode3D(document);
            sPoint.X = pointSidePoint.X + dd.X;
            sPoint.Y = pointSidePoint.Y + dd.Y;
            sPoint.Z = pointSidePoint.Z + dd.Z;
            sPoint.Regenerate(false);

            var tPoint = new TFlex.Model.Model3D.CoordinateNode3D(document);
            tPoint.X = pointSidePoint.X + dd2.X;
            tPoint.Y = pointSidePoint.Y + dd2.Y;
            tPoint.Z = pointSidePoint.Z + dd2.Z;
            tPoint.Regenerate(false);

            var newPointsLCS = new TFlex.Model.Model3D.PointsLCS(document);
            newPointsLCS.PointToOrigin = fPoint.Geometry.Point;
            newPointsLCS.PointToAxisX = sPoint.Geometry.Point;
            newPointsLCS.PointToAxisY = tPoint.Geometry.Point;

            newPointsLCS.VisibleInScene = false;
            newPointsLCS.Regenerate(false);
            return newPointsLCS;
        }

        /// <summary>
        /// Получить векторное произведение направлений
        /// </summary>
        /// <param name="firstDirection">Первое направление</param>
        /// <param name="secondDirection">Второе направление</param>
        /// <returns></returns>
        private TFlexGeom.Direction GetDirectionByName(TFlexGeom.Direction firstDirection, TFlexGeom.Direction secondDirection)
        {
            // Unnormalized cross product first × second; (0,0,1) × (1,0,0) gives (0,1,0), and
            // parallel inputs give a zero vector.
            var direction = new TFlexGeom.Direction(0, 0, 0);
            direction.X = firstDirection.Y * secondDirection.Z - firstDirection.Z * secondDirection.Y;
            direction.Y = firstDirection.Z * secondDirection.X - firstDirection.X * secondDirection.Z;
            direction.Z = firstDirection.X * secondDirection.Y - firstDirection.Y * secondDirection.X;
            return direction;
        }

        /// <summary>
        /// Получить обрезанное значение угла
        /// </summary>
        /// <param name="angle">Значение в градусах</param>
        /// <returns></returns>
        private double CropNegativeAngleCurrentPlane(double angle)
        {
            // Values strictly between -360 and 360 are returned unchanged. From 360 to just under
            // 720, one turn is removed, e.g. 450 gives 90. Results can still be negative, so
            // callers add 360 where they need 0..360.
            if (angle > 0 && angle >= 360)
            {
                while ((angle = angle - 360) >= 360)
                {
                    angle -= 360;
                }
            }
            else if (angle < 0 && angle <= -360)
            {
                while ((angle = angle + 360) <= 360)
                {
                    angle += 360;
                }
            }

            return angle;
        }

        /// <summary>
        /// Создать узел для построения графики
        /// </summary>
        /// <param name="document">Документ, в котором создается узел</param>
        /// <param name="point">Точка в 2Д плоскости</param>
        /// <returns>Узел в 2D</returns>
        private TFlex.Model.Model2D.Node ConvertPointFromThreeToTwo(TFlex.Model.Document document, TFlex.Drawing.Point point)
        {
            // Wraps the 2D coordinates in a free node for building outlines; no Z is involved.
            return new TFlex.Model.Model2D.FreeNode(document, point.X, point.Y);
        }

        /// <summary>
        /// Получить наибольшее отклонение по X
        /// </summary>
        /// <param name="results"></param>
        /// <returns></returns>
        private double GetNMAXFromResult(List<TFlex.Drawing.Point> results)
        {
            // Largest absolute X among the points; an empty list gives 0.
            double max = 0;
            foreach (var res in results)
            {
                var val = Math.Abs(res.X);
                if (val > max)
                {
                    max = val;
                }
            }

            return max;
        }
    }
}
