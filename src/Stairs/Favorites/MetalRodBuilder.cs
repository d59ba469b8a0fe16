/*
 * Builds a stair structure in a 3D model document out of flights, optional landings and the joints
 * between them. CreateFeature checks its inputs, reuses a given points-based coordinate system or
 * builds one from two nodes, an optional edge and a quarter-turn count, and creates a group
 * hierarchy. BuildConstruction then places an optional start landing, each flight with optional
 * landings between flights, and an optional end landing. Each piece is placed from a named
 * coordinate system on the fragment built just before it, so the calls must run in that order.
 * Flight and landing fragments are queued in two chains, and CreateJoints connects each
 * neighbouring pair in those chains. The builder keeps the landing path fragments it made so the
 * next build or Dispose can release them, plus a lazily created point highlighter and a rotation
 * flag.
 */
namespace Stairs.Favorites {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TFlex.Model;
    using TFlex.Model.Model3D;
    using TFlex.Model.Model3D.Geometry;
    using a;
    using c;
    using j;
    using G;
    using K;
    using D;
    using E;
    using h;
    using App.Utilities;
    using Stairs.Resources;
    using NLog;

    /// <summary>
    /// Инструмент создания лестницы
    /// </summary>
    internal class MetalRodBuilder : IFeatureBuilder, IDisposable {
        //----- Private fields

        /// <summary>
        /// Контекст модели
        /// </summary>
        private readonly ModelContext context;

        /// <summary>
        /// Фабрика геометрии
        /// </summary>
        private readonly GeometryFactory geometryFactory;

        /// <summary>
        /// Сервис логгирования
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        /// Поворот системы координат уже выполнен
        /// </summary>
        private bool isRotated;

        /// <summary>
        /// Изделия добавления профилей
        /// </summary>
        private readonly List<PathFragment> items = new List<PathFragment>();

        /// <summary>
        /// Подсветка точек соединений
        /// </summary>
        private PointHighlighter highlighter;

        //----- Construction of the object

        /// <summary>
        /// Базовый конструктор
        /// </summary>
        /// <param name="context">Контекст модели</param>
        /// <param name="geometryFactory">Фабрика геометрии</param>
        /// <param name="logger">Сервис логгирования</param>
        public MetalRodBuilder( ModelContext    context, 
                                GeometryFactory geometryFactory, 
                                ILogger         logger ) {
            // Nothing here is checked for null. The context later goes to FragmentBuilder and
            // FragmentConnector, the geometry factory to GridFragmentBuilder, and the logger is
            // used both here and by GridFragmentBuilder.
            this.context         = context;
            this.geometryFactory = geometryFactory;
            this.logger          = logger;
        }

        //----- Public methods

        /// <summary>
        /// Создание лестницы
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="startNodeId">Стартовая точка</param>
        /// <param name="endNodeId">Конечная точка</param>
        /// <param name="topol">Привязанный топологический объект</param>
        /// <param name="rotationAngle">Число поворотов на 90 градусов</param>
        /// <param name="customerAngleMeasuringDirection">
        /// true - поворот по часовой стрелке (взгляд со стороны конечной точки на стартовую)
        /// false - поворот против часовой стрелке (взгляд со стороны конечной точки на стартовую)
        /// </param>
        /// <param name="conf">Параметры создания лестницы</param>
        /// <param name="isMirror">Лестница зеркальна</param>
        /// <param name="lcs">Локальная система координат</param>
        public LcsPointsSource CreateFeature( Document doc,
                                              ObjectId startNodeId,
                                              ObjectId endNodeId,
                                              ModelObject topol,
                                              int rotationAngle,
                                              bool customerAngleMeasuringDirection, 
                                              StraightStairs conf,
                                              bool isMirror = false,
                                              PointsLCS lcs = null ) {

            // These checks run before anything is logged or created, so a bad call leaves the
            // document untouched. The document must already be in change mode, otherwise
            // InvalidOperationException is thrown.
            if ( doc == null )
                throw new ArgumentNullException( StringTable.LazyString528() );
            if ( !doc.IsChanging() )
                throw new InvalidOperationException( StringTable.LazyString683() );
            if ( conf == null )
                throw new ArgumentNullException( StringTable.LazyString176() );

            // This start message always has a matching end message, because the finally block logs
            // it even when the build throws.
            logger.Info( StringTable.LazyString684() );

            try {

                // The highlighter is made only on the first call and stays bound to the document
                // passed then; later calls reuse it whatever document they pass.
                this.EnsureHighlighter( doc );

                PointsLCS resultLcs;

                // A caller-supplied coordinate system is used as it is, with no orientation or
                // rotation added, and the direction flag passed in is returned unchanged.
                if ( lcs != null ) {
                    resultLcs = lcs;
                } else {
                    // Clearing the flag lets CreateLcs apply the quarter-turn rotation to the
                    // coordinate system it is about to create.
                    this.isRotated = false;

                    // First() throws InvalidOperationException if the configuration has no
                    // flights. The first flight's height is passed as the distance the helper
                    // point is raised along Z in OrientByPoints.
                    var tuple                         = this.CreateLcs( doc, startNodeId, endNodeId, topol, rotationAngle, customerAngleMeasuringDirection, conf.StairCases.First().StairsHeight(), conf.StairsKind );
                    resultLcs                         = tuple.Item1;
                    // OrientByEdge may flip the flag from false to true, so the returned value,
                    // not the argument, describes the final orientation.
                    customerAngleMeasuringDirection   = tuple.Item2;
                }

                // Group order matters: the main group is found or created, a fresh work group is
                // added under it, and then a component group is added under that work group to
                // receive landing fragments.
                var  groups           = this.CreateGroups( doc );
                var  workGroup        = this.CreateComponentGroup( doc, groups );

                // The created objects, the coordinate system used and the final direction flag are
                // returned together so the caller can rebuild from the same placement later.
                return new LcsPointsSource( this.BuildConstruction( doc, conf, resultLcs, groups, workGroup, isMirror ), resultLcs, customerAngleMeasuringDirection );
            }
            finally {
                logger.Info( StringTable.LazyString685() );
            }

        }

        /// <inheritdoc />
        /// <summary>
        /// Получение объектов лестницы (не поддерживается)
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="configuration">Параметры создания лестницы</param>
        public IReadOnlyList<ModelObject> GetModelObjects( Document doc, StraightStairs configuration ) {

            // The same preconditions as CreateFeature are checked first, so a bad document gives
            // the same exceptions; any valid call then ends in NotSupportedException.
            if ( doc == null )
                throw new ArgumentNullException( StringTable.LazyString528() );
            if ( !doc.IsChanging() )
                throw new InvalidOperationException( StringTable.LazyString683() );

            throw new NotSupportedException();

        }

