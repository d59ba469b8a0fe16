/*
 * Collects the user's picks for a profile pattern and turns them into sections and pattern
 * features in a T-FLEX document. The picks are path anchor points, an axis given by an edge, a
 * coordinate system or two ray points, a start face, an optional end face and the part's corners.
 * Callers fill this state through the Set and Add methods. Rebuild then clears earlier output and
 * runs BuildSections, which casts an axis from each anchor through each corner's operation and
 * records a ProfileMetrics per hit; Rebuild creates one GeometryFeature per record. BuildResults
 * later asks each stored feature for its results and files them into model groups, and Reset
 * returns the shared state to empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using App.Dialogs;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D;
using a;
using Dialogs;
using App.Config;
using Dimensioning;
using Paths;

namespace App.Ranges
{
    /// <summary>
    /// Класс, описывающий расположение сечений профиля
    /// </summary>                                          
    public class ConstraintSolver
    {
        /// <summary>
        /// Документ
        /// </summary>
        private TFlex.Model.Document _document;
        /// <summary>
        /// Сегменты профиля, добавленные пользователем
        /// </summary>
        private System.Collections.Generic.List<GeometryFeature> _features;
        /// <summary>
        /// Параметры массива сечений профиля
        /// </summary>
        private PatternSettings _options;
        /// <summary>
        /// Список опорных точек пользовальской траектории
        /// </summary>
        private System.Collections.Generic.List<ItemState> _anchors;
        /// <summary>
        /// Список проекций точек траектории на поверхности профиля
        /// </summary>
        private System.Collections.Generic.List<ItemState> _resultAnchors;
        /// <summary>
        /// Идентификаторы операций и ссылки на углы плиты, к которым привязываются сечения профиля
        /// </summary>
        private List<ulong> _operationIds;
        /// <summary>
        /// Ссылка на элемент модели - ось
        /// </summary>
        private ModeSetting _startRef;
        /// <summary>
        /// Ссылка на элемент модели - ребро
        /// </summary>
        private ulong _startPoint;
        /// <summary>
        /// Ссылка на элемент модели - вершина (конец ребра)
        /// </summary>
        private ulong _endPoint;
        /// <summary>
        /// Ссылка на элемент модели - поверхность, начала для построения сечения профиля
        /// </summary>
        private ShiftState _startPlane;
        /// <summary>
        /// Ссылка на элемент модели - поверхность, на которую проецируютя сечения профиля
        /// </summary>
        private ShiftState _endPlane;
        /// <summary>
        /// Углы детали
        /// </summary>
        private System.Collections.Generic.List<ElementState> _constraints;
        /// <summary>
        /// Осевая траектория плиты
        /// </summary>
        private System.Collections.Generic.List<SlotRecord> _pairs;
        /// <summary>
        /// Cписок выступов сечений и создаваемой детали
        /// </summary>
        private List<AxisRecord> _tools;
        /// <summary>
        /// Список точек пересечения траектории и операции, по которым будут ориентированы сечения
        /// </summary>
        private List<ProfileMetrics> _metrics;
        /// <summary>
        /// Обрезать по кромке
        /// </summary>
        private bool _isBuilt;
        /// <summary>
        /// Пары номеров опорных точек пользовательской траектории, участвующих в построении доп.ребра 
        /// </summary>
        private List<Tuple<ulong, ulong>> _pendingPairs;
        /// <summary>
        /// Источник вектора нормали профиля
        /// </summary>
        private int _mode;
        /// <summary>
        /// Угол поворота массива сечений в вертикальной плоскости
        /// </summary>
        private TFlex.Model.Parameter _outputParameter;
        /// <summary>
        /// Смещение массива сечений в горизонтальной плоскости
        /// </summary>
        private TFlex.Model.Parameter _secondaryParameter;
        /// <summary>
        /// Смещение сечения в направлении оси
        /// </summary>
        private double _offset;
   
        /// <summary>
        /// Starts with empty lists, an empty ModeSetting and plane references of kind None with
        /// zero ids, so HasValidSetup and CanBuild report false until anchors, an axis reference, a
        /// start plane and corners have been supplied.
        /// </summary>
        public ConstraintSolver(TFlex.Model.Document document)
        {
            _document = document;
            _features = new List<GeometryFeature>();
            _options = new PatternSettings();
            _anchors = new List<ItemState>();
            _resultAnchors = new List<ItemState>();
            _startRef = new ModeSetting();
            _startPlane = new ShiftState(ShiftState.ShiftKind.None, 0, 0, 0);
            _endPlane = new ShiftState(ShiftState.ShiftKind.None, 0, 0, 0);          
            _constraints = new List<ElementState>();
            _pairs = new List<SlotRecord>();
            _tools = new List<AxisRecord>();
            _operationIds = new List<ulong>();
            _metrics = new List<ProfileMetrics>();
            Mode = 0;
            PendingPairs = new List<Tuple<ulong, ulong>>();
            _isBuilt = false;
        }
               
        /// <summary>
        /// Параметры массива сечений профиля
        /// </summary> 
        public PatternSettings Options
        {
            get { return _options; }
        }

        /// <summary>
        /// Сегменты профиля, добавленные пользователем
        /// </summary> 
        public System.Collections.Generic.List<GeometryFeature> Features
        {
            get { return _features; }
        }

        /// <summary>
        /// Список опорных точек пользовальской траектории
        /// </summary>
        public System.Collections.Generic.List<ItemState> Anchors
        {
            get { return _anchors; }
        }

        /// <summary>
        /// Пары номеров опорных точек пользовательской траектории, участвующих в построении доп.ребра 
        /// </summary> 
        public System.Collections.Generic.List<Tuple<ulong, ulong>> PendingPairs
        {
            get { return _pendingPairs; }
            private set { _pendingPairs = value; }
        }

        /// <summary>
        /// Ссылка на элемент модели - ось
        /// </summary>
        public ModeSetting StartRef
        {
            get { return _startRef; }
        }

        /// <summary>
        /// Ссылка на элемент модели - поверхность, начала для построения сечения профиля
        /// </summary>
        public ShiftState StartPlane
        {
            get { return _startPlane; }
        }

        /// <summary>
        /// Ссылка на элемент модели - поверхность, на которую проецируютя сечения профиля
        /// </summary>
        public ShiftState EndPlane
        {
            get { return _endPlane; }
        }

        /// <summary>
        /// Углы детали
        /// </summary>
        public System.Collections.Generic.List<ElementState> Constraints
        {
            get { return _constraints; }
        }

        /// <summary>
        /// Осевая траектория плиты
        /// </summary> 
        public System.Collections.Generic.List<SlotRecord> Pairs
        {
            get { return _pairs; }
        }

        /// <summary>
        /// Cписок выступов сечений и создаваемой детали
        /// </summary>
        public System.Collections.Generic.List<AxisRecord> Tools
        {
            get { return _tools; }
        }

        /// <summary>
        /// Ссылка на элемент модели - ребро
        /// </summary>
        public ulong StartPoint
        {
            get { return _startPoint; }
        }

        /// <summary>
        /// Ссылка на элемент модели - вершина (конец ребра)
        /// </summary> 
        public ulong EndPoint
        {
            get { return _endPoint; }
        }

        /// <summary>
        /// Источник вектора нормали профиля
        /// </summary> 
        public int Mode
        {
            get { return _mode; }
            private set { _mode = value; }
        }

        /// <summary>
        /// Угол поворота массива сечений в вертикальной плоскости
        /// </summary>  
        public Parameter OutputParameter
        {
            // Written by BuildSections: first with the longest section length, then, when both
            // section coordinate systems exist, bound to a variable that measures between them.
            get { return _outputParameter; }
            set { _outputParameter = value; }
        }

        /// <summary>
        /// Смещение массива сечений в горизонтальной плоскости
        /// </summary> 
        public Parameter SecondaryParameter
        {
            // BuildSections sets this to zero on every successful run, then fills it from
            // ComputeSurfaceGap only when an inner face exists and no matching specification
            // fragment is found.
            get { return _secondaryParameter; }
            set { _secondaryParameter = value; }
        }

        /// <summary>
        /// Смещение сечения в направлении оси
        /// </summary> 
        public double Offset
        {
            // Set by BuildSections from the running sizeHeight and handed to every feature as its
            // tolerance in Rebuild.
            get { return _offset; }
            set { _offset = value; }
        }

        /// <summary>
        /// Список проекций точек траектории на поверхности профиля
        /// </summary> 
        public System.Collections.Generic.List<ItemState> ResultAnchors
        {
            // BuildSections replaces this with the projected anchors only when Options.RowLimit is
            // 1; otherwise it keeps its last value.
            get { return _resultAnchors; }
            set { _resultAnchors = value; }
        }

        /// <summary>
        /// Обрезать по кромке
        /// </summary> 
        public bool IsBuilt
        {
            get { return _isBuilt; }
            set { _isBuilt = value; }
        }

        /// <summary>
        /// Forwards to the pattern settings' OnChanged; ResetOptions and FinishOptions likewise
        /// forward to RaiseChanged and ResetPosition, and Reset ends with FinishOptions.
        /// </summary>
        public void ApplyOptions()
        {
            Options.OnChanged();
        }

        public void ResetOptions()
        {
            Options.RaiseChanged();
        }

        public void FinishOptions()
        {
            Options.ResetPosition();
        }

        /// <summary>
        /// Добавление опорной точки пользовательской траектории в список
        /// </summary>
        /// <param name="value">Номер опорной точки пользовательской траектории</param>
        public void AddAnchor(ulong value)
        {
            // Duplicates are not checked, while UpdateAnchor and ApplyConstraint act only on the
            // first anchor with a given Id.
            _anchors.Add(new ItemState(value));
        }

        /// <summary>
        /// Очищение ссылки на ось и его ребра
        /// </summary>
        public void ClearStart()
        {
            // Drops the primary axis id and both ray points; after this only the SecondaryValue of
            // _startRef can still satisfy HasValidSetup.
            _startRef.UsePrimary(0);
            _startPoint = 0;
            _endPoint = 0;
        }

        /// <summary>
        /// Добавление ссылки на ось
        /// </summary>
        /// <param name="value">Номер оси</param>
        public void SetStart(ulong value)
        {
            // An axis edge and the pair of ray points are alternatives, so picking the edge zeroes
            // both points; the secondary value of _startRef is left as it was.
            _startRef.UsePrimary(value);
            _startPoint = 0;
            _endPoint = 0;
        }

        /// <summary>
        /// Добавление ссылки на вершину (конец ребра) оси
        /// </summary>
        /// <param name="value">Номер вершины (конец ребра)</param>
        public void SetEndRef(ulong value)
        {
            // Picking the end coordinate system also zeroes both ray points, while the primary
            // edge id is kept.
            _startRef.UseSecondary(value);
            _startPoint = 0;
            _endPoint = 0;
        }

        /// <summary>
        /// Добавление ссылки на ребро оси
        /// </summary>
        /// <param name="value">Номер ребра</param>
        public void SetStartPoint(ulong value)
        {
            _startPoint = value;
            // The primary edge reference is dropped only once both ray points are non-zero. For
            // example, SetStartPoint(5) while _endPoint is still 0 returns early and leaves the
            // edge in place.
            if (_startPoint == 0 || _endPoint == 0)
            {
                return;
            }
            _startRef.UsePrimary(0);
        }

        /// <summary>
        /// Добавление ссылки на вершину (конец ребра) оси
        /// </summary>
        /// <param name="value">Номер вершины (конец ребра)</param>
        public void SetEndPoint(ulong value)
        {
            // Mirrors SetStartPoint: the edge is cleared only when this call completes the pair of
            // ray points.
            _endPoint = value;
            if (_startPoint == 0 || _endPoint == 0)
            {
                return;
            }
            _startRef.UsePrimary(0);
        }

        /// <summary>
        /// Сохранение ссылки на поверхность, с которой выросты начинают свое направление построения
        /// </summary>
        /// <param name="modelId">Номер грани</param>
        /// <param name="modelPointId">Номер вершины</param>
        /// <param name="operationId">Номер операции</param>
        public void SetStartPlane(ulong modelId, ulong modelPointId, ulong operationId)
        {
            // Stored with kind Left. BuildSections and HasValidSetup read only its Start value and
            // treat zero as no plane picked.
            _startPlane = new ShiftState(ShiftState.ShiftKind.Left, modelId, modelPointId, operationId);
        }

        /// <summary>
        /// Сохранение ссылки на поверхность, на которую проецируются сечения профиля
        /// </summary>
        /// <param name="modelId">Номер грани</param>
        /// <param name="modelPointId">Номер вершины</param>
        /// <param name="operationId">Номер операции</param>
        public void SetEndPlane(ulong modelId, ulong modelPointId, ulong operationId)
        {
            // Kind Right is the same kind FindInnerFace produces when no end plane is picked, so
            // BuildSections can use either one in this role.
            _endPlane = new ShiftState(ShiftState.ShiftKind.Right, modelId, modelPointId, operationId);
        }
       
        /// <summary>
        /// Добавление угла детали
        /// </summary>
        /// <param name="operationId">Номер операции</param>
        /// <param name="anglePlateModelPointId">Номер вершины угла плиты</param>
        /// <param name="angleModelPointId">Номер вершины файла угла</param>
        /// <param name="directionPoint">Точка, определяющую "сторону" угла</param>
        /// <param name="cornerScale">Тип угла</param>
        /// <param name="reverse">Замена сторон угла</param>
        public void AddConstraint(ulong operationId, ulong anglePlateModelPointId, ulong angleModelPointId, int directionPoint, ModeKind cornerScale, bool reverse)
        {
            // Corners keep insertion order. BuildSections takes the first corner's operation to
            // search an inner face, and with RowLimit 1 it swaps index values 0 and 2 on every
            // stored corner.
            _constraints.Add(new ElementState(operationId, anglePlateModelPointId, angleModelPointId, directionPoint, cornerScale, reverse));
        }

        /// <summary>
        /// Добавление точки, описывающей траекторию плиты
        /// </summary>
        /// <param name="pathPoint">Точка плиты</param>
        public void AddPair(SlotRecord pathPoint)
        {
            _pairs.Add(pathPoint);
        }

        /// <summary>
        /// Добавление выступа сечения и создаваемой детали
        /// </summary>
        /// <param name="sectionVariantData">Выступ сечения и создаваемой детали</param>
        public void AddTool(AxisRecord sectionVariantData)
        {
            _tools.Add(sectionVariantData);
        }

        /// <summary>
        /// Обновление при ручном указании опорных точек пользовательской траектории
        /// </summary> 
        public void UpdateAnchor(ulong firstPathPointId, ulong oldDefaultObjSystemId, ulong firstRayPointId, int normalMode)
        {
            // Looks the anchor up by its old id and ignores an unknown id. normalMode becomes the
            // anchor's index and firstRayPointId its offset.
            var value = _anchors.Find(item => item.Id == oldDefaultObjSystemId);

            if (value == null)
            {
                return;
            }

            value.SetParentAndIndex(firstPathPointId, normalMode);
            value.SetOffset(firstRayPointId);
        }

        /// <summary>
        /// Обновление углов по нормали к поверхности операции
        /// </summary>
        public void ApplyPair(SlotRecord item, ElementState cornerReal)
        {
            // Both arguments must be non-null, otherwise nothing changes.
            if (item == null || cornerReal == null)
            {
                return;
            }

            // The corner is forced to kind aKA and takes its visibility from the mode of the inner
            // settings of the section reached through the slot's unit.
            cornerReal.SetKind(ModeKind.aKA);
            cornerReal.SetVisibility(item.Unit.GetSourceData().Section.GetInnerSettings().GetMode());
        }

        /// <summary>
        /// Обновление не заполненных номеров путевых точек пользовалтеской траектории
        /// </summary>
        public void FillAnchorDefaults(ulong firstPathPointId, ulong firstRayPointId)
        {
            foreach (var item in _anchors)
            {
                // Zero counts as not filled. Only anchors with ParentId 0 get firstPathPointId
                // with index 0, and only those with Offset 0 get firstRayPointId, so values set by
                // hand through UpdateAnchor are kept.
                if (item.ParentId == 0)
                {
                    item.SetParentAndIndex(firstPathPointId, 0);
                }

                if (item.Offset == 0)
                {
                    item.SetOffset(firstRayPointId);
                }
            }
        }

        /// <summary>
        /// Обновление номера
        /// </summary>
        public void RefreshConstraints(ulong newObjSystemId)
        {
            // FindAll returns an empty list rather than null when nothing matches, so the count
            // check is what ends the call; every corner with the new id is copied onto its owning
            // anchor.
            var correctCorner = _constraints.FindAll(item => item.Id == newObjSystemId);

            if (correctCorner == null || correctCorner.Count <= 0)
            {
                return;
            }

            foreach (var item in correctCorner)
            {
                ApplyConstraint(item);
            }
        }

        /// <summary>
        /// Обновление угла детали при добавлении в модель
        /// </summary>       
        public void ApplyConstraint(ElementState corner)
        {
            // The anchor whose Id equals the corner's OwnerId takes the corner's Id as parent,
            // together with the corner's Index and Offset; a corner with no such anchor is
            // skipped.
            var selCorner = _anchors.Find(item => item.Id == corner.OwnerId);

            if (selCorner == null)
            {
                return;
            }

            selCorner.SetParentAndIndex(corner.Id, corner.Index);
            selCorner.SetOffset(corner.Offset);
        }

        /// <summary>
        /// Метод для добавления модели детали (для сохранения в спецификацию)
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<SketchElement> BuildResults(TFlex.Model.Document document)
        {
            // The group is carried across loop iterations so that consecutive features with the
            // same result count share one model group.
            TFlex.Model.Model3D.Model3DObjectGroup length3DObjRootGroup = null;

            List<SketchElement> lengthElems = new List<SketchElement>();

            for (int i = 0; i < _features.Count; i++)
            {
                GeometryFeature sectionVariant = _features[i];

                List<SketchElement> Sections = new List<SketchElement>();

                // Each feature computes its results against the solver's own document; CanBuild
                // tells it whether anchors, an axis reference, a start plane and corners are all
                // present.
                sectionVariant.GetResults(this._document, CanBuild());

                if (sectionVariant.GetMainResults() != null && sectionVariant.GetMainResults().Count > 0)
                {
                    Sections.AddRange(sectionVariant.GetMainResults());
                }

                if (sectionVariant.GetSecondaryResults() != null && sectionVariant.GetSecondaryResults().Count > 0)
                {
                    Sections.AddRange(sectionVariant.GetSecondaryResults());
                }

                lengthElems.AddRange(Sections);

                // A new root group is started for the first feature and whenever the result count
                // differs from the previous feature's. For example, counts 2, 2, 3 put features 0
                // and 1 in one group and start a new one for feature 2.
                if (i == 0 || sectionVariant.GetResultCount() != _features[i - 1].GetResultCount())
                {
                    length3DObjRootGroup = CreateRootGroup(Sections);
                }
                else
                {
                    AddToGroup(Sections, length3DObjRootGroup);
                }

                // Later features with the same operation id inherit this feature's result id
                // before their own GetResults call, so an id set at index 0 reaches every later
                // feature of that operation.
                for (var j = i + 1; j < _features.Count; j++)
                {
                    if (_features[j].GetOperationId() == sectionVariant.GetOperationId())
                    {
                        _features[j].SetResultId(sectionVariant.GetResultId());
                    }
                }

            }

            // Main and secondary results of all features are returned in feature order, with main
            // before secondary within each feature.
            return new System.Collections.ObjectModel.ReadOnlyCollection<SketchElement>(lengthElems); 
        }

        /// <summary>
        /// Метод для добавления профилей в корневую группу длины
        /// </summary>
        private void AddToGroup(System.Collections.Generic.List<SketchElement> list, TFlex.Model.Model3D.Model3DObjectGroup model3DObject)
        {
            // Adds each element's Operation to the given group. The group must be non-null, which
            // BuildResults ensures by creating one at index 0.
            foreach (var item in list)
            {
                model3DObject.Add(item.Operation);
            }
        }

        /// <summary>
        /// Метод для создания корневых групп и возвращения родительской для добавления профилей
        /// </summary>
        private TFlex.Model.Model3D.Model3DObjectGroup CreateRootGroup(System.Collections.Generic.List<SketchElement> list)
        {
            TFlex.Model.Model3D.Model3DObjectGroup lengthParamj3DObjRootGroup = null;
            TFlex.Model.Model3D.Model3DObjectGroup model3DObjRootGroup = null;
            TFlex.Model.Model3D.Model3DObjectGroup subgroupSection = null;

            // Reuses the named root group if FindGroup finds it in the document, otherwise creates
            // it under the localized name.
            TFlex.Model.Model3D.Model3DObjectGroup length3DObjRootGroupt = global::a.UnitScale.FindGroup(_document, global::Localization.ResourceStrings2.Message109()) ?? new Model3DObjectGroup(_document, global::Localization.ResourceStrings2.Message109());

            // EnsureObjectGroups fills the three group references passed by ref; only the section
            // subgroup and the model group are used afterwards.
            FragmentMath.EnsureObjectGroups(_document, ref subgroupSection, ref lengthParamj3DObjRootGroup, ref model3DObjRootGroup, true, null);


            if (subgroupSection != null)
            {
                // The section subgroup is nested under the named root group only when
                // EnsureObjectGroups returned one.
                length3DObjRootGroupt.Add(subgroupSection);
            }

            foreach (var item in list)
            {
                model3DObjRootGroup.Add(item.Operation);
            }

            // Returns the model group, not the named root, so that later features with an equal
            // result count are added beside these elements.
            return model3DObjRootGroup;
        }

        /// <summary>
        /// Метод для создания сегмента
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<SketchElement> Rebuild(TFlex.Model.Document document)
        {
            // Earlier features, operation ids, metrics and pending pairs are cleared first, so
            // each rebuild reflects only the current picks; anchors, corners and references are
            // kept.
            _features.Clear();
            _operationIds.Clear();
            _metrics.Clear();
            PendingPairs.Clear();

            // BuildSections fills _metrics. When the setup is incomplete it returns early, the
            // loop below runs zero times and an empty collection is returned.
            BuildSections();

            System.Collections.Generic.List<SketchElement> list = new System.Collections.Generic.List<SketchElement>();

            for (var i = 0; i < _metrics.Count; i++)
            {
                // One feature is created and stored per metrics record, whether or not it later
                // produces geometry.
                GeometryFeature sectionVariant = global::App.Dialogs.FragmentBuilder.CreateFragmentNode(_document);

                sectionVariant.SetContext(_options);

                // Settings are chosen by corner index plus one, so corner index 0 reads
                // Items()[1]; Items() must hold at least index + 2 entries.
                sectionVariant.SetSettings(_options.Items()[_metrics[i].GetPlacement().Index + 1]);

                // The specification sink is attached only when the entries exist and their count
                // exceeds the corner index; for example, index 2 needs at least three entries.
                if (_options.Header().SpecificationEntries() != null && _options.Header().SpecificationEntries().Count() > _metrics[i].GetPlacement().Index)
                {
                    sectionVariant.SetSink(_options.Header().SpecificationEntries()[_metrics[i].GetPlacement().Index]);
                }
                
                sectionVariant.SetParameterA(_metrics[i].GetScaleX());
       
                sectionVariant.SetParameterB(OutputParameter);

                sectionVariant.SetParameterC(SecondaryParameter);

                sectionVariant.SetTolerance(Offset);

                sectionVariant.SetHasSecondary(_metrics[i].IsVisible());

                sectionVariant.SetStartPointId(_metrics[i].GetKey());

                // The axis edge, the coordinate system and both face ids are the same for every
                // feature. Only scale, visibility, start point id, operation, layer and placement
                // come from the record.
                sectionVariant.SetEdgeId(_startRef.PrimaryValue);

                sectionVariant.SetEndLcsId(_startRef.SecondaryValue);

                sectionVariant.SetFaceAId(_startPlane.Start);

                sectionVariant.SetFaceBId(_endPlane.Start);

                sectionVariant.SetOperationId(_metrics[i].GetRevision());

                sectionVariant.SetResultCount(_metrics[i].GetLayer());

                sectionVariant.SetOptions(_metrics[i].GetPlacement());
                
                _features.Add(sectionVariant);

                // Features whose ParameterA lies within 1e-5 of zero stay in _features but build
                // nothing and add no pending pair.
                if (Math.Abs(ParameterUtil.ToDouble(sectionVariant.GetParameterA())) > 1.0E-05)
                {
                    list.AddRange(sectionVariant.BuildResults(_document, CanBuild()));

                    // Pairs each built feature's operation id with its result id, read after
                    // BuildResults has run.
                    PendingPairs.Add(new System.Tuple<ulong, ulong>(sectionVariant.GetOperationId(), sectionVariant.GetResultId()));
                }

            }

            return new System.Collections.ObjectModel.ReadOnlyCollection<SketchElement>(list);
        }

        /// <summary>
        /// Метод для очищения все методов
        /// </summary>
        public void Reset()
        {
            // Clears output lists and path data, unlocks the options and makes them visible again.
            _features.Clear();
            _operationIds.Clear();
            _metrics.Clear();
            PendingPairs.Clear();
            _pairs.Clear();

            _options.IsLocked = false;
            _options.IsVisible = true;
            _anchors.Clear();
            _resultAnchors.Clear();
            // Axis, planes and the corner list are replaced by new objects rather than cleared, so
            // a list obtained earlier through Constraints keeps its old content.
            _startRef = new ModeSetting();
            _startPlane = new ShiftState(ShiftState.ShiftKind.None, 0, 0, 0);
            _endPlane = new ShiftState(ShiftState.ShiftKind.None, 0, 0, 0);
            _constraints = new List<ElementState>();
            Mode = 0;
            FinishOptions();
        }

        /// <summary>
        /// Метод для создания сечения
        /// </summary>
        void BuildSections()
        {
            // Same requirements as CanBuild: at least one anchor and one corner, an axis from the
            // edge or coordinate-system id or from both ray points, and a start plane with
            // non-zero Start.
            if (_anchors == null || _anchors.Count == 0 || _constraints == null || _constraints.Count == 0
               || ((_startRef == null || (_startRef.PrimaryValue == 0 && _startRef.SecondaryValue == 0)) && (_startPoint == 0 || _endPoint == 0)) || (_startPlane == null || _startPlane.Start == 0))
            {
                return;
            }

            var valPathPoints = _anchors;
            var valSectionPoint = _startPlane;
            var valExtraPoint = _endPlane;

            // The first anchor's point is used here only to search an inner face when no end plane
            // was picked.
            var firstModelPoint = VectorMath.GetPoint(_document.GetObjectById((ObjectId)valPathPoints[0].Id), _document);

            // Any of the edge, the coordinate system and the ray points may be null here;
            // CreateSectionLcs chooses among them in that order.
            var allegedEdge = VectorMath.GetLinearEdge(_document, _startRef.PrimaryValue);
            var crdFinish = VectorMath.GetLcs(_document, (ObjectId)_startRef.SecondaryValue);

            var firstModelRayPoint = VectorMath.GetPoint(_document.GetObjectById((ObjectId)_startPoint), _document);
            var finishModelRayPoint = VectorMath.GetPoint(_document.GetObjectById((ObjectId)_endPoint), _document);

            //Объект будет располагаться на внешней поверхности
            var modelFaceNoEx = VectorMath.GetPlanarFace(_document, (ObjectId)valSectionPoint.Start);
            var wokplaneNoEx = VectorMath.GetWorkplane(_document, (ObjectId)valSectionPoint.Start);

            // With no end plane, the face of the first corner's operation whose hits lie farthest
            // along the start-plane normal from the first anchor is used. FindInnerFace may still
            // return null.
            if (valExtraPoint == null || valExtraPoint.Start == 0)
            {
                var operation = VectorMath.GetOperation(_document, _constraints[0].Id);

                valExtraPoint = FindInnerFace(_document, firstModelPoint, operation, modelFaceNoEx, wokplaneNoEx);
            }

            // With RowLimit 1 the roles of the two planes are swapped. Anchors are projected onto
            // the other plane, the projected anchors replace the originals, and the start plane
            // becomes the inner side.
            if (_options.RowLimit == 1)
            {
                _resultAnchors = ProjectPathPoints(_document, valPathPoints, valSectionPoint, ref valExtraPoint, _constraints);

                valPathPoints = _resultAnchors;

                foreach (var item in _constraints)
                {

                    // Corner indexes 0 and 2 trade places while other indexes stay. The change is
                    // stored on the corners themselves, so each run with RowLimit 1 flips them
                    // again.
                    if (item.Index == 0)
                    {
                        item.SetIndex(2);
                    }
                    else if (item.Index == 2)
                    {
                        item.SetIndex(0);
                    }
                }

                // The section-side face and workplane are re-read from the former end plane.
                // valExtraPoint must be non-null here, which needs either a picked end plane or a
                // face found by FindInnerFace or ProjectPathPoints.
                var extraBuf = valExtraPoint;
                valExtraPoint = valSectionPoint;
                modelFaceNoEx = VectorMath.GetPlanarFace(_document, (ObjectId)extraBuf.Start);
                wokplaneNoEx = VectorMath.GetWorkplane(_document, (ObjectId)extraBuf.Start);

                VectorMath.GetPoint(_document.GetObjectById((ObjectId)valPathPoints[0].Id), _document);
            }

            // Inner face or workplane from the chosen end plane. Both may be null, in which case
            // each measurement falls back to its farthest hit.
            var modelFaceIn = VectorMath.GetPlanarFace(_document, (ObjectId)valExtraPoint.Start);
            var wokplaneIn = VectorMath.GetWorkplane(_document, (ObjectId)valExtraPoint.Start);

            // Second guard after the lookups: nothing is measured if no anchors remain (projection
            // can yield none), no axis source resolved, or the section plane resolved to neither a
            // face nor a workplane.
            if (valPathPoints == null || valPathPoints.Count == 0 ||
               (allegedEdge == null && crdFinish == null && (firstModelRayPoint == null || finishModelRayPoint == null)) ||
               (modelFaceNoEx == null && wokplaneNoEx == null))
            {
                return;
            }

            // Running extremes fed into each MeasureSection call. sizeLenght keeps the largest
            // GetScaleY times the unit-to-meter factor, and sizeHeight keeps the smallest scaled
            // GetTolerance, starting from zero.
            double sizeLenght = 0;
            double sizeHeight = 0;
            for (var i = 0; i < valPathPoints.Count; i++)
            {
                var path = VectorMath.GetPoint(_document.GetObjectById((ObjectId)valPathPoints[i].Id), _document);
                if (path != null)
                {
                    foreach (var item in _constraints)
                    {
                        // Corners with index 0 apply only to anchors whose ParentId is that
                        // corner's Id; corners with any other index are measured at every anchor.
                        if (item.Index != 0 || item.Id == valPathPoints[i].ParentId)
                        {
                            var operation = VectorMath.GetOperation(_document, item.Id);
                            if (operation != null)
                            {
                                // Offsets come from the corner's settings entry at Index + 1, the
                                // same entry Rebuild later assigns to the feature.
                                var sect = MeasureSection(_document, path, operation, allegedEdge, crdFinish, firstModelRayPoint, finishModelRayPoint, modelFaceNoEx, modelFaceIn, wokplaneNoEx, wokplaneIn,
                                    _options.BaseValue(), _options.RowIndex, sizeLenght, sizeHeight, item, i, _options.Items()[item.Index + 1].OffsetX, _options.Items()[item.Index + 1].OffsetY);
                                // A zero GetKey marks a failed measurement (no hit or no
                                // coordinate system), and such a record is dropped.
                                if (sect.GetKey() != 0)
                                {
                                    _operationIds.Add(sect.GetKey());
                                    _metrics.Add(sect);                      
                                    if(sizeLenght < sect.GetScaleY() * UnitScale.GetUnitToMeter(_document))
                                    {
                                        // Example: records with GetScaleY 12 and then 15, with
                                        // factor f, leave sizeLenght at 15·f, which is divided
                                        // back to 15 after the loop.
                                        sizeLenght = sect.GetScaleY() * UnitScale.GetUnitToMeter(_document);
                                    }
                                    // Because sizeHeight starts at 0, it changes only for negative
                                    // scaled tolerances and otherwise stays 0.
                                    if (sizeHeight > sect.GetTolerance() * UnitScale.GetUnitToMeter(_document))
                                    {
                                        sizeHeight = sect.GetTolerance() * UnitScale.GetUnitToMeter(_document);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Without any successful measurement, the parameters and Offset keep their previous
            // values.
            if (_metrics.Count <= 0)
            {
                return;
            }

            // Collects GetScaleY from the first record up to, but not including, the next record
            // whose placement equals the first record's placement. For example, placements A, B, A
            // give the lengths of the first A and of B.
            var listLength = new List<double>();
            int cnt = 0;
            for (int n = 0; n < _metrics.Count; n++)
            {
                var item = _metrics[n];
                if(item.GetPlacement() == _metrics[0].GetPlacement())
                {
                    cnt++;
                }

                if(cnt > 1)
                {
                    break;
                }

                listLength.Add(item.GetScaleY());
            }

            // Converts the scaled maximum back by dividing by the unit-to-meter factor.
            sizeLenght = sizeLenght / UnitScale.GetUnitToMeter(_document);
            ulong faceIDNoEx = 0;
            // Without an inner face, the longest collected length replaces sizeLenght. listLength
            // is a prefix of _metrics, so the index found within 1e-5 also picks that record's
            // stamp, which names the face used as inner face below.
            if (modelFaceIn == null && wokplaneIn == null)
            {
                sizeLenght = listLength.Max();
                faceIDNoEx = _metrics[listLength.FindIndex(item => Math.Abs(item - sizeLenght) < 1.0E-05)].GetStamp();
            }

            // When the specification already holds a fragment of the type at RowPosition,
            // OutputParameter and the end-section measurement are left alone.
            var IfVar = FragmentMath.AnyFragmentWithType(_options.Header().SpecificationEntries(), _options.RowPosition);

            if (!IfVar)
            {
                OutputParameter = sizeLenght;
            }

            // Offset is sizeHeight divided by the factor, which is zero unless a negative
            // tolerance was seen.
            Offset = sizeHeight / UnitScale.GetUnitToMeter(_document);

            if (modelFaceIn == null && wokplaneIn == null)
            {
                modelFaceIn = VectorMath.GetPlanarFace(_document, (ObjectId)faceIDNoEx);
            }

            LCS axisTrans = null;
            LCS endSection = null;

            // Reset to zero before the optional gap calculation, so a run without an inner face
            // does not keep an old value.
            SecondaryParameter = 0.0;
            if (modelFaceIn != null || wokplaneIn != null)
            {
                if (!IfVar)
                {
                    // The first record's coordinate system gives the origin for an end section. It
                    // uses the last settings entry's offsets and passes the inner and section
                    // faces in the opposite order to MeasureSection.
                    axisTrans = VectorMath.GetLcs(_document, (ObjectId)_metrics[0].GetKey());

                    endSection = CreateSectionLcs(_document, axisTrans.Geometry.Origin, allegedEdge,crdFinish,firstModelRayPoint,finishModelRayPoint, modelFaceIn, wokplaneIn, modelFaceNoEx, wokplaneNoEx,
                 _options.BaseValue(), _options.RowIndex, _options.Items().Last().OffsetX, _options.Items().Last().OffsetY);

                    var surfaceNoEx = (modelFaceNoEx != null) ? modelFaceNoEx.Geometry.Surface : wokplaneNoEx?.Geometry.Surface;

                    var planeObject = (modelFaceIn != null) ? modelFaceIn.Geometry.Surface : wokplaneIn?.Geometry.Surface;

                    if (planeObject != null && endSection != null)
                    {
                        // The end section is moved along its X axis onto the inner surface,
                        // working in global coordinates.
                        TransformationGroup transformations = endSection.Transformations.AddBaseTransfGroup();

                        endSection.Transformations.SourceCSType = TransformationLCSType.tctGlobalCS;

                        transformations.AddMoveToSurfaceTransf(TransformationCoordinate.tcX, planeObject);

                        endSection.Regenerate();
                    }


                    // RowPosition is used 1-based here (index RowPosition - 1), while
                    // AnyFragmentWithType receives it unchanged.
                    SecondaryParameter = FragmentMath.ComputeSurfaceGap(surfaceNoEx, planeObject, _options.Header().SpecificationEntries()[_options.RowPosition - 1].Length, _options);
                }
            }

            // Only when both coordinate systems exist is OutputParameter tied to a variable;
            // otherwise it keeps the length set above.
            if (axisTrans == null || endSection == null)
            {
                return;
            }

            // OutputParameter must already hold a Parameter object here. The expression of its new
            // variable measures between the two coordinate systems by name, replacing the fixed
            // length.
            OutputParameter.Variable = new Variable(_document);
            OutputParameter.Variable.Expression = global::App.Controls.MeasureSpec.Create(axisTrans.Name, endSection.Name, global::Localization2.ResourceStrings.CachedText004()).ToString();

        }

        /// <summary>
        /// Argument order decides the axis: the first face or workplane supplies the normal at the
        /// point and the second is passed as the target. ProjectPathPoints passes the section face
        /// first, and MeasureSection passes the start face first.
        /// </summary>
        private static Axis CreateAxis(ModelFace modelFaceNoEx, Workplane wokplaneNoEx, ModelPoint3D firstModelPoint, ModelFace modelFaceIn, Workplane wokplaneIn)
        {
            return VectorMath.BuildNormalAxis(modelFaceNoEx, wokplaneNoEx, firstModelPoint, modelFaceIn, wokplaneIn);
        }

        /// <summary>
        /// Проекция опорных точек траектории на поверхность сечения (метод для сдвига)
        /// </summary>
        /// <param name="sourceDocument">Документ</param>
        /// <param name="pathPoints">Опорные точки траектории</param>
        /// <param name="sectionFace">Объект, на котором будет располагаться создаваемый элемент</param>
        private static List<ItemState> ProjectPathPoints(Document sourceDocument, List<ItemState> pathPoints, ShiftState sectionFace, ref ShiftState ring_point, List<ElementState> angleReal)
        {
            // Returns an empty list when inputs are missing or the document is not changing, since
            // new point nodes are created in it.
            List<ItemState> butPathPoints = new List<ItemState>();

            if (pathPoints == null || pathPoints.Count == 0 || sectionFace == null || sectionFace.Start == 0
               || angleReal == null || angleReal.Count == 0 || !sourceDocument.IsChanging())
            {
                return butPathPoints;
            }

            // Here ring_point acts as the start side and sectionFace as the inner side, the
            // reverse of their roles in BuildSections.
            var modelFaceNoEx = VectorMath.GetPlanarFace(sourceDocument, (ObjectId)ring_point.Start);
            var wokplaneNoEx = VectorMath.GetWorkplane(sourceDocument, (ObjectId)ring_point.Start);
            var modelFaceIn =  VectorMath.GetPlanarFace(sourceDocument, (ObjectId)sectionFace.Start);
            var wokplaneIn =  VectorMath.GetWorkplane(sourceDocument, (ObjectId)sectionFace.Start);

            // When ring_point resolves to neither a face nor a workplane, a replacement is
            // searched from the first anchor and the first corner's operation. It is written back
            // through ref, so BuildSections sees it too.
            if (modelFaceNoEx == null && wokplaneNoEx == null)
            {
                var firstModelPoint = VectorMath.GetPoint(sourceDocument.GetObjectById((ObjectId)pathPoints[0].Id), sourceDocument);
                var operation = VectorMath.GetOperation(sourceDocument, angleReal[0].Id);

                ring_point = FindInnerFace(sourceDocument, firstModelPoint, operation, modelFaceIn, wokplaneIn);

                modelFaceNoEx = VectorMath.GetPlanarFace(sourceDocument, (ObjectId)ring_point.Start);
            }    

            if (modelFaceNoEx != null || wokplaneNoEx != null)
            {
                if (modelFaceIn != null || wokplaneIn != null)
                {
                    // Face geometry is preferred over the workplane when both resolve.
                    BaseSurface surfaceNoEx = null;

                    if (modelFaceNoEx != null)
                    {
                        surfaceNoEx = modelFaceNoEx.Geometry.Surface;
                    }
                    else if (wokplaneNoEx != null)
                    {
                        surfaceNoEx = wokplaneNoEx.Geometry.Surface;
                    }

                    foreach (var item in pathPoints)
                    {
                        var path = VectorMath.GetPoint(sourceDocument.GetObjectById((ObjectId)item.Id), sourceDocument);
                        if (path != null)
                        {
                            var axis = CreateAxis(modelFaceIn, wokplaneIn, path, modelFaceNoEx, wokplaneNoEx);

                            // Intersection with the axis line is limited to parameters from 0
                            // upward, so only hits along the axis direction count.
                            IntersectCurveSurfaceData m_CurveIntersectionData = surfaceNoEx.IntersectCurve(new LineCurve(axis), new Interval(0.0, double.MaxValue), false);

                            if (m_CurveIntersectionData != null && m_CurveIntersectionData.Length > 0)
                            {
                                List<BasePoint3D> intersectPoints = new List<BasePoint3D>();

                                for (uint i = 0; i < m_CurveIntersectionData.Length; i++)
                                {
                                    IntersectCurveSurfaceData.Intersection OurPoint = m_CurveIntersectionData[i];
                                    intersectPoints.Add(OurPoint.Coord);
                                }

                                if (intersectPoints.Count > 0)
                                {
                                    CoordinateNode3D pathPoint = new TFlex.Model.Model3D.CoordinateNode3D(sourceDocument);

                                    // When several hits exist, the maximum point under
                                    // BasePoint3D's ordering is kept.
                                    var intersectPointsMax = intersectPoints.Max();

                                    // Coordinates are divided by the unit-to-meter factor before
                                    // being assigned to the new node.
                                    pathPoint.X = intersectPointsMax.X / UnitScale.GetUnitToMeter(sourceDocument);
                                    pathPoint.Y = intersectPointsMax.Y / UnitScale.GetUnitToMeter(sourceDocument);
                                    pathPoint.Z = intersectPointsMax.Z / UnitScale.GetUnitToMeter(sourceDocument);

                                    pathPoint.Regenerate();

                                    // The new anchor keeps the original's ParentId, Offset and
                                    // Index but carries the id of the created node. Anchors
                                    // without a hit are left out, so the result may be shorter
                                    // than the input.
                                    butPathPoints.Add(new ItemState((ulong)pathPoint.ObjectId, item.ParentId, item.Offset, item.Index));
                                }
                            }
                        }
                    }
                }
            }

            return butPathPoints;
        }
        
        /// <summary>
        /// Создание точки пересечения с внутренней поверхностью (когда стенка профиля не задана)
        /// </summary>
        /// <param name="sourceDocument">Документ</param>
        /// <param name="firstModelPoint">Точка траектории</param>
        /// <param name="operation">Операция</param>
        /// <param name="modelFaceNoEx">Поверхность создания объекта</param>
        /// <param name="wokplaneNoEx">Рабочая плоскость создания объекта</param>
        static private ShiftState FindInnerFace(Document sourceDocument, ModelPoint3D firstModelPoint, Operation operation, ModelFace modelFaceNoEx, Workplane wokplaneNoEx)
        {
            // Search state: the best face so far and its score, which starts below any real
            // distance.
            ShiftState pointIx = null;

            ModelFace source = null;
            double value = double.MinValue;

            // Axis along the given face or workplane normal at the point, with no target face.
            var forDirections = VectorMath.BuildNormalAxis(modelFaceNoEx, wokplaneNoEx, firstModelPoint, null, null);

            foreach (var item in FragmentMath.FindBodiesContainingFaces(operation, modelFaceNoEx, null))
            {
                foreach (ModelFace face in item.Faces)
                {
                    if (face.Geometry.Surface != null)
                    {
                        // Each face of the bodies returned by FindBodiesContainingFaces is cut by
                        // the axis half-line, and its score is the distance from the point to its
                        // farthest hit.
                        var intersecedCoords = face.Geometry.Surface.IntersectCurve(new LineCurve(forDirections), new Interval(0.0, double.MaxValue), false);

                        if (intersecedCoords != null)
                        {
                            List<double> lengthsToPoints = new List<double>();

                            for (uint i = 0; i < intersecedCoords.Length; i++)
                            {
                                if (intersecedCoords[i] != null && intersecedCoords[i].Coord != null)
                                {
                                    lengthsToPoints.Add(firstModelPoint.Distance(intersecedCoords[i].Coord));

                                }
                            }

                            if (lengthsToPoints.Count == 0)
                            {
                                continue;
                            }

                            var lengthToFarthestPoint = lengthsToPoints.Max();

                            // Keeps the face with the largest score; faces whose farthest hits lie
                            // at 4 and 9 give the second. On a tie the earlier face is kept.
                            if (lengthToFarthestPoint > value)
                            {
                                value = lengthToFarthestPoint;

                                source = face;
                            }
                        }
                    }
                }
            }

            // Returns null when no face was hit, and callers then see no inner face.
            if (source != null)
            {
                // Built with kind Right, the face reference, the point reference and the operation
                // id, the same shape SetEndPlane stores.
                pointIx = new ShiftState(ShiftState.ShiftKind.Right, source.CreateReference().ObjectId, firstModelPoint.Reference.ObjectId, operation.ObjectId);
            }

            return pointIx;
        }

        /// <summary>
        /// Создание точки пересечения граней
        /// </summary>
        /// <param name="sourceDocument">Документ</param>
        /// <param name="firstModelPoint">Точка траектории</param>
        /// <param name="operation">Операция</param>
        /// <param name="allegedEdge">Горизонтальное ребро и начало сечений</param>
        /// <param name="refLCS">Система координат горизонтального ребра</param>
        /// <param name="firstModelRayPoint">Горизонтальное ребро - начало</param>
        /// <param name="finishModelRayPoint">Горизонтальное ребро - конец</param>
        /// <param name="modelFaceNoEx">Поверхность создания объекта</param>
        /// <param name="modelFaceIn">Объект, на котором будет располагаться создаваемый элемент</param>
        /// <param name="wokplaneNoEx">Рабочая плоскость создания объекта</param>
        /// <param name="wokplaneIn">Рабочая плоскость объекта, на котором будет располагаться создаваемый элемент</param>
        /// <param name="methodAngle">Тип задания тригонометрии</param>
        /// <param name="formatingMethod">Жесткая привязка сечения к операции</param>
        /// <param name="lengthOffSetY">Смещение массива сечений по вертикали</param>
        private static ProfileMetrics MeasureSectionByRay(Document sourceDocument, ModelPoint3D firstModelPoint, Operation operation, ModelEdge allegedEdge, LCS refLCS, ModelPoint3D firstModelRayPoint, ModelPoint3D finishModelRayPoint, ModelFace modelFaceNoEx, ModelFace modelFaceIn, Workplane wokplaneNoEx, Workplane wokplaneIn, Parameter methodAngle, int formatingMethod,
          double sizeLenght, double sizeHeight, ElementState corner, int cornerNumber, Parameter lengthOffSetY, Parameter lengthOffSetZ)
        {
            // Hit distances come from the operation's own ray test along the axis. A failed test
            // or an empty result yields an empty record that carries only the operation id.
            var axis = CreateAxis(modelFaceNoEx, wokplaneNoEx, firstModelPoint, modelFaceIn, wokplaneIn);

            List<double> lengthsToPoints = new List<double>();

            if(!Operation.RayTest(operation, firstModelPoint, axis.Direction, lengthsToPoints) || lengthsToPoints.Count == 0)
            {
                return new ProfileMetrics(0, (ulong)operation.ObjectId, 0, 0, 0, false, 0, new ElementState(), 0);
            }

            // The coordinate system is created before the face search, and a null system also
            // gives an empty record.
            LCS sectionPoint = CreateSectionLcs(sourceDocument, firstModelPoint, allegedEdge, refLCS, firstModelRayPoint, finishModelRayPoint, modelFaceNoEx, wokplaneNoEx, modelFaceIn, wokplaneIn,
               methodAngle, formatingMethod, lengthOffSetY, lengthOffSetZ);

            if (sectionPoint == null)
            {
                return new ProfileMetrics(0, (ulong)operation.ObjectId, 0, 0, 0, false, 0, new ElementState(), 0);
            }

            ModelFace modelFaceFrNoEx = null;
            // A supplied inner face is taken as the far face; otherwise the face at the largest
            // ray distance is searched for below.
            ModelFace modelFaceEnNoEx = modelFaceIn;

            var valueMins = lengthsToPoints.Min();
            var valueMax = lengthsToPoints.Max();

            bool flag;

            foreach (var item in FragmentMath.FindBodiesContainingFaces(operation, modelFaceNoEx, modelFaceIn))
            {
                foreach (ModelFace face in item.Faces)
                {
                    if (face != null)
                    {
                        var intersecedCoords = face.IntersectCurve(new LineCurve(axis), 0.0, double.MaxValue);

                        if (intersecedCoords != null)
                        {
                            for (var i = 0; i < intersecedCoords.Intersections.Count(); ++i)
                            {
                                var curLength = firstModelPoint.Distance(intersecedCoords.Intersections.ElementAt(i).IntersectionPoint);

                                // Faces are matched to the nearest and farthest ray distances
                                // within 1e-5, and the search stops once both faces are known.
                                if (Math.Abs(curLength - valueMins) < 1.0E-05)
                                {
                                    modelFaceFrNoEx = face;
                                }

                                if (modelFaceEnNoEx == null && Math.Abs(curLength - valueMax) < 1.0E-05)
                                {
                                    modelFaceEnNoEx = face;
                                }

                                if (modelFaceFrNoEx != null && modelFaceEnNoEx != null)
                                {
                                    break;
                                }
                            }

                            if (modelFaceFrNoEx != null && modelFaceEnNoEx != null)
                            {
                                break;
                            }
                        }
                    }
                }
                if (modelFaceFrNoEx != null && modelFaceEnNoEx != null)
                {
                    break;
                }
            }

            // A nearest hit farther than 1e-5 means the anchor is off the surface, so the system
            // is moved along X onto the nearest face and flag is false. A hit at the anchor sets
            // flag true.
            if (valueMins > 1.0E-05)
            {
                TransformationGroup transformations = sectionPoint.Transformations.AddBaseTransfGroup();

                sectionPoint.Transformations.SourceCSType = TransformationLCSType.tctGlobalCS;

                transformations.AddMoveToSurfaceTransf(TransformationCoordinate.tcX, modelFaceFrNoEx.Geometry.Surface);

                sectionPoint.Regenerate();

                flag = false;
            }
            else
            {
                flag = true;
            }

            // Length is capped by sizeLenght when an inner face exists and by the farthest hit
            // otherwise. With sizeLenght 10 and hits at 3 and 7, the length is (min(10, 7) - 3) =
            // 4.
            var dist = sizeLenght;
            if (modelFaceIn == null && wokplaneIn == null)
            {
                dist = valueMax;
            }

            ulong ElementID = 0;

            // The stamp is the far face's reference id, and zero when there is no far face.
            if (modelFaceEnNoEx != null)
            {
                var cross = modelFaceEnNoEx.CreateReference(sourceDocument);

                if(cross != null)
                {
                    ElementID = cross.ObjectId;
                }
            }

            // Distances are returned divided by the unit-to-meter factor.
            return new ProfileMetrics(sectionPoint.ObjectId, operation.ObjectId, (Math.Min(dist, valueMax) - valueMins) / UnitScale.GetUnitToMeter(sourceDocument), 
                valueMax / UnitScale.GetUnitToMeter(sourceDocument), sizeHeight, flag, ElementID, corner, cornerNumber);
        }

        private static ProfileMetrics MeasureSection(Document sourceDocument, ModelPoint3D firstModelPoint, Operation operation, ModelEdge allegedEdge, LCS refLCS, ModelPoint3D firstModelRayPoint, ModelPoint3D finishModelRayPoint, ModelFace modelFaceNoEx, ModelFace modelFaceIn, 
            Workplane wokplaneNoEx, Workplane wokplaneIn, Parameter methodAngle, int formatingMethod,
          double sizeLenght, double sizeHeight, ElementState corner, int cornerNumber, Parameter lengthOffSetY, Parameter lengthOffSetZ)
        {
            // Holds pairs of rounded distance and face for every planar face hit by the axis
            // half-line; notFound becomes true on the first hit.
            var lengthsToPoints = new List<Tuple<double, ModelFace>>();
            var notFound = false;

            var axis = CreateAxis(modelFaceNoEx, wokplaneNoEx, firstModelPoint, modelFaceIn, wokplaneIn);

            foreach (var item in FragmentMath.FindBodiesContainingFaces(operation, modelFaceNoEx, modelFaceIn))
            {
                foreach (ModelFace face in item.Faces)
                {
                    if (face.Geometry.Surface != null && face.Geometry.Surface is TFlex.Model.Model3D.Geometry.ModelPlaneSurface)
                    {
                        var intersecedCoords = face.Geometry.Surface.IntersectCurve(new LineCurve(axis), new Interval(0.0, double.MaxValue), false);
                
                        if (intersecedCoords != null)
                        {
                            for (uint i = 0; i < intersecedCoords.Length; i++)
                            {
                                if (intersecedCoords[i] != null && intersecedCoords[i].Coord != null)
                                {
                                    
                                    // Rounding to six decimals with banker's rounding lets equal
                                    // distances from different faces compare exactly.
                                    lengthsToPoints.Add(Tuple.Create(Math.Round(firstModelPoint.Distance(intersecedCoords[i].Coord), 6, MidpointRounding.ToEven), face));
                                    notFound = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!notFound || lengthsToPoints.Count == 0)
            {
                // No planar hit gives an empty record.
                return new ProfileMetrics(0, (ulong)operation.ObjectId, 0, 0, 0, false, 0, new ElementState(), 0);
            }

            var section_point_loc = CreateSectionLcs(sourceDocument, firstModelPoint, allegedEdge, refLCS, firstModelRayPoint, finishModelRayPoint, modelFaceNoEx, wokplaneNoEx, modelFaceIn, wokplaneIn,
               methodAngle, formatingMethod, lengthOffSetY, lengthOffSetZ);

            if (section_point_loc == null)
            {

                return new ProfileMetrics(0, (ulong)operation.ObjectId, 0, 0, 0, false, 0, new ElementState(), 0);
            }

            ModelFace modelFaceFrNoEx = null;
            ModelFace modelFaceEnNoEx = null;
            double valueMins = double.MaxValue;
            double value = double.MinValue;

            // Finds the nearest and farthest finite distances together with their faces. On ties
            // the first face wins; distances 2, 5, 8 give nearest 2 and farthest 8.
            for (var i = 0; i < lengthsToPoints.Count; i++)
            {
                if (!double.IsInfinity(lengthsToPoints[i].Item1))
                {
                    if (valueMins > lengthsToPoints[i].Item1)
                    {
                        valueMins = lengthsToPoints[i].Item1;
                        modelFaceFrNoEx = lengthsToPoints[i].Item2;
                    }

                    if (value < lengthsToPoints[i].Item1)
                    {
                        value = lengthsToPoints[i].Item1;
                        modelFaceEnNoEx = lengthsToPoints[i].Item2;
                    }
                }
            }

            // A supplied inner face overrides the farthest face. Without one, the farthest face
            // becomes the inner face used for the stamp and the gap.
            if (modelFaceIn != null)
            {
                modelFaceEnNoEx = modelFaceIn;
            }
            else
            {
                modelFaceIn = modelFaceEnNoEx;
            }

            bool flag;

            // Flag is true, and the system stays at the anchor, only for corner index 0 when the
            // nearest hit equals sizeHeight within 1e-5. In every other case the system is moved
            // along X onto the nearest face.
            if (Math.Abs(valueMins - sizeHeight) < 1.0E-05 && corner.Index == 0 )
            {
                flag = true;
            }
            else
            {

                TransformationGroup transformations = section_point_loc.Transformations.AddBaseTransfGroup();

                section_point_loc.Transformations.SourceCSType = TransformationLCSType.tctGlobalCS;

                transformations.AddMoveToSurfaceTransf(TransformationCoordinate.tcX, modelFaceFrNoEx.Geometry.Surface);

                section_point_loc.Regenerate();

                flag = false;

            }

            ulong ElementID = 0;

            // The stamp stays zero if no reference can be created for the inner face.
            if (modelFaceIn != null && modelFaceIn.CreateReference(sourceDocument) != null)
            {
                ElementID = modelFaceIn.CreateReference(sourceDocument).ObjectId;
            }

            var valueDist = 0.0;

            // The gap comes from ComputeIntersectionDistance when an inner face or workplane
            // exists; a result below 1e-5 falls back to the farthest hit.
            if (modelFaceIn != null || wokplaneIn != null)
            {
                valueDist = FragmentMath.ComputeIntersectionDistance(sourceDocument, firstModelPoint, modelFaceNoEx, modelFaceEnNoEx, wokplaneNoEx, wokplaneIn, null);
            }

            if (valueDist < 1.0E-05)
            {
                valueDist = value;
            }

            // With nearest 2 and farthest 8: a gap of 6 gives 6 - 2 = 4; a gap of 0 becomes 8,
            // giving 6; a gap of 1.5 gives -0.5, which is reset to 8 - 2 = 6 with the gap set to
            // 8.
            var dist = Math.Min(valueDist, value) - valueMins;

            if (dist < 1.0E-05)
            {
                dist = value - valueMins;

                valueDist = value;
            }

            // Length, gap and nearest distance are each divided by the unit-to-meter factor and
            // stored with the system id, operation id, flag, stamp, the corner and the anchor's
            // index.
            return new ProfileMetrics(section_point_loc.ObjectId, operation.ObjectId, dist / UnitScale.GetUnitToMeter(sourceDocument), valueDist / UnitScale.GetUnitToMeter(sourceDocument), valueMins / UnitScale.GetUnitToMeter(sourceDocument), flag, ElementID, corner, cornerNumber);
        }

        /// <summary>
        /// Tests the reversed direction on the operation, then recurses into parent objects that
        /// are operations other than itself. The first hit ends the search and leaves its distances
        /// in lengthsToPoints.
        /// </summary>
        private static bool RayTestWithParents(Operation operation, ModelPoint3D firstPathPoint, BaseDirection direction, List<double> lengthsToPoints)
        {
            if (operation != null)
            {
                if (Operation.RayTest(operation, firstPathPoint, direction * -1, lengthsToPoints))
                {
                    return true;
                }

                foreach (var parant in operation.Parents)
                {
                    if (parant.Object is TFlex.Model.Model3D.Operation && parant.Object as TFlex.Model.Model3D.Operation != operation)
                    {
                        if (RayTestWithParents(parant.Object as Operation, firstPathPoint, direction, lengthsToPoints)) return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Метод для позиционирования сечений в документе для создаваемого элемента
        /// </summary>
        /// <param name="sourceDocument">Документ</param>
        /// <param name="firstModelPoint">Начальная точка траектории для реза</param>
        /// <param name="allegedEdge">Горизонтальное ребро и начало сечений</param>
        /// <param name="allegedLCS">Система координат горизонтального ребра</param>
        /// <param name="firstModelRayPoint">Горизонтальное ребро - начало</param>
        /// <param name="finishModelRayPoint">Горизонтальное ребро - конец</param>
        /// <param name="modelFaceNoEx">Поверхность создания объекта</param>
        /// <param name="wokplaneNoEx">Рабочая плоскость создания объекта</param>
        /// <param name="typeMethod">Способ задания тригонометрии</param>
        /// <param name="formatingMethod">Жесткая привязка сечения к операции</param>
        /// <param name="lengthOffSetY">Вертикаьное смещение</param>
        /// <param name="lengthOffSetZ">Горизонтальное смещение</param>
        internal static LCS CreateSectionLcs(Document sourceDocument, ModelPoint3D firstModelPoint, ModelEdge allegedEdge, LCS allegedLCS, 
            ModelPoint3D firstModelRayPoint, ModelPoint3D finishModelRayPoint, ModelFace modelFaceNoEx, Workplane wokplaneNoEx,
            ModelFace modelFaceIn, Workplane wokplaneIn, Parameter typeMethod, int formatingMethod, Parameter lengthOffSetY, Parameter lengthOffSetZ)
        {
            // Without an anchor point the method returns null, and callers turn that into an empty
            // record.
            if (firstModelPoint == null)
            {
                return null;
            }

            // A points-based coordinate system placed at the anchor.
            var sectionPoint = new PointsLCS(sourceDocument);

            global::Dialogs.Model3DExtensions.ToPointsLcsFromPoint(sectionPoint, (BasePoint3D)firstModelPoint, true);
            sectionPoint.Regenerate();

            BaseDirection directionNoEx = null;

            // The normal of the start face, or of the workplane when there is no face, decides how
            // X is chosen; it may remain null.
            if (modelFaceNoEx != null)
            {
                directionNoEx = modelFaceNoEx.Geometry.PlaneDirection.NormalizedVector();
            }
            else if (wokplaneNoEx != null && (wokplaneNoEx.Geometry.Plane != null))
            {
                directionNoEx = wokplaneNoEx.Geometry.Plane.Normal.NormalizedVector();
            }

            if (allegedEdge != null && directionNoEx != null)
            {
                // An edge lying in the plane (direction perpendicular to the normal within 1e-5)
                // gives X directly; otherwise X comes from a system built between the edge's two
                // vertices.
                if (Math.Abs(VectorMath.Dot(allegedEdge.Geometry.LineDirection, directionNoEx)) < 1.0E-05)
                {
                    global::Dialogs.Model3DExtensions.ToPointsLcsXDirection(sectionPoint, allegedEdge.Geometry.LineDirection, true);
                }
                else
                {
                    LCS orConn = null;

                    var pointB = allegedEdge.Vertices[0].Point as ModelPoint3D;
                    var pointE = allegedEdge.Vertices[1].Point as ModelPoint3D;

                    // Both vertex points must be valid; if not, X is left unset.
                    if (pointB.Valid && pointE.Valid)
                    {
                        orConn = CreateAxisLcs(sourceDocument, (BasePoint3D)pointB, (BasePoint3D)pointE, modelFaceNoEx, wokplaneNoEx);
                    }

                    if (orConn != null)
                    {
                        global::Dialogs.Model3DExtensions.ToPointsLcsXDirection(sectionPoint, orConn.Geometry.DirectionX, true);
                    }
                }
            }
            else if (firstModelRayPoint != null && finishModelRayPoint != null)
            {
                // Without a usable edge or normal, the two ray points define X through a helper
                // system, which is marked auxiliary after use.
                var otherPointAxis = CreateAxisLcs(sourceDocument, (BasePoint3D)firstModelRayPoint, (BasePoint3D)finishModelRayPoint, modelFaceNoEx, wokplaneNoEx);

                global::Dialogs.Model3DExtensions.ToPointsLcsXDirection(sectionPoint, otherPointAxis.Geometry.DirectionX, true);

                otherPointAxis.Auxiliary = true;
            }
            else if(allegedLCS != null)
            {
                // Last fallback: the X direction of the picked coordinate system.
                global::Dialogs.Model3DExtensions.ToPointsLcsXDirection(sectionPoint, allegedLCS.Geometry.DirectionX, true);
            }


            if (modelFaceNoEx != null)
            {
                // Y follows the start plane's normal.
                global::Dialogs.Model3DExtensions.ToPointsLcsYDirection(sectionPoint, modelFaceNoEx.Geometry.PlaneDirection, true);
            }
            else if (wokplaneNoEx != null && (wokplaneNoEx.Geometry.Plane != null))
            {
                global::Dialogs.Model3DExtensions.ToPointsLcsYDirection(sectionPoint, wokplaneNoEx.Geometry.Plane.Normal, true);
            }


            sectionPoint.Regenerate();

            TransformationGroup transformations = sectionPoint.Transformations.AddBaseTransfGroup();

            sectionPoint.Transformations.SourceCSType = TransformationLCSType.tctGlobalCS;


            // Fixed rotations in global coordinates: 90° about Z and about X, then
            // 180·formatingMethod degrees about X, so 1 flips the system and 0 adds nothing.
            transformations.AddRotateTransf(TransformationCoordinate.tcZ, new Parameter(90));
            transformations.AddRotateTransf(TransformationCoordinate.tcX, new Parameter(90));
            transformations.AddRotateTransf(TransformationCoordinate.tcX, new Parameter(180 * formatingMethod));

            // The reversed normal at the anchor is tested against the inner face or workplane, and
            // a hit turns the system 180° about Z.
            Axis axis = new Axis((BasePoint3D)firstModelPoint, directionNoEx * -1);

           if (VectorMath.AxisHitsSurface(firstModelPoint, modelFaceIn, wokplaneIn, axis))
            {
                transformations.AddRotateTransf(TransformationCoordinate.tcZ, new Parameter(180));
            }

            // The Y move takes lengthOffSetZ and the Z move takes lengthOffSetY. MeasureSection
            // passes the entry's OffsetX as lengthOffSetY and OffsetY as lengthOffSetZ, so OffsetX
            // moves along Z and OffsetY along Y.
            transformations.AddMoveTransf(TransformationCoordinate.tcY, lengthOffSetZ);
            transformations.AddMoveTransf(TransformationCoordinate.tcZ, lengthOffSetY);
            // Last, the angle parameter rotates the system about X.
            transformations.AddRotateTransf(TransformationCoordinate.tcX, typeMethod);

            sectionPoint.Regenerate();

            return sectionPoint;
        }

        /// <summary>
        /// Метод для создания системы координат сечения относительно опорных точек
        /// </summary>
        /// <param name="sourceDocument">Документ</param>
        /// <param name="pointB">Начальная точка</param>
        /// <param name="pointE">Конечная точка</param>
        /// <param name="modelFaceNoEx">Объект, на котором будет располагаться создаваемый элемент(если не ошибки)</param>
        /// <param name="wokplaneNoEx">Рабочая плоскость объекта, на котором будет располагаться создаваемый элемент(если не ошибки)</param>
        static private LCS CreateAxisLcs(Document sourceDocument, BasePoint3D pointB, BasePoint3D pointE, ModelFace modelFaceNoEx, Workplane wokplaneNoEx)
        {
            // Either point being null gives null.
            if (pointB == null || pointE == null)
            {
                return null;
            }

            var otherPointAxis = new PointsLCS(sourceDocument);
            global::Dialogs.Model3DExtensions.ToPointsLcsFromPoint(otherPointAxis, pointB, true);

            // A face normal sets X, while a workplane normal sets Y instead; with neither, no
            // direction is set before the switch.
            if (modelFaceNoEx != null)
            {
                global::Dialogs.Model3DExtensions.ToPointsLcsXDirection(otherPointAxis, modelFaceNoEx.Geometry.PlaneDirection, true);
            }
            else if (wokplaneNoEx != null && (wokplaneNoEx.Geometry.Plane != null))
            {
                global::Dialogs.Model3DExtensions.ToPointsLcsYDirection(otherPointAxis, wokplaneNoEx.Geometry.Plane.Normal, true);
            }

            // After switching around Y, the Y axis is aimed at pointE and the axes are switched
            // around Z; callers read only the result's DirectionX.
            otherPointAxis.SwitchAroundY();

            global::Dialogs.Model3DExtensions.ToPointsLcsYPoint(otherPointAxis, pointE, true);

            otherPointAxis.SwitchAroundZ();

            otherPointAxis.Regenerate();

            return otherPointAxis;
        }

        /// <summary>
        /// Проверка корректного задания сечений
        /// </summary>
        /// <param name="modelPoint">Точка актуальной проверке</param>
        /// <param name="currentOperation">Операция документа </param>
        /// <param name="directionTest">Напрвление луча для расчетов</param>
        private bool IsPointOnOperation(BasePoint3D modelPoint, Operation currentOperation, BaseDirection directionTest)
        {
            List<double> lengthsToPoints = new List<double>();

            // True when the reversed-direction ray test hits and its nearest hit lies within 1e-5,
            // that is, the point lies on the operation.
            return TFlex.Model.Model3D.Operation.RayTest(currentOperation, modelPoint, directionTest * -1, lengthsToPoints) && lengthsToPoints.Min() < 1.0E-05;
        }

        /// <summary>
        /// Проверка введенных заполнителей в документе
        /// </summary>              
        public bool HasValidSetup()
        {
            // Needs anchors, an axis from the edge or coordinate-system id or from both ray
            // points, and a start plane with non-zero Start; corners are not checked here.
            if (_anchors != null && _anchors.Count > 0)
            {
                if ((_startRef != null && (_startRef.PrimaryValue != 0 || _startRef.SecondaryValue != 0)) || (_startPoint != 0 && _endPoint != 0))
                {
                    if (_startPlane != null)
                    {
                        if (_startPlane.Start != 0)
                        {
                            return true;      
                        }
                    }
                }
            }
            return false;
        }

        private bool CanBuild() 
        {
            // Adds the corner requirement, matching the guard at the start of BuildSections.
            return HasValidSetup() && _constraints != null && _constraints.Count > 0;
        }

        /// <summary>
        /// Проверка введенных заполнителей в документе для стенки
        /// </summary>              
        public bool HasBothPlanes()
        {
            // True only when both the start and the end plane carry a non-zero Start.
            return _startPlane != null && _startPlane.Start != 0 && _endPlane != null && _endPlane.Start != 0;
        }
    }
}
