/*
 * Keeps a list of CurveRange items filled once in the constructor, exposing their count and a new
 * array on each read.
 */
using System.Collections.Generic;

namespace Core
{
    public class CurveSet
    {
        public CurveRange[] Curves => curves.ToArray();
        public int CurveCount => curves.Count;
        private List<CurveRange> curves = new List<CurveRange>();
        public CurveSet(CurveRange[] items)
        {
            curves.Clear();
            curves.AddRange(items);
        }
    }
}