        /// <summary>
        /// Create lcs
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="startNodeId"></param>
        /// <param name="endNodeId"></param>
        /// <param name="topol"></param>
        /// <param name="rotationAngle"></param>
        /// <param name="customerAngleMeasuringDirection"></param>
        /// <param name="firstStepVector"></param>
        /// <param name="mode"></param>
        private ( PointsLCS, bool ) CreateLcs( Document      doc,
                                               ObjectId      startNodeId,
                                               ObjectId      endNodeId,
                                               ModelObject   topol,
                                               int           rotationAngle,
                                               bool          customerAngleMeasuringDirection,
                                               Parameter     firstStepVector,
                                               Step          mode ) {

            // Either point may come back null; the steps below skip what needs a missing point
            // instead of failing.
            var start = DocumentUnits.GetPoint( doc, startNodeId );
            var end   = DocumentUnits.GetPoint( doc, endNodeId );

            // After sorting, the start point is the lower one, except for the modes that swap the
            // pair back; see SortPoints.
            this.SortPoints( ref start, ref end, mode );

            // An edge is only found when the bound object is one; if it is not, orientation comes
            // from the points alone.
            var edge  = EdgeHelper.GetEdge( topol );
            var lcs   = new PointsLCS( doc );

            // The origin is set only when a start point exists; without one the new coordinate
            // system keeps its default origin.
            if ( start != null )
                lcs.PointToOrigin = start;

            if ( start != null && end != null ) {
                this.OrientByPoints( start, end, lcs, doc, firstStepVector );
            }

            // The edge is applied after the points, so when both exist the edge decides the X and
            // Y directions.
            if ( edge != null ) {
                this.OrientByEdge( edge, lcs, doc, ref customerAngleMeasuringDirection );
            }

            // Regeneration comes before the optional ApplyChanges and the file-link refresh, so
            // both work on the oriented geometry.
            lcs.Regenerate( true );

            if ( ResourceKeys.IsPrimaryEnabled )
                doc.ApplyChanges( ResourceKeys.IsSecondaryEnabled );

            doc.FileLinks.RefreshNonActual();

            // Учет угла вращения
            if ( lcs.Transformations.GetBaseTransfCount() == 0 ) {
                // A base transformation group is added only when none exists. OrientByEdge may
                // already have added one with its own X and Z rotations, and then the quarter-turn
                // below is appended to that group after them.
                lcs.Transformations.SourceCSType = TransformationLCSType.Incoming;

                lcs.Transformations.AddBaseTransfGroup();
            }

            // rotationAngle counts quarter turns about Z, so 1 gives 90 degrees and 3 gives 270.
            // Zero or a negative value adds nothing, and the flag stops a second rotation within
            // the same build.
            if ( rotationAngle > 0 && !this.isRotated ) {
                lcs.Transformations.GetBaseTransfGroupAt( 0 ).AddRotateTransf( TransformationCoordinate.Z, 90 * rotationAngle );

                this.isRotated = true;
            }

            // A second regeneration is needed so the rotation takes effect before the coordinate
            // system is returned.
            lcs.Regenerate( true );

            return ( lcs, customerAngleMeasuringDirection );

        }

        /// <summary>
        /// Перестроить лестницу по новым параметрам
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="configuration">Парамеры создания лестницы</param>
        /// <param name="lcS">Локальная система координат размещения изделий отображения лестницы</param>
        public FragmentBuilder CreateFromLcs( Document doc, StraightStairs configuration, LCS lcS ) {

            // The configuration itself is not checked here, and its first flight and both end
            // platforms must be present for the calls below.
            if ( doc == null )
                throw new ArgumentNullException( StringTable.LazyString528() );
            if ( lcS == null )
                throw new ArgumentNullException( StringTable.LazyString686() );

            if ( !this.IsPointOrLcs( lcS ) )
                throw new ArgumentException( StringTable.LazyString687(), StringTable.LazyString686() );

            // Создаем КСК для внутренних вычислений, чтобы не портить ЛСК пользователя
            var newLcs = new PointsLCS( lcS.Document ) {
                                                           PointToOrigin    = lcS.Geometry.Origin, 
                                                           DirectionToAxisX = lcS.Geometry.DirectionX,
                                                           DirectionToAxisY = lcS.Geometry.DirectionY
                                                        };

            // Regenerating the internal copy computes its geometry from the copied origin and axes
            // before fragments are placed on it.
            newLcs.Regenerate( false );

            // This is called for its effect: it finds or creates the main group and adds a new
            // work group under it.
            this.CreateGroups( doc );

            // Only the first flight is rebuilt, with no model context and index zero. Each offset
            // is zero unless that end platform is mirrored; the end platform gives the start
            // offset and the start platform gives the end offset.
            var item           = new FragmentBuilder( configuration.StairCases.First(), null, 0 );
            var firstWidth     = GetStartOffset( configuration.FirstLeftPlatform, configuration.FirstLeftPlatform.IsMirrored );
            var lastWidth      = GetEndOffset( configuration.FirstRightPlatform, configuration.FirstRightPlatform.IsMirrored );

            // Построение конструкций лестницы
            item.RebuildFragments( newLcs, doc, configuration.FirstLeftPlatform.IsMirrored, configuration.FirstRightPlatform.IsMirrored, firstWidth, lastWidth, configuration.StairsKind );

            // The rebuilt builder is returned without being added to groups or joint chains.
            return item;
        }

        //----- Protected methods

        /// <summary>
        /// Создание необходимых групп
        /// </summary>
        private ModelGroupPair CreateGroups( Document doc ) {
            // The pair returned here is passed around as the primary main group and the secondary
            // work group.
            var mainGroup       = this.GetMainGroup( doc );
            var componentGroup  = this.CreateWorkGroup( doc, mainGroup );

            return new ModelGroupPair( mainGroup, componentGroup );
        }

        /// <summary>
        /// Создание необходимых групп
        /// </summary>
        private Model3DObjectGroup CreateComponentGroup( Document doc, ModelGroupPair groups ) {
            // The composed name only serves as the search pattern for existing groups. GetFreeName
            // then picks a name from those matches, and if it yields nothing, the composed name is
            // passed to it as the base.
            var mainGroupName = ErrorMessages.ComponentSuffix() + StringTable.LazyString688() + groups.SecondaryGroup.DisplayName + StringTable.LazyString172();
            var subGroups     = DocumentUnits.FindGroups( doc, StringTable.LazyString318() + mainGroupName ).ToArray();

            mainGroupName = GroupNameHelper.GetFreeName( subGroups );
            if ( string.IsNullOrWhiteSpace( mainGroupName ) ) {
                mainGroupName = GroupNameHelper.GetFreeName( subGroups, ErrorMessages.ComponentSuffix() + StringTable.LazyString688() + groups.SecondaryGroup.DisplayName + StringTable.LazyString172() );
            }

            var newGroup = new Model3DObjectGroup( doc, mainGroupName, ObjectType.Model3DObjectGroup );

            // The new component group sits under the work group, which ties it to the current
            // build.
            groups.SecondaryGroup.Add( newGroup );

            return newGroup;
        }

