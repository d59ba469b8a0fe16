/*
 * Holds the intersection points found for one reference frame and picks the nearest or farthest of
 * them. Each point is ranked by the value frame.AngleOf returns for it: nearest takes the smallest
 * value and farthest the largest. The search mode decides whether negative values count. Auto
 * accepts only non-negative values, except that any sign counts when the frame's kind is YuPoint.
 * If no point qualifies, or the set is empty, the searches return null.
 */
using System.Collections.Generic;

namespace Core
{
    public class IntersectionSet : IEnumerable<IntersectionPoint>
    {
        public AxisFrame Frame => frame.Copy();
        public int Count => points.Count;
        private List<IntersectionPoint> points = new List<IntersectionPoint>();
        /// <summary>
        /// Copies the source sequence into a private list once, so later changes to the source
        /// collection do not affect the set. The frame is kept as given.
        /// </summary>
        public IntersectionSet(IEnumerable<IntersectionPoint> source, AxisFrame frame)
        {
            this.frame = frame;
            foreach (var p in source)
            {
                points.Add(p);
            }
        }
        public IEnumerator<IntersectionPoint> GetEnumerator()
        {
            return points.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return points.GetEnumerator();
        }
        /// <summary>
        /// Example with values −0.5, 1.2 and 0.3 on a Circle frame: Auto and NonNegative return the
        /// 0.3 point, and Unrestricted returns the −0.5 point. Because the test is &lt;=, the last
        /// of several equal values wins.
        /// </summary>
        public IntersectionPoint FindNearest(SearchMode mode = SearchMode.Auto)
        {
            switch (mode)
            {
                case SearchMode.Unrestricted:
                    return FindNearestOriented(false);
                case SearchMode.NonNegative:
                    return FindNearestOriented(true);
                default:
                    IntersectionPoint _result = null;
                    var _min = double.MaxValue;
                    var _enum = GetEnumerator();
                    while (_enum.MoveNext())
                    {
                        var _curnt = _enum.Current;
                        var _l = frame.AngleOf(_curnt);
                        if (_l >= 0 || frame.Kind == CurveKind2.YuPoint)
                        {
                            if (_l <= _min)
                            {
                                _min = _l;
                                _result = _curnt;
                            }
                        }
                    }
                    return _result;
            }
        }
        /// <summary>
        /// The minimum starts at double.MaxValue, so any finite qualifying value replaces it and a
        /// single qualifying point is enough for a non-null result.
        /// </summary>
        public IntersectionPoint FindNearestOriented(bool nonNegative = true)
        {
            IntersectionPoint _result = null;
            var _min = double.MaxValue;
            var _enum = GetEnumerator();
            while (_enum.MoveNext())
            {
                var _curnt = _enum.Current;
                var _l = frame.AngleOf(_curnt);
                if (nonNegative)
                {
                    if (_l >= 0 && _l <= _min)
                    {
                        _min = _l;
                        _result = _curnt;
                    }
                }
                else
                {
                    if (_l <= _min)
                    {
                        _min = _l;
                        _result = _curnt;
                    }
                }
            }

            return _result;
        }
        /// <summary>
        /// Mirrors FindNearest but keeps the largest value. For −0.5, 1.2 and 0.3 every mode
        /// returns the 1.2 point. Ties also go to the last point, since the test is &gt;=.
        /// </summary>
        public IntersectionPoint FindFarthest(SearchMode mode = SearchMode.Auto)
        {
            switch (mode)
            {
                case SearchMode.Unrestricted:
                    return FindFarthestOriented(false);
                case SearchMode.NonNegative:
                    return FindFarthestOriented(true);
                default:
                    IntersectionPoint _result = null;
                    var _max = double.MinValue;
                    var _enum = GetEnumerator();
                    while (_enum.MoveNext())
                    {
                        var _curnt = _enum.Current;
                        var _l = frame.AngleOf(_curnt);
                        if (_l >= 0 || frame.Kind == CurveKind2.YuPoint)
                        {
                            if (_l >= _max)
                            {
                                _max = _l;
                                _result = _curnt;
                            }
                        }

                    }
                    return _result;
            }
        }
        /// <summary>
        /// The maximum starts at double.MinValue, the most negative finite double, so in
        /// unrestricted mode any finite value can become the maximum.
        /// </summary>
        public IntersectionPoint FindFarthestOriented(bool nonNegative = true)
        {
            IntersectionPoint _result = null;
            var _max = double.MinValue;
            var _enum = GetEnumerator();
            while (_enum.MoveNext())
            {
                var _curnt = _enum.Current;
                var _l = frame.AngleOf(_curnt);
                if (nonNegative)
                {
                    if (_l >= 0 && _l >= _max)
                    {
                        _max = _l;
                        _result = _curnt;
                    }
                }
                else
                {
                    if (_l >= _max)
                    {
                        _max = _l;
                        _result = _curnt;
                    }
                }
            }
            return _result;
        }
        /// <summary>
        /// The values are numbered explicitly, and Auto is the default mode for both FindNearest
        /// and FindFarthest.
        /// </summary>
        public enum SearchMode
        {
            /// <summary>
            /// Без учета знака
            /// </summary>
            Unrestricted = 0,
            /// <summary>
            /// Только неотрицательные значения
            /// </summary>
            NonNegative = 1,
            /// <summary>
            /// Неотрицательные значения, для прямой без учета знака
            /// </summary>
            Auto = 2
        }
        /// <summary>
        /// Assigned only in the constructor, and used by every search to rank points.
        /// </summary>
        private AxisFrame frame;
    }
}
