/*
 * Holds the object ids for one geometry feature, resolves them to model objects in the document,
 * builds a main and an optional secondary sketch fragment at a computed coordinate system, and can
 * subtract the main fragment's operation from a base operation. BuildResults resolves the ids,
 * chooses the coordinate system and builds the fragments, and it only runs while the document is
 * changing. GetResults builds once, then chains a boolean difference whose result id replaces
 * _resultId. Calls to the setters for ids, context and settings must come before a build, because
 * ResolveObjects and ComputeLcs read them.
 */
using Paths;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using a;
using App.Config;
using App.Dialogs;
using Dimensioning;
using Localization2;

namespace App.Ranges
{
    public class GeometryFeature
    {
        private PatternSettings _context;

        private ModelPoint3D _startPoint;

        private LCS _startLcs;

        private ModelEdge _edge;

        private LCS _endLcs;

        private ModelPoint3D _pointA;

        private ModelPoint3D _pointB;

        private ModelFace _faceA;

        private ModelFace _faceB;

        private Workplane _workplaneA;

        private Workplane _workplaneB;

        private Operation _operation;

        private ulong _startPointId;

        private ulong _edgeId;

        private ulong _endLcsId;

        private ulong _pointAId;

        private ulong _pointBId;

        private ulong _faceAId;

        private ulong _faceBId;

        private ulong _operationId;

        private ulong _resultId;

        /// <summary>
        /// Coordinate system both fragments are built in. It stays null until ComputeLcs finds a
        /// start LCS or a start point, and while it is null neither fragment builder produces
        /// anything.
        /// </summary>
        private LCS _lcs;

        private SketchElement _mainFragment;

        private SketchElement _secondaryFragment;

        private string _featureName;

        private Document _document;

        /// <summary>
        /// Set only when at least one fragment was produced, so GetResults keeps rebuilding on each
        /// call until a build yields something.
        /// </summary>
        private bool _isBuilt;

        private ItemStyle _sink;

        private DimensionSettings _settings;

        private Parameter _parameterA;

        private Parameter _parameterB;

        private Parameter _parameterC;

        private double _tolerance;

        private bool _hasSecondary;

        private int _resultCount;

        private ReadOnlyCollection<SketchElement> _mainResults;

        private ReadOnlyCollection<SketchElement> _secondaryResults;

        private ElementState _options;

        public PatternSettings GetContext()
        {
            return _context;
        }

        public void SetContext(PatternSettings value)
        {
            _context = value;
        }

        public string GetFeatureName()
        {
            return _featureName;
        }

        public void SetFeatureName(string value)
        {
            _featureName = value;
        }

        public ulong GetResultId()
        {
            return _resultId;
        }

        public void SetResultId(ulong value)
        {
            _resultId = value;
        }

        public ulong GetOperationId()
        {
            return _operationId;
        }

        public ItemStyle GetSink()
        {
            return _sink;
        }

        public void SetSink(ItemStyle value)
        {
            _sink = value;
        }

        public DimensionSettings GetSettings()
        {
            return _settings;
        }

        public void SetSettings(DimensionSettings value)
        {
            _settings = value;
        }

        public Parameter GetParameterA()
        {
            return _parameterA;
        }

        public void SetParameterA(Parameter value)
        {
            _parameterA = value;
        }

        public Parameter GetParameterB()
        {
            return _parameterB;
        }

        public void SetParameterB(Parameter value)
        {
            _parameterB = value;
        }

        public Parameter GetParameterC()
        {
            return _parameterC;
        }

        public void SetParameterC(Parameter value)
        {
            _parameterC = value;
        }

        public double GetTolerance()
        {
            return _tolerance;
        }

        public void SetTolerance(double value)
        {
            _tolerance = value;
        }

        public bool GetHasSecondary()
        {
            return _hasSecondary;
        }

        public void SetHasSecondary(bool value)
        {
            _hasSecondary = value;
        }

        public int GetResultCount()
        {
            return _resultCount;
        }

        public void SetResultCount(int value)
        {
            _resultCount = value;
        }

        public ReadOnlyCollection<SketchElement> GetMainResults()
        {
            return _mainResults;
        }

        public void SetMainResults(ReadOnlyCollection<SketchElement> value)
        {
            _mainResults = value;
        }

        public ReadOnlyCollection<SketchElement> GetSecondaryResults()
        {
            return _secondaryResults;
        }

        public void SetSecondaryResults(ReadOnlyCollection<SketchElement> value)
        {
            _secondaryResults = value;
        }

        public ElementState GetOptions()
        {
            return _options;
        }

        public void SetOptions(ElementState value)
        {
            _options = value;
        }