        /// <summary>
        /// Создание необходимых групп для добавления профилей
        /// </summary>
        private GridObjectGroups CreateGridGroups( Document doc, ModelGroupPair currentInfo ) {

            // The work group becomes the main rods group, and CompleteGridGroups finds or creates
            // the fill, edge, mesh and symbol groups beneath it.
            var info = new GridObjectGroups();
            
            info.SetMainRodsGroup( currentInfo.SecondaryGroup );

            info = CompleteGridGroups( doc, info );

            return info;
        }

        /// <summary>
        /// Создание необходимых групп
        /// </summary>
        private static GridObjectGroups CompleteGridGroups( Document doc, GridObjectGroups info ) {

            // Existing subgroups are reused only when a fill group is already set. For each
            // missing role, the first subgroup whose name contains that role's suffix wins.
            if ( info.GetFillRodsGroup() != null ) {

                // Поиск недостающих групп
                if ( info.GetEdgeRodsGroup() == null || info.GetMeshGroup() == null || info.GetSymbolGroup() == null ) {
                    var subGroups = GroupHierarchy.GetSubGroups( info.GetFillRodsGroup() );

                    if ( subGroups != null && subGroups.Length != 0 ) {

                        for ( var i = 0; i < subGroups.Length; i++ ) {
                            if ( info.GetEdgeRodsGroup() == null && subGroups[ i ].Name.Contains( ErrorMessages.BaseProfileSuffix() ) ) {
                                info.SetEdgeRodsGroup( subGroups[ i ] );
                            }

                            if ( info.GetMeshGroup() == null && subGroups[ i ].Name.Contains( ErrorMessages.UpholsteryProfileSuffix() ) ) {
                                info.SetMeshGroup( subGroups[ i ] );
                            }

                            if ( info.GetSymbolGroup() == null && subGroups[ i ].Name.Contains( ErrorMessages.FillingProfileSuffix() ) ) {
                                info.SetSymbolGroup( subGroups[ i ] );
                            }

                        }

                    }
                }

            }

            // This default base name is still used for the edge, mesh and symbol names when a fill
            // group already existed. In that case new subgroups are named after the default, not
            // after the existing fill group.
            var currentName = ErrorMessages.OutsideGroupSuffix() + StringTable.LazyString172();

            // Создаем недостающие группы
            if ( info.GetFillRodsGroup() == null ) {
                // When no fill group is set, the main rods group must be, because the new fill
                // group is added under it.
                var subGroups = DocumentUnits.FindGroups( doc, StringTable.LazyString318() + ErrorMessages.OutsideGroupSuffix() ).ToArray();

                currentName = GroupNameHelper.GetFreeName( subGroups );
                if ( string.IsNullOrWhiteSpace( currentName ) ) {
                    currentName = GroupNameHelper.GetFreeName( subGroups, ErrorMessages.OutsideGroupSuffix() );
                }

                info.SetFillRodsGroup( new Model3DObjectGroup( doc, currentName, ObjectType.Model3DObjectGroup ) );
                info.GetMainRodsGroup().Add( info.GetFillRodsGroup() );
            }

            if ( info.GetEdgeRodsGroup() == null ) {
                // Each child name is the role suffix, a separator and the fill group's base name,
                // and each child group is placed under the fill group.
                info.SetEdgeRodsGroup( new Model3DObjectGroup( doc, ErrorMessages.BaseProfileSuffix() + StringTable.LazyString688() + currentName, ObjectType.Model3DObjectGroup ) );
                info.GetFillRodsGroup().Add( info.GetEdgeRodsGroup() );
            }

            if ( info.GetMeshGroup() == null ) {
                info.SetMeshGroup( new Model3DObjectGroup( doc, ErrorMessages.UpholsteryProfileSuffix() + StringTable.LazyString688() + currentName, ObjectType.Model3DObjectGroup ) );
                info.GetFillRodsGroup().Add( info.GetMeshGroup() );
            }

            if ( info.GetSymbolGroup() == null ) {
                info.SetSymbolGroup( new Model3DObjectGroup( doc, ErrorMessages.FillingProfileSuffix() + StringTable.LazyString688() + currentName, ObjectType.Model3DObjectGroup ) );
                info.GetFillRodsGroup().Add( info.GetSymbolGroup() );
            }

            // On return all five roles are set, which BuildStep relies on when it adds them to the
            // operations list.
            return info;
        }

        /// <summary>
        /// Создание необходимого объекта
        /// </summary>
        private Model3DObjectGroup GetMainGroup( Document doc ) {
            // The first group whose name matches exactly is reused, so duplicate names resolve to
            // the earliest one found.
            Model3DObjectGroup mainGroup = null;

            foreach ( var item in Document3D.GetModel3DObjectGroups( doc ) ) {
                if ( item.Name == ErrorMessages.TargetGroupName() ) {
                    mainGroup = item;
                    break;
                }
            }

            if ( mainGroup != null )
                return mainGroup;

            // A newly created main group is not added to any parent group.
            mainGroup       = new Model3DObjectGroup( doc, ErrorMessages.TargetGroupName(), ObjectType.Model3DObjectGroup );

            return mainGroup;
        }

        /// <summary>
        /// Создание необходимого объекта
        /// </summary>
        private Model3DObjectGroup CreateWorkGroup( Document doc, Model3DObjectGroup mainGroup ) {
            // Each call creates a new work group, so every build adds another one under the main
            // group. Its name is chosen from existing matches the same way as the component
            // group's.
            var groupName  = ErrorMessages.ModelSuffix() + StringTable.LazyString172();
            var subGroups  = DocumentUnits.FindGroups( doc, StringTable.LazyString689() + ErrorMessages.ModelSuffix() + StringTable.LazyString690() ).ToArray();

            groupName = GroupNameHelper.GetFreeName( subGroups );
            if ( string.IsNullOrWhiteSpace( groupName ) ) {
                groupName = GroupNameHelper.GetFreeName( subGroups, ErrorMessages.ModelSuffix() );
            }

            var workGroup = new Model3DObjectGroup( doc, groupName, ObjectType.Model3DObjectGroup );

            mainGroup.Add( workGroup );

            return workGroup;
        }

        /// <summary>
        /// Является ли объект узлом (3D), системой координат (2D) или ссылкой на топологический объект 3D
        /// </summary>
        /// <param name="mo"></param>
        /// <returns></returns>
        private bool IsPointOrLcs( ModelObject mo ) {

            // A node, a coordinate system, or a reference whose topology is a vertex all count as
            // a placement source.
            if ( mo is Node3D || mo is LCS )
                return true;

            return ( mo is TopolReference topolRef && topolRef.Topol is ModelVertex );
        }

