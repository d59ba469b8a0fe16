/*
 * Holds a profile's contours keyed by integers and offers views of them. The frame contour (kind
 * Empty, as added by ProfileBuilder) supplies Maximum and Minimum, and it is left out of generated
 * outlines and described chains unless requested. Draw renders every segment, frame included.
 * Contours are added with Add under the next free key, and Clone and CopyTo make copies whose keys
 * are renumbered from zero.
 */
namespace Shapes
{
    using System.Collections.Generic;
    using System.Linq;
    using TFlex;
    using TFlex.Model;
    using TFlex.Model.Model2D;
    using TFlex.Model.Model3D.Geometry;
    using TFlex.Drawing;
    using Geometry2;
    using Contour = Geometry2.Contour;

    /// <summary>
    /// Contours of a profile, including the rectangular frame built around the largest contour
    /// </summary>
    public class ProfileCollection : IMeasurable
    {
        private ItemFlags owner;

        /// <summary>
        /// Height of the frame
        /// </summary>
        public double Maximum()
        {
            double result;
            result = 0.0;
            // Returns the bounds height of the first Empty contour found, or 0 when there is no
            // frame.
            foreach (KeyValuePair<int, Contour> item in regions)
            {
                if (item.Value.Kind() == Contour.ContourKind.Empty)
                {
                    result = item.Value.Bounds().Height;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Width of the frame
        /// </summary>
        public double Minimum()
        {
            double result;
            result = 0.0;
            // Same scan as Maximum, but returns the width.
            foreach (KeyValuePair<int, Contour> item in regions)
            {
                if (item.Value.Kind() == Contour.ContourKind.Empty)
                {
                    result = item.Value.Bounds().Width;
                    break;
                }
            }

            return result;
        }

        public ItemFlags Owner
        {
            get => owner;
            internal set
            {
                owner = value;
            }
        }

        internal Dictionary<int, Contour> Regions
        {
            get => regions;
        }

        /// <summary>
        /// Add a contour under the next free key
        /// </summary>
        /// <param name="contour">Contour</param>
        public void Add(Contour contour)
        {
            // The next key is one past the largest existing key, not the count, so gaps stay. Keys
            // {0, 2} give 3, and an empty collection gives 0.
            int maxKey = -1;
            foreach (int key in regions.Keys)
            {
                if (key > maxKey)
                {
                    maxKey = key;
                }
            }

            regions.Add(maxKey + 1, contour);
        }

#region Ctor&Dtor
        /// <summary>
        /// Contours by key
        /// </summary>
        private Dictionary<int, Contour> regions = new Dictionary<int, Contour>();

        /// <summary>
        /// Profile from contours
        /// </summary>
        /// <param name="pModel">Contours by key</param>
        internal ProfileCollection(Dictionary<int, Contour> pModel)
        {
            // Keeps the caller's dictionary itself, so later Add calls change that same
            // dictionary.
            regions = pModel;
        }

        /// <summary>
        /// Profile from contours
        /// </summary>
        /// <param name="pOutlines">Contours of objects</param>
        public ProfileCollection(List<Contour> pOutlines)
        {
            // regions already holds an empty dictionary from its initializer, so the contours get
            // keys 0, 1, 2, … in list order.
            foreach (Contour outline in pOutlines)
            {
                Add(outline);
            }
        }
#endregion ctor

        public Outline[] GetOutlines(Document pDocument, Page pCurPage, bool pGetFrame = false)
        {
            List<Outline> list;
            list = new List<Outline>();
            foreach (KeyValuePair<int, Contour> item in regions)
            {
                // Non-frame contours always produce outlines, and the frame does only when
                // pGetFrame is true.
                if (item.Value.Kind() != Contour.ContourKind.Empty)
                {
                    Outline[] collection = item.Value.CreateOutlines(pDocument, pCurPage);
                    list.AddRange(collection);
                }
                else if (pGetFrame)
                {
                    Outline[] collection2 = item.Value.CreateOutlines(pDocument, pCurPage);
                    list.AddRange(collection2);
                }
            }

            return list.ToArray();
        }

        public Outline[] GetOutlines(Document document, Page currentPage, Frame2D frame, bool getFrame = false)
        {
            List<Outline> list;
            list = new List<Outline>();
            foreach (KeyValuePair<int, Contour> item in regions)
            {
                if (item.Value.Kind() != Contour.ContourKind.Empty)
                {
                    // Same filtering, with frame passed through so each contour places its
                    // outlines through it.
                    Outline[] collection = item.Value.CreateOutlines(document, currentPage, frame);
                    list.AddRange(collection);
                }
                else if (getFrame)
                {
                    Outline[] collection2 = item.Value.CreateOutlines(document, currentPage, frame);
                    list.AddRange(collection2);
                }
            }

            return list.ToArray();
        }

        public void Draw(TFlex.Drawing.Graphics pGraphics, BaseInterval interval = null)
        {
            // Flattens all contours, frame included. The interval parameter is not used, and
            // passing null draws each segment in full.
            foreach (Segment value in regions.Values.SelectMany((Contour item) => item.Segments().Values))
            {
                value.Draw(pGraphics, null);
            }
        }

        public Segment.SegmentChain[] Describe(PlaneProjector pTrans, bool pDrawingFrame = false)
        {
            List<Segment.SegmentChain> list;
            list = new List<Segment.SegmentChain>();
            foreach (KeyValuePair<int, Contour> item in regions)
            {
                // The frame is included only when pDrawingFrame is set. The non-short-circuit |
                // evaluates both sides, which has no effect here.
                if ((item.Value.Kind() != Contour.ContourKind.Empty) | pDrawingFrame)
                {
                    Segment.SegmentChain item2;
                    item2 = item.Value.Build(pTrans);
                    // AssignIntervals and Tolerance(0.7) run after Build, so the chain added to
                    // the list was built before they apply.
                    item.Value.AssignIntervals();
                    item.Value.Tolerance(0.7);
                    list.Add(item2);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Make a copy of the profile
        /// </summary>
        /// <returns>Copy of the profile</returns>
        public ProfileCollection Clone()
        {
            Dictionary<int, Contour> dictionary;
            dictionary = new Dictionary<int, Contour>();
            foreach (KeyValuePair<int, Contour> item in regions)
            {
                Contour copy;
                copy = item.Value.Clone();
                // Keys are renumbered by count, so any gaps in the source keys disappear in the
                // copy.
                dictionary.Add(dictionary.Count, copy);
            }

            return new ProfileCollection(dictionary);
        }

        /// <summary>
        /// Make a copy of the contours and assign it to the given profile
        /// </summary>
        public void CopyTo(ProfileCollection target)
        {
            Dictionary<int, Contour> dictionary;
            dictionary = new Dictionary<int, Contour>();
            foreach (KeyValuePair<int, Contour> item in regions)
            {
                Contour copy;
                copy = item.Value.Clone();
                dictionary.Add(dictionary.Count, copy.Clone());
            }

            // The target's previous contours are replaced, not merged.
            target.regions = dictionary;
        }
    }
}