        public GeometryFeature(Document document)
        {
            _document = document;
            // A new feature starts with the default designation as its name and with secondary
            // fragments enabled.
            _featureName = StandardDesignations.SecondStandardText;
            _isBuilt = false;
            SetHasSecondary(true);
        }

        public void SetStartPointId(ulong id)
        {
            _startPointId = id;
        }

        public void SetEdgeId(ulong id)
        {
            _edgeId = id;
        }

        public void SetEndLcsId(ulong id)
        {
            _endLcsId = id;
        }

        public void SetPointAId(ulong id)
        {
            _pointAId = id;
        }

        public void SetPointBId(ulong id)
        {
            _pointBId = id;
        }

        public void SetFaceAId(ulong id)
        {
            _faceAId = id;
        }

        public void SetFaceBId(ulong id)
        {
            _faceBId = id;
        }

        /// <summary>
        /// Setting the base operation also resets the chain: _resultId equals _operationId again,
        /// so the next CreateBooleanOperation subtracts from the base operation and not from an
        /// earlier difference.
        /// </summary>
        public void SetOperationId(ulong id)
        {
            _resultId = (_operationId = id);
        }

        /// <summary>
        /// The start point id is looked up both as an LCS and as a point, and each face id both as
        /// a planar face and as a workplane. ComputeLcs then uses whichever lookup found something.
        /// </summary>
        private void ResolveObjects()
        {
            _startLcs = VectorMath.GetLcs(_document, (ObjectId)_startPointId);
            _startPoint = UnitScale.GetPoint(_document, (ObjectId)_startPointId);
            _edge = VectorMath.GetLinearEdge(_document, _edgeId);
            _endLcs = VectorMath.GetLcs(_document, (ObjectId)_endLcsId);
            _pointA = UnitScale.GetPoint(_document, (ObjectId)_pointAId);
            _pointB = UnitScale.GetPoint(_document, (ObjectId)_pointBId);
            _faceA = VectorMath.GetPlanarFace(_document, (ObjectId)_faceAId);
            _faceB = VectorMath.GetPlanarFace(_document, (ObjectId)_faceBId);
            _workplaneA = VectorMath.GetWorkplane(_document, (ObjectId)_faceAId);
            _workplaneB = VectorMath.GetWorkplane(_document, (ObjectId)_faceBId);
            _operation = VectorMath.GetOperation(_document, _operationId);
        }

        private SketchElement BuildMainFragment()
        {
            if (_lcs == null)
            {
                return null;
            }
            // The label depends on the context geometry: closed takes the first standard
            // designation, otherwise editable takes the second, and any other case keeps the
            // cached resource text.
            string text = ResourceStrings.CachedText004();
            if (_context.Geometry().IsClosed())
            {
                text = StandardDesignations.FirstStandardText;
            }
            else if (_context.Geometry().IsEditable())
            {
                text = StandardDesignations.SecondStandardText;
            }
            // The combined designation passed first is the only argument that differs from
            // BuildSecondaryFragment; the sheet thickness comes from the context header.
            return FragmentBuilder.BuildFragment(StandardDesignations.FirstCombinedText, _document, text, _lcs, _context, GetParameterA(), GetSink(), GetSettings(), GetParameterB(), _context.Header().SheetThickness(), GetParameterC());
        }

        private SketchElement BuildSecondaryFragment()
        {
            if (_lcs == null)
            {
                return null;
            }
            string text = ResourceStrings.CachedText004();
            if (_context.Geometry().IsClosed())
            {
                text = StandardDesignations.FirstStandardText;
            }
            else if (_context.Geometry().IsEditable())
            {
                text = StandardDesignations.SecondStandardText;
            }
            return FragmentBuilder.BuildFragment(StandardDesignations.SecondCombinedText, _document, text, _lcs, _context, GetParameterA(), GetSink(), GetSettings(), GetParameterB(), _context.Header().SheetThickness(), GetParameterC());
        }

        private double ParseDouble(string text)
        {
            return FragmentMath.ParseDoubleInvariant(text);
        }

        private void ComputeLcs()
        {
            // A start LCS takes priority over a start point. When both are null, _lcs is left with
            // whatever value it already held.
            if (_startLcs != null)
            {
                _lcs = _startLcs;
            }
            else if (_startPoint != null)
            {
                _lcs = ConstraintSolver.CreateSectionLcs(_document, _startPoint, _edge, _endLcs, _pointA, _pointB, _faceA, _workplaneA, _faceB, _workplaneB, _context.BaseValue(), _context.RowIndex, GetSettings().OffsetX, GetSettings().OffsetY);
            }
        }