        /// <summary>
        /// Aligns X with the edge and Y with the global Z axis. When the direction flag is false,
        /// it adds a base rotation of 270 degrees about X and then 90 about Z, and sets the flag to
        /// true so the caller reports the new orientation.
        /// </summary>
        private void OrientByEdge( ModelEdge topol, PointsLCS lcs, Document doc, ref bool customerAngleMeasuringDirection ) {

            var axis = doc != null ? DocumentUnits.GetGlobalLcs( doc ) : null;

            // An edge with no direction or zero length falls back to the global X axis.
            if ( topol.Geometry.Direction != null && topol.Geometry.Direction.Magnitude > 0.0 ) {
                lcs.DirectionToAxisX = topol.Geometry.Direction;
            } else {
                lcs.DirectionToAxisX = axis.Geometry.DirectionX;
            }

            // Y always follows the global vertical axis, so the local XY plane stands upright
            // along the edge.
            lcs.DirectionToAxisY = axis.Geometry.DirectionZ;

            if ( !customerAngleMeasuringDirection ) {
                lcs.Transformations.SourceCSType = TransformationLCSType.Incoming;

                var transfGroup = lcs.Transformations.AddBaseTransfGroup();

                transfGroup.AddRotateTransf( TransformationCoordinate.X, 270 );
                transfGroup.AddRotateTransf( TransformationCoordinate.Z, 90 );

                // The base group created here makes the count check in CreateLcs non-zero, so
                // CreateLcs adds no second group and appends its quarter-turn to this one.
                customerAngleMeasuringDirection = true;
            }

            lcs.Regenerate( true );
        }

        /// <summary>
        /// Sets the X axis from the current origin toward a helper point raised above the end
        /// point, then sets the Y direction from a workplane through the start, the end and that
        /// helper point. Both helper objects stay in the document.
        /// </summary>
        private void OrientByPoints( ModelPoint3D firstPoint, ModelPoint3D secondPoint, PointsLCS lcs, Document doc, Parameter distanceToBegin ) {
            var axis = DocumentUnits.GetGlobalLcs( doc );

            // Техническая точка - нужна для того, чтобы при обновлении фантомов у точки был источник обновления. Просто объект - без привязки - выводил их в ноль при обновлении.
            var point = new GeometryNode3D( doc ) {
                                                      BasePoint = secondPoint
                                                  };

            // When the global coordinate system is found, the move below is measured along its Z
            // axis. For example, an end point at height 500 with a distance of 300 gives a helper
            // point at height 800 above it.
            var point3DTransfGroup = point.Transformations.AddBaseTransfGroup();

            if ( axis != null )
                point3DTransfGroup.SetLCS( axis, true );

            // The parameter is converted to model units before the move, so the offset matches the
            // document's length units.
            point3DTransfGroup.AddMoveTransf( TransformationCoordinate.Z, ParameterUtil.ToModelUnits( distanceToBegin ) );

            point.Regenerate( false );

            // The helper point's geometry exists only after its regeneration, which is why the
            // regeneration comes first.
            lcs.PointToAxisX = point.Geometry.Point;

            lcs.Regenerate( false );

            var workplane = new OnPointsWorkplane( doc ) {
                                                             FirstPointOnWorkplane  = firstPoint,
                                                             SecondPointOnWorkplane = secondPoint,
                                                             ThirdPointOnWorkplane  = point.Geometry.Point
                                                         };

            workplane.Regenerate( false );

            // The three points define the workplane, and its direction becomes the Y direction of
            // the coordinate system.
            lcs.DirectionToAxisY = workplane.Geometry.Direction;

            lcs.Regenerate( false );

            // Отключаем отображение вспомогательных объектов
            point.Auxiliary       = true;
            point.VisibleInScene  = false;

            workplane.Auxiliary       = true;
            workplane.VisibleInScene  = false;
        }

        /// <summary>
        /// Потенциальный переворот точек, если пользователь выбрал не той стороной
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="mode"></param>
        private void SortPoints( ref ModelPoint3D startPoint, ref ModelPoint3D endPoint, Step mode ) {

            // With either point missing, the points stay as given.
            if ( startPoint == null || endPoint == null )
                return;

            // The lower point becomes the start. For example, a start at Z 500 and an end at Z 0
            // are swapped, while equal heights are left as they are.
            if ( startPoint.Z > endPoint.Z ) {
                var temp        = startPoint;
                startPoint      = endPoint;
                endPoint        = temp;
            }

            // In modes Step1, Step2 and Step5 the pair is swapped again, so the start ends up as
            // the higher point.
            if ( mode == Step.Step2 || mode == Step.Step1 || mode == Step.Step5 ) {
                var temp        = startPoint;
                startPoint      = endPoint;
                endPoint        = temp;
            }
        }

        /// <summary>
        /// Создание и настройка конструкции лестницы
        /// </summary>
        private IReadOnlyList<ModelObject> BuildConstruction( Document doc, StraightStairs conf, LCS lcS, ModelGroupPair groups, Model3DObjectGroup g, bool mirror ) {
            // Landing fragments from the previous build are released, and old highlight
            // decorations are cleared, before validation. The highlighter must already exist,
            // which CreateFeature ensures.
            this.logger.Info( StringTable.LazyString691() );
            this.DisposeItems();

            this.highlighter.ClearDecorations();

            try {

                if ( doc == null )
                    throw new ArgumentNullException( StringTable.LazyString528() );
                if ( !doc.IsChanging() )
                    throw new InvalidOperationException( StringTable.LazyString683() );
                if ( conf == null )
                    throw new ArgumentNullException( StringTable.LazyString176() );
                if ( lcS == null )
                    throw new ArgumentNullException( StringTable.LazyString692() );
                if ( groups == null )
                    throw new ArgumentNullException( StringTable.LazyString693() );
                if ( g == null )
                    throw new ArgumentNullException( StringTable.LazyString694() );

                // The configuration is modified: platform values are assigned, and a mirrored
                // start platform forces the lower part kind to Beta.
                conf.AssignPlatformValues();

                if ( conf.FirstRightPlatform.IsMirrored ) {
                    conf.LowerPartKind = Scheme.Beta;
                }

                // Two separate joint chains are filled in build order and joined independently;
                // operations collects every created object for tagging and returning.
                var aWaitingJoints  = new List<FragmentGroup>();
                var bWaitingJoints  = new List<FragmentGroup>();
                var operations      = new List<ModelObject>();

                var steps           = conf.StairCases.ToList();

                if ( steps.Count == 0 )
                    throw new InvalidOperationException( StringTable.LazyString695() );

                // Platforms marked for insertion between flights are taken in list order, so the
                // n-th one sits after flight n.
                var prevsteps       = conf.Platforms.Where( platform => platform.Insert == Tier.Tertiary ).ToList();

                // With several flights there must be at least one inserted platform per gap. For
                // example, three flights need two; any surplus is ignored, and a single flight
                // needs none.
                if ( steps.Count > 1 && prevsteps.Count < steps.Count - 1 )
                    throw new InvalidOperationException( StringTable.LazyString696() );

                // Создание площадки начала лестницы
                LCS 	   lcs;
                Boolean    isFirstReversed;
                Boolean    isLastReversed;
                Double     startStepHeight;
                Double     endStepHeight;

                // A mirrored start platform is built using the first flight's width for both
                // offsets. The first flight is then placed from the platform fragment's named
                // coordinate system instead of the given one.
                if ( conf.FirstRightPlatform.IsMirrored ) {
                    // Логика добавления обвязки
                    CheckPlatformPoints( conf );

                    var startStepA1        = global::App.Controls.ParameterExtensions.GetDoubleValue( steps[0].StepWidth() );
                    var beginLanding       = this.CreatePlatform( doc, conf, conf.FirstRightPlatform, lcS, startStepA1, startStepA1, conf.StairsKind );

                    this.AddPlatform( beginLanding, conf.FirstRightPlatform, operations, g, aWaitingJoints, bWaitingJoints );

                    // Добавляем КСК на начало лестницы
                    lcs = GetLcs( beginLanding.GetFragment(), StringTable.LazyString697() );
                } else {
                    lcs = lcS;
                }

                // Расчет возможных углов скоса
                GetReversal( conf, 0, steps.Count, out isFirstReversed, out isLastReversed );

                // GetReversal decides which ends of this flight meet a landing. The start offset
                // comes from the following platform and the end offset from the preceding one. For
                // a single flight these are the end and start platforms, each giving zero unless
                // mirrored.
                startStepHeight = GetStartOffset( GetNextPlatform( conf, 0, steps.Count, prevsteps ), isLastReversed );
                endStepHeight   = GetEndOffset( GetPreviousPlatform( conf, 0, steps.Count, prevsteps ), isFirstReversed );

                // Добавляем ступени
                var firstStepItem   = this.BuildStep( doc, steps[0], 0, lcs, isFirstReversed, isLastReversed, startStepHeight, endStepHeight, groups, operations, aWaitingJoints, bWaitingJoints, conf.FirstRightPlatform.IsMirrored ? Step.Step4 : conf.StairsKind );


                // The first flight is built with kind Step4 when a start platform exists,
                // otherwise with the configured kind. Each later flight reads the named coordinate
                // system from the previous flight's main fragment.
                for ( int i = 1; i < steps.Count; i++ ) {
                    var platform               = prevsteps[i - 1];

                    // Площадка на перелете
                    if ( platform.IsMirrored ) {
                        CheckPlatformPoints( conf );

                        var lastStepItem       = firstStepItem.Item1?.MainFragment;

                        if ( lastStepItem == null )
                            throw new InvalidOperationException( StringTable.LazyString698() );

                        // An intermediate landing is placed from the previous flight's named
                        // coordinate system, so a flight without that coordinate system stops the
                        // build with an exception.
                        var lastStepLcs        = GetLcs( lastStepItem, StringTable.LazyString699() );

                        var lastStep           = global::App.Controls.ParameterExtensions.GetDoubleValue( steps[i - 1].StepWidth() );
                        var nextStep           = global::App.Controls.ParameterExtensions.GetDoubleValue( steps[i].StepWidth() );

                        // Unless the landing runs in the inverse direction, the widths are
                        // swapped. For example, a previous width of 1000 and a next width of 1200
                        // give a start offset of 1200 and an end offset of 1000.
                        if ( !IsInverseDirection( platform ) ) {
                            var temp           = lastStep;
                            lastStep           = nextStep;
                            nextStep           = temp;
                        }

                        var landing            = this.CreatePlatform( doc, conf, platform, lastStepLcs, lastStep, nextStep, Step.Step4 );

                        this.AddPlatform( landing, platform, operations, g, aWaitingJoints, bWaitingJoints );

                        // The next flight then starts from the landing's own named coordinate
                        // system rather than from the previous flight.
                        lcs = GetLcs( landing.GetFragment(), StringTable.LazyString697() );
                    } else {
                        var lastStepItem       = firstStepItem.Item1?.MainFragment;

                        if ( lastStepItem == null )
                            throw new InvalidOperationException( StringTable.LazyString698() );

                        // Without a landing, the next flight starts directly at the previous
                        // flight's named coordinate system.
                        lcs = GetLcs( lastStepItem, StringTable.LazyString699() );
                    }

                    // Добавление новой ступени
                    GetReversal( conf, i, steps.Count, out isFirstReversed, out isLastReversed );

                    startStepHeight = GetStartOffset( GetNextPlatform( conf, i, steps.Count, prevsteps ), isLastReversed );
                    endStepHeight   = GetEndOffset( GetPreviousPlatform( conf, i, steps.Count, prevsteps ), isFirstReversed );

                    // Every flight after the first is switched to the Beta kind in the
                    // configuration itself and built with kind Step4.
                    steps[i].SetFavoriteKind( Scheme.Beta );

                    firstStepItem   = this.BuildStep( doc, steps[i], i, lcs, isFirstReversed, isLastReversed, startStepHeight, endStepHeight, groups, operations, aWaitingJoints,
                                                      bWaitingJoints, Step.Step4 );
                }

                // Площадка конца лестницы
                if ( conf.FirstLeftPlatform.IsMirrored ) {
                    // A mirrored end platform is placed after the last flight, with that flight's
                    // width used for both offsets.
                    CheckPlatformPoints( conf );

                    var lastStepItem       = firstStepItem.Item1?.MainFragment;

                    if ( lastStepItem == null )
                        throw new InvalidOperationException( StringTable.LazyString700() );

                    var lastStepLcs        = GetLcs( lastStepItem, StringTable.LazyString699() );
                    var stepA              = steps[steps.Count - 1];
                    var stepHeight         = global::App.Controls.ParameterExtensions.GetDoubleValue( stepA.StepWidth() );

                    var landingB1          = this.CreatePlatform( doc, conf, conf.FirstLeftPlatform, lastStepLcs, stepHeight, stepHeight, Step.Step4 );

                    this.AddPlatform( landingB1, conf.FirstLeftPlatform, operations, g, aWaitingJoints, bWaitingJoints );
                }

                // One new identifier is shared by every object of this build, so they can later be
                // found together through the text attribute.
                var jointCookie = Guid.NewGuid().ToString( StringTable.LazyString333() );

                foreach ( var mo in operations ) {
                    // Null entries in the list are skipped by the null-conditional call.
                    mo?.GetAttributes().SetTextAttribute( StringTable.LazyString701(), jointCookie );
                }

                // Joints are made for the first chain and then the second; the mirror flag only
                // decides whether joint points are highlighted.
                this.CreateJoints( doc, aWaitingJoints, mirror );
                this.CreateJoints( doc, bWaitingJoints, mirror );

                return operations;
            }
            catch ( Exception ex ) {
                // Failures are logged and rethrown unchanged; objects already created stay in the
                // document.
                Logging.LoggerExtensions.LogError( this.logger, StringTable.LazyString702(), ex );

                throw;
            }
            finally {
                this.logger.Info( StringTable.LazyString703() );
            }
        }