        public ReadOnlyCollection<SketchElement> BuildResults(Document document, bool withSecondary)
        {
            // The method returns null and changes nothing unless a document is given and it is in
            // a changing state.
            if (document == null || !document.IsChanging())
            {
                return null;
            }
            List<SketchElement> list = new List<SketchElement>();
            // The read-only collection wraps the list, so fragments added to the list below also
            // show up through GetMainResults.
            SetMainResults(new ReadOnlyCollection<SketchElement>(list));
            SetSecondaryResults(null);
            ResolveObjects();
            ComputeLcs();
            // The main fragment is built when the options are visible, or the context is hidden or
            // disabled. Otherwise _mainFragment keeps whatever it held from an earlier build.
            if (GetOptions().IsVisible || !_context.IsVisible || !_context.IsEnabled)
            {
                _mainFragment = BuildMainFragment();
            }
            if (withSecondary && GetHasSecondary())
            {
                _secondaryFragment = BuildSecondaryFragment();
            }
            else
            {
                _secondaryFragment = null;
            }
            if (_mainFragment != null)
            {
                _isBuilt = true;
                list.Add(_mainFragment);
            }
            if (_secondaryFragment != null)
            {
                _isBuilt = true;
                list.Add(_secondaryFragment);
                // The secondary fragment goes into the main list, and the fragments derived from
                // it go into the secondary results.
                SetSecondaryResults(BuildSecondaryFragments(withSecondary, _secondaryFragment));
            }
            List<SketchElement> list2 = new List<SketchElement>();
            if (GetMainResults() != null && GetMainResults().Count > 0)
            {
                list2.AddRange(GetMainResults());
            }
            // The returned collection is a copy of the main results, so later changes to the
            // internal list do not reach the caller.
            return new ReadOnlyCollection<SketchElement>(list2);
        }

        public ReadOnlyCollection<SketchElement> GetResults(Document document, bool withSecondary)
        {
            List<SketchElement> list = new List<SketchElement>();
            if (!_isBuilt)
            {
                BuildResults(document, withSecondary);
            }
            // The same visibility test as in BuildResults decides whether a new difference is
            // chained. CreateBooleanOperation is called for its effect on _resultId.
            if (GetOptions().IsVisible || !_context.IsVisible || !_context.IsEnabled)
            {
                CreateBooleanOperation();
            }
            if (GetMainResults() != null && GetMainResults().Count > 0)
            {
                list.AddRange(GetMainResults());
            }
            if (GetSecondaryResults() != null && GetSecondaryResults().Count > 0)
            {
                list.AddRange(GetSecondaryResults());
            }
            return new ReadOnlyCollection<SketchElement>(list);
        }

        private SketchElement CreateBooleanOperation()
        {
            if (_mainFragment == null || _mainFragment.Operation == null)
            {
                return null;
            }
            BooleanOperation booleanOperation = new BooleanOperation(_document);
            if (_mainFragment != null && _mainFragment.Operation != null)
            {
                // The first operand is the previous result when one exists, otherwise the base
                // operation. For example, with _operationId 10 and _resultId 10, the first call
                // subtracts from operation 10 and stores the new id, say 25, and the next call
                // subtracts from 25.
                if (_resultId != _operationId)
                {
                    Operation operation = VectorMath.GetOperation(_document, _resultId);
                    booleanOperation.FirstOperands.Add(operation);
                }
                else
                {
                    booleanOperation.FirstOperands.Add(_operation);
                }
                booleanOperation.SecondOperands.Add(_mainFragment.Operation);
                booleanOperation.Function = BooleanOperation.FunctionType.Difference;
                booleanOperation.Regenerate(false);
                _resultId = (ulong)booleanOperation.ObjectId;
            }
            return new BooleanOperationItem(booleanOperation);
        }

        private ReadOnlyCollection<SketchElement> BuildSecondaryFragments(bool withSecondary, SketchElement fragment)
        {
            List<SketchElement> list = new List<SketchElement>();
            if (!GetHasSecondary() || !withSecondary)
            {
                return new ReadOnlyCollection<SketchElement>(list);
            }
            // The column index is passed on as a flag that is true only for column 1.
            return FragmentBuilder.BuildFragmentsForOperation(_document, fragment, _context.Header(), _context.Layout(), GetParameterB(), GetSink(), _context.ColumnIndex == 1, GetTolerance(), _context.Style, GetOptions().Index);
        }

        /// <summary>
        /// Only the start point, edge and face A ids are required; for example start 5, edge 7,
        /// face A 0 gives false, whatever the other ids hold.
        /// </summary>
        public bool HasAllIds()
        {
            if (_startPointId != 0 && _edgeId != 0 && _faceAId != 0)
            {
                return true;
            }
            return false;
        }
    }
}