        /// <summary>
        /// Построить ступень
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="step">Ступень</param>
        /// <param name="index">Номер ступени</param>
        /// <param name="workplane">Рабочая плоскость для разметки</param>
        /// <param name="inverseDirection">Ориентировать ступень в обратном направлении</param>
        /// <param name="inverseAngleMeasuringDirection">Ориентировать ступень в обратном направлении</param>
        /// <param name="startOffset">Отступ в начале фрагмента</param>
        /// <param name="lastOffGet">Отступ в конце фрагмента</param>
        /// <param name="groups">Модельные единицы</param>
        /// <param name="operations">Операции построения полок ступени</param>
        /// <param name="aWaitingJoints">Стапель соединений элементов лестницы</param>
        /// <param name="bWaitingJoints">Стапель обратных соединений элементов лестницы</param>
        /// <param name="stepKind">Тип ступени</param>
        private ( FragmentBuilder, GridObjectGroups ) BuildStep( Document
                           doc,       StaircaseFavoriteState step,
                              int            index,       LCS              workplane,
                              bool           inverseDirection,        bool             inverseAngleMeasuringDirection,
                              double         startOffset,        double           lastOffGet,      ModelGroupPair   groups,      List<ModelObject> operations,
                              List<FragmentGroup> aWaitingJoints,   List<FragmentGroup> bWaitingJoints,      Step             stepKind )     {

            // Определяем модельные объекты 
            var info           = this.CreateGridGroups( doc, groups );

            // Добавляем сформированные группы в ответ
            operations.Add( info.GetFillRodsGroup() );
            // Each flight gets its own grid groups. The shared work group is added once per
            // flight, so it can appear in the list several times.
            operations.Add( info.GetEdgeRodsGroup() );
            operations.Add( info.GetMainRodsGroup() );
            operations.Add( info.GetMeshGroup() );
            operations.Add( info.GetSymbolGroup() );

            // Обработка ступени
            var item           = new FragmentBuilder( step, this.context, index );

            // Две полки
            var shelves        = item.RebuildFragments( workplane, doc, inverseAngleMeasuringDirection, inverseDirection, startOffset, lastOffGet, stepKind );

            // The flight builder gets the end flag before the start flag, the same order
            // CreateFromLcs uses. Any null shelf is left out of the operations list.
            if ( shelves != null ) {
                foreach ( var shelf in shelves ) {
                    if ( shelf != null )
                        operations.Add( shelf );
                }
            }

            // Secondary fragments go into the first chain in order, and primary fragments go into
            // the second chain in reverse order. All are marked Off, which CreateJoints reads as
            // flight fragments.
            foreach ( var frag in item.SecondaryFragments ) {
                if ( frag != null )
                    aWaitingJoints.Add( new FragmentGroup( frag, Switch.Off ) );
            }

            foreach ( var frag in Enumerable.Reverse( item.PrimaryFragments ) ) {
                if ( frag != null )
                    bWaitingJoints.Add( new FragmentGroup( frag, Switch.Off ) );
            }

            // The fragments are sorted into the four role groups, and their folder is named after
            // the fill group.
            item.AddToGroups( info.GetFillRodsGroup(), info.GetEdgeRodsGroup(), info.GetMeshGroup(), info.GetSymbolGroup() );
            item.SetFragmentFolder( info.GetFillRodsGroup().Name );

            return ( item, info );
        }

        /// <summary>
        /// Построить площадку
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <param name="conf">Конфигурация лестницы</param>
        /// <param name="landing">Площадка</param>
        /// <param name="workplane">Рабочая плоскость для разметки</param>
        /// <param name="startOffset">Отступ в начале фрагмента</param>
        /// <param name="lastOffGet">Отступ в конце фрагмента</param>
        /// <param name="step">Тип ступени</param>
        private GridFragmentBuilder CreatePlatform( Document
                       doc,       StraightStairs   conf,       StairPlatformSettings landing,
                          LCS            workplane,        double           startOffset,       double           lastOffGet,        Step             step )     {

            // The landing's direction decides which beam profile is treated as the first joint
            // point. If either profile is missing, the build stops.
            var inverseDirection                  = IsInverseDirection( landing );
            GetJointPoints( conf, inverseDirection, out var firstPoint, out var firstPointToLengthAngle, out var secondPoint, out var secondPointToLengthAngle );

            if ( firstPoint == null || secondPoint == null )
                throw new InvalidOperationException( StringTable.LazyString704() );

            // Each side can only join when its profile exists and that side is enabled in the
            // configuration; see CanJoinFirst and CanJoinSecond.
            var item           = new GridFragmentBuilder( doc, landing, workplane, firstPoint, firstPointToLengthAngle, secondPoint, secondPointToLengthAngle,
                                          startOffset, lastOffGet, CanJoinFirst( conf, inverseDirection, firstPoint ), CanJoinSecond( conf, inverseDirection, secondPoint ), conf.GridVariables,
                                          this.geometryFactory, step, this.logger );

            // Both rod path fragments are kept so that the next build or Dispose releases them.
            this.items.Add( item.GetMainRodsGroup() );
            this.items.Add( item.GetFillRodsGroup() );

            return item;
        }

        private static void CheckPlatformPoints( StraightStairs conf ) {

            // Landings need both beam profiles, and this check fails before any landing object is
            // created.
            if ( conf.LeftBeamProfile != null && conf.RightBeamProfile != null )
                return;

            throw new InvalidOperationException( StringTable.LazyString704() );
        }

        /// <summary>
        /// Добавить в список объектов построения
        /// </summary>
        /// <param name="visualItem">Визульные объекты</param>
        /// <param name="landing">Созданные объекты</param>
        /// <param name="operations">Операции построения полок ступени</param>
        /// <param name="g">Группа операций построения</param>
        /// <param name="aWaitingJoints">Стапель соединений элементов лестницы</param>
        /// <param name="bWaitingJoints">Стапель обратных соединений элементов лестницы</param>
        private void AddPlatform( GridFragmentBuilder visualItem,        StairPlatformSettings landing,        List<ModelObject> operations,        Model3DObjectGroup g,        List<FragmentGroup> aWaitingJoints,        List<FragmentGroup> bWaitingJoints ) {
            // Добавляем созданные модели в список на удаление при отмене команды
            operations.Add( visualItem.GetFragment() );
            // The landing fragment goes into the operations list and into the component group.
            g.Add( visualItem.GetFragment() );

            // Добавляем операции построения в кеш финализации
            AddOperation( visualItem.GetMainRodsGroup(), operations );
            // Rod groups without a model object add nothing to the operations list.
            AddOperation( visualItem.GetFillRodsGroup(), operations );

            // Добавление фрагментов в список ожидаемых соединений
            AddWaitingJoints( visualItem, landing, aWaitingJoints, bWaitingJoints );
        }

        /// <summary>
        /// Добавление данных в кеш для дальнейшей финализации
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="operations"></param>
        private static void AddOperation( PathFragment obj, List<ModelObject> operations ) {

            // A missing fragment or model object is skipped silently.
            if ( obj == null )
                return;

            var model = obj.GetModelObject();

            if ( model != null )
                operations.Add( model );
        }

        /// <summary>
        /// Добавление фрагментов в список ожидаемых соединений
        /// </summary>
        /// <param name="li"></param>
        /// <param name="landing"></param>
        /// <param name="aWaitingJoints"></param>
        /// <param name="bWaitingJoints"></param>
        private static void AddWaitingJoints( GridFragmentBuilder li, StairPlatformSettings landing, List<FragmentGroup> aWaitingJoints, List<FragmentGroup> bWaitingJoints ) {

            // In the inverse direction, main rods join the first chain and fill rods the second;
            // otherwise the two are swapped. Each is added as one entry marked On, and only when
            // it holds at least one 3D fragment.
            var inverseDirection   = IsInverseDirection( landing );

            // Объекты создания ступени
            var modelsA            = li.GetMainRodsGroup()?.GetObjects();
            var modelsB            = li.GetFillRodsGroup()?.GetObjects();

            // Определить должно ли быть соединение с профилем
            var fragmentsA         = GetFragments( modelsA );
            var fragmentsB         = GetFragments( modelsB );

            if ( inverseDirection ) {
                if ( fragmentsA != null && fragmentsA.Length > 0 )
                    aWaitingJoints.Add( new FragmentGroup( fragmentsA, Switch.On ) );

                if ( fragmentsB != null && fragmentsB.Length > 0 )
                    bWaitingJoints.Add( new FragmentGroup( fragmentsB, Switch.On ) );
            } else {
                if ( fragmentsB != null && fragmentsB.Length > 0 )
                    aWaitingJoints.Add( new FragmentGroup( fragmentsB, Switch.On ) );

                if ( fragmentsA != null && fragmentsA.Length > 0 )
                    bWaitingJoints.Add( new FragmentGroup( fragmentsA, Switch.On ) );
            }
        }

        /// <summary>
        /// Отбор фрагментов из объектов построения
        /// </summary>
        private static Fragment3D[] GetFragments( ModelObject[] mos ) {

            // Only 3D fragments are kept, in their original order. No input, or no matches, gives
            // null rather than an empty array.
            if ( mos == null || mos.Length == 0 )
                return null;

            var list   = new List<Fragment3D>();

            foreach ( var mo in mos ) {

                var caseObj     = mo as Fragment3D;

                if ( caseObj != null )
                    list.Add( caseObj );
            }

            return list.Count == 0 
                       ? null 
                       : list.ToArray();

        }

        /// <summary>
        /// Проверка направления построения
        /// </summary>
        /// <param name="landing">Данные добавления площадки</param>
        private static bool IsInverseDirection( StairPlatformSettings landing ) {
            // A landing with the default shape or a left rotation counts as inverse; any other
            // combination does not.
            if ( landing.Shape == default )
                return true;

            if ( landing.RotationDirection == Side.Left )
                return true;

            return false;
        }

        /// <summary>
        /// Параметры площадки
        /// </summary>
        private static StairPlatformSettings GetNextPlatform( StraightStairs conf, int index, int count, IReadOnlyList<StairPlatformSettings> prevStepsInfo ) {

            // The last flight, or the only one, is followed by the end platform. Otherwise flight
            // i is followed by inserted platform i; with three flights, index 0 gives platform 0
            // and index 2 gives the end platform.
            if ( count == 1 || index == count - 1 )
                return conf.FirstLeftPlatform;

            return prevStepsInfo[ index ];
        }

        /// <summary>
        /// Параметры площадки
        /// </summary>
        private static StairPlatformSettings GetPreviousPlatform( StraightStairs conf, int index, int count, IReadOnlyList<StairPlatformSettings> prevStepsInfo ) {

            // Flight i is preceded by inserted platform i-1, and the first flight by the start
            // platform; index 2 gives platform 1.
            if ( index == 0 )
                return conf.FirstRightPlatform;

            return prevStepsInfo[ index - 1 ];
        }

        /// <summary>
        /// Получение высоты ступени
        /// </summary>
        private static double GetStartOffset( StairPlatformSettings landing, bool inverseDirection ) {

            // Zero is returned when there is no landing or the flag is false; otherwise the value
            // is chosen from shape, rotation, length and width with the end flag false.
            if ( landing == null )
                return 0.0;

            return !inverseDirection
                       ? 0.0
                       : ValueSelector.SelectValue( landing.Shape, landing.RotationDirection, false, global::App.Controls.ParameterExtensions.GetDoubleValue( landing.Length ), global::App.Controls.ParameterExtensions.GetDoubleValue( landing.Width ) );
        }

        /// <summary>
        /// Получение высоты ступени
        /// </summary>
        private static double GetEndOffset( StairPlatformSettings landing, bool inverseDirection ) {

            // The same as GetStartOffset except that the selector gets true, so it picks the value
            // for the fragment's end.
            if ( landing == null )
                return 0.0;

            return !inverseDirection 
                       ? 0.0
                       : ValueSelector.SelectValue( landing.Shape, landing.RotationDirection, true, global::App.Controls.ParameterExtensions.GetDoubleValue( landing.Length ), global::App.Controls.ParameterExtensions.GetDoubleValue( landing.Width ) );
        }

        /// <summary>
        /// Параметры стыковки ступени и площадки
        /// </summary>
        private static void GetJointPoints( StraightStairs config, bool inverseDirection, out global::Stairs.Catalog.Dimension firstPoint, out Stage firstPointToLengthAngle, out global::Stairs.Catalog.Dimension secondPoint,
                                     out Stage secondPointToLengthAngle ) {

            // Порядок угла
            if ( inverseDirection ) {
                // Inverse landings use the left profile and angle kind as the first point; other
                // landings use the right ones, and the second point is always the other side.
                firstPoint                   = config.LeftBeamProfile;
                firstPointToLengthAngle      = config.LeftBeamKind;
                secondPoint                  = config.RightBeamProfile;
                secondPointToLengthAngle     = config.RightBeamKind;
            } else {
                firstPoint                   = config.RightBeamProfile;
                firstPointToLengthAngle      = config.RightBeamKind;
                secondPoint                  = config.LeftBeamProfile;
                secondPointToLengthAngle     = config.LeftBeamKind;
            }
        }

        /// <summary>
        /// Может ли быть к точке подсоединена ступень
        /// </summary>
        private static bool CanJoinFirst( StraightStairs config, bool inverseDirection, global::Stairs.Catalog.Dimension point ) {

            // The enabled flag is read for the same side that GetJointPoints chose as the first
            // point, so the check and the profile always match.
            if ( point == null )
                return false;

            // Порядок угла
            return inverseDirection
                       ? config.IsLeftEnabled
                       : config.IsRightEnabled;

        }

        /// <summary>
        /// Может ли быть к точке подсоединена ступень
        /// </summary>
        private static bool CanJoinSecond( StraightStairs config, bool inverseDirection, global::Stairs.Catalog.Dimension point ) {

            // This mirrors CanJoinFirst for the second point's side.
            if ( point == null )
                return false;

            // Порядок угла
            return inverseDirection 
                       ? config.IsRightEnabled 
                       : config.IsLeftEnabled;

        }

        /// <summary>
        /// Sets which ends of a flight meet a landing. Interior ends between flights are always
        /// true, whether or not a landing is inserted there, and outer ends follow the mirrored
        /// flag of the start or end platform. A single flight uses both outer flags.
        /// </summary>
        private static void GetReversal( StraightStairs conf, int index, int stepsCount, out bool isFirstReversed, out bool isLastReversed ) {

            if ( stepsCount == 1 ) {
                isFirstReversed         = conf.FirstRightPlatform.IsMirrored;
                isLastReversed          = conf.FirstLeftPlatform.IsMirrored;
            } else if ( index == 0 ) {
                isFirstReversed         = conf.FirstRightPlatform.IsMirrored;
                isLastReversed          = true;
            } else if ( index == stepsCount - 1 ) {
                isFirstReversed         = true;
                isLastReversed          = conf.FirstLeftPlatform.IsMirrored;
            } else {
                isFirstReversed         = true;
                isLastReversed          = true;
            }
        }

        /// <summary>
        /// A fragment without the named coordinate system stops the build with
        /// InvalidOperationException instead of returning null.
        /// </summary>
        private static LCS GetLcs( Fragment3D step, string name ) {
            var result     = FragmentAttributes.FindLcs( step, name ); 

            if ( result == null )
                throw new InvalidOperationException( StringTable.LazyString705() );

            return result;
        }

        /// <summary>
        /// Joins each entry of a chain to the next one. The geometry comes from the first fragment
        /// of the flight entry and the nearest fragment of the platform entry; a pair of two
        /// platform entries, both On, gets no joint.
        /// </summary>
        private void CreateJoints( Document doc, List<FragmentGroup> aWaitingJoints, bool mirror ) {
            this.logger.Info( StringTable.LazyString706() );

            try {
                // With fewer than two entries there is nothing to pair, so this returns before the
                // document is even checked.
                if ( aWaitingJoints == null || aWaitingJoints.Count <= 1 )
                    return;

                if ( doc == null )
                    throw new ArgumentNullException( StringTable.LazyString528() );

                for ( var i = 0; i < aWaitingJoints.Count - 1; i++ ) {
                    var frag           = aWaitingJoints[ i ];
                    var nextFrag       = aWaitingJoints[ i + 1 ];

                    Fragment3D frag3DA = null;
                    Fragment3D frag3DB = null;

                    var prevInverse    = true;

                    // For example, a chain of flight 1 (Off), a landing (On) and flight 2 (Off)
                    // gives two joints: flight 1 to the landing, then flight 2 to the landing with
                    // prevInverse false.
                    if ( frag.Context == Switch.Off && nextFrag.Context == Switch.On ) {
                        frag3DA        = frag.Fragments[ 0 ];
                        frag3DB        = FindJoinTarget( frag3DA, nextFrag.Fragments );
                    } else if ( frag.Context == Switch.On && nextFrag.Context == Switch.Off ) {
                        frag3DB        = FindJoinTarget( nextFrag.Fragments[ 0 ], frag.Fragments );
                        frag3DA        = nextFrag.Fragments[ 0 ];
                        prevInverse    = false;
                    } else if ( frag.Context == Switch.Off && nextFrag.Context == Switch.Off ) {
                        frag3DA        = frag.Fragments[ 0 ];
                        frag3DB        = nextFrag.Fragments[ 0 ];
                    }

                    if ( frag3DA != null && frag3DB != null ) {
                        var firstConnector        = new FragmentConnector( frag3DA, this.context, null );
                        var secondConnector       = new FragmentConnector( frag3DB, this.context, null );

                        // Both connectors are built first, so the corner point can be solved from
                        // the first fragment's frame and directions and the second's origin and
                        // directions.
                        firstConnector.Build();
                        secondConnector.Build();

                        var secondOrigin          = secondConnector.GetOrigin();
                        var cornerPoint           = CornerPointSolver.Solve( GetTriad( frag3DA ), firstConnector.GetDirectionX(), firstConnector.GetDirectionZ(), secondOrigin,
                                                                             secondConnector.GetDirectionX(), secondConnector.GetDirectionZ(), prevInverse );

                        // The second connector is rebuilt around the solved corner point, so the
                        // connection meets at that point rather than at the fragment's own origin.
                        secondConnector           = new FragmentConnector( frag3DB, this.context, cornerPoint );
                        secondConnector.Build();

                        if ( mirror )
                            this.highlighter.HighlightPoints( firstConnector, secondConnector );

                        // The connection uses a zero gap and false as its final flag.
                        GeometryConnector.Connect( firstConnector, secondConnector, 0d, false );
                    }
                }

            }
            catch ( Exception ex ) {
                // Joint failures are logged here and rethrown, and BuildConstruction logs them
                // again on the way out.
                Logging.LoggerExtensions.LogError( this.logger, StringTable.LazyString707(), ex );

                throw;
            }
            finally {
                this.logger.Info( StringTable.LazyString708() );
            }
        }

        /// <summary>
        /// Присоединяемый может быть образован несколькими фрагментом - выбор подходящего
        /// </summary>
        private static CoordinateTriad GetTriad( Fragment3D workStep ) {
            // The frame is made of two named coordinate systems found on the fragment plus its
            // target coordinate system; missing ones are not checked here.
            return new CoordinateTriad( FragmentAttributes.FindLcs( workStep, StringTable.LazyString709() ), FragmentAttributes.FindLcs( workStep, StringTable.LazyString710() ), workStep.TargetLCS );
        }

        /// <summary>
        /// Получить конструкцию от которой будет производиться резка
        /// </summary>
        private static Fragment3D FindJoinTarget( Fragment3D workStep, IReadOnlyList<Fragment3D> steps ) {

            // No candidates gives null, which leaves that pair without a joint. A single candidate
            // is used without comparing frames.
            if ( steps == null || steps.Count == 0 )
                return null;

            if ( steps.Count == 1 )
                return steps[ 0 ];

            var info       = GetTriad( workStep );

            var conts      = new CoordinateTriad[ steps.Count ];

            for ( var i = 0; i < steps.Count; i++ ) {
                conts[ i ] = GetTriad( steps[ i ] );
            }

            // Every candidate's frame is compared with the work fragment's frame, and a negative
            // index means no match, so no joint is made.
            var index = NearestFrameFinder.FindClosestIndex( info, conts );

            return index < 0 
                       ? null 
                       : steps[ index ];

        }

        private void EnsureHighlighter( Document doc ) {

            // The highlighter is created only once per builder; see CreateFeature.
            if ( this.highlighter != null )
                return;

            this.highlighter     = new PointHighlighter( doc );

        }

        /// <summary>
        /// Высвобождение всех используемых ресурсов
        /// </summary>
        public void Dispose() {
            // Releases the tracked landing path fragments, the same as the start of each build.
            this.DisposeItems();
        }

        private void DisposeItems() {
            // Null entries are skipped, and clearing the list keeps a repeated call from releasing
            // the same items twice.
            this.items.ForEach( item => item?.Dispose() );
            this.items.Clear();
        }
    }

}
