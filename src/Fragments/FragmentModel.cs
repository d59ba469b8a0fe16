/*
 * Describes one joint of a fragment: its joint type with a localized label, a direction, a
 * position, the model object ids it covers, and start and end intervals with their limits. Values
 * are set through accessor methods, and only ApplyMode raises PropertyChanged. CollectOriginPoints
 * uses the stored ids to look up objects in a document and returns the origins of two named
 * coordinate systems inside each referenced fragment. AddObjectId extends the id list without
 * adding duplicates.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using App.Config;
using App.Geometry.Contracts;
using Localization;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Fragments
{
    /// <summary>
    /// Модель фрагмента соединения.
    /// </summary>
    public class FragmentModel : INotchItem, INotifyPropertyChanged
    {
        private string label;
        private JointType joint;
        private Direction direction;
        private int position;
        /// <summary>
        /// False until ApplyMode runs one of its listed cases; ApplyMode only ever sets it to true.
        /// </summary>
        private bool enabled;
        private CurveSampler primaryTarget;
        private CurveSampler secondaryTarget;
        private IDimensionSet source;
        /// <summary>
        /// Object ids, exposed through GetFlags and SetFlags. The array is replaced rather than
        /// edited in place, so an array returned earlier doesn't see later additions.
        /// </summary>
        private uint[] objectIds;
        private BaseInterval startInterval;
        private C.Axis2 startLimit;
        private BaseInterval endInterval;
        private C.Axis2 endLimit;

        public event PropertyChangedEventHandler PropertyChanged;

        public string GetLabel()
        {
            return label;
        }

        private void SetLabel(string value)
        {
            label = value;
        }

        public JointType GetJoint()
        {
            return joint;
        }

        private void SetJoint(JointType value)
        {
            joint = value;
        }

        public Direction GetDirection()
        {
            return direction;
        }

        public void SetDirection(Direction value)
        {
            direction = value;
        }

        public int GetPosition()
        {
            return position;
        }

        private void SetPosition(int value)
        {
            position = value;
        }

        public bool IsEnabled()
        {
            return enabled;
        }

        private void SetEnabled(bool value)
        {
            enabled = value;
        }

        public CurveSampler GetPrimaryTarget()
        {
            return primaryTarget;
        }

        private void SetPrimaryTarget(CurveSampler value)
        {
            primaryTarget = value;
        }

        public CurveSampler GetSecondaryTarget()
        {
            return secondaryTarget;
        }

        private void SetSecondaryTarget(CurveSampler value)
        {
            secondaryTarget = value;
        }

        public IDimensionSet GetOwner()
        {
            return source;
        }

        public void SetSource(IDimensionSet value)
        {
            source = value;
        }

        public uint[] GetFlags()
        {
            return objectIds;
        }

        private void SetFlags(uint[] value)
        {
            objectIds = value;
        }

        /// <summary>
        /// GetInterval and GetRange return the start values, and GetOffsetInterval and
        /// GetOffsetRange return the end values, each set by the matching Set method.
        /// </summary>
        public BaseInterval GetInterval()
        {
            return startInterval;
        }

        public void SetStartInterval(BaseInterval value)
        {
            startInterval = value;
        }

        public C.Axis2 GetRange()
        {
            return startLimit;
        }

        public void SetStartLimit(C.Axis2 value)
        {
            startLimit = value;
        }

        public BaseInterval GetOffsetInterval()
        {
            return endInterval;
        }

        public void SetEndInterval(BaseInterval value)
        {
            endInterval = value;
        }

        public C.Axis2 GetOffsetRange()
        {
            return endLimit;
        }

        public void SetEndLimit(C.Axis2 value)
        {
            endLimit = value;
        }

        /// <summary>
        /// The ids are copied into a new array, so later changes to the source sequence don't
        /// affect the model. Position can only be set here, and the owner starts as a new
        /// App.Fragments.ParameterSet.
        /// </summary>
        public FragmentModel(int position, IEnumerable<uint> ids)
        {
            SetPosition(position);
            SetFlags(ids.ToArray());
            SetSource(new App.Fragments.ParameterSet());
        }

        /// <summary>
        /// Собираем начала систем координат фрагментов документа.
        /// </summary>
        /// <param name="document">Документ.</param>
        /// <returns></returns>
        public BasePoint3D[] CollectOriginPoints(Document document)
        {
            var points = new List<BasePoint3D>();
            var objects = new List<ModelObject>();
            // Ids the document can no longer resolve are skipped without any report.
            foreach (var id in GetFlags())
            {
                var obj = document.GetObjectById((ObjectId)id);
                if (obj != null)
                {
                    objects.Add(obj);
                }
            }

            foreach (var obj in objects)
            {
                // Non-fragment objects add nothing. Each fragment adds zero, one or two points,
                // the first name before the second. For example, ids 10, 11 and 12, where 11 is
                // missing, 12 is not a fragment and 10 holds both systems, yield two points, both
                // from 10.
                var fragment = obj as Fragment3D;
                if (fragment != null)
                {
                    var first = fragment.Reference.FindByName(TextResources.LabelSix);
                    var second = fragment.Reference.FindByName(TextResources.LabelSeven);
                    // A name that resolves to something other than an LCS is ignored.
                    var firstLcs = first as LCS;
                    if (firstLcs != null)
                    {
                        points.Add(firstLcs.Geometry.Origin);
                    }

                    var secondLcs = second as LCS;
                    if (secondLcs != null)
                    {
                        points.Add(secondLcs.Geometry.Origin);
                    }
                }
            }

            return points.ToArray();
        }

        /// <summary>
        /// The joint is stored before the switch, so even an unlisted mode is kept. Such a mode
        /// leaves the previous label and enabled state in place.
        /// </summary>
        public void ApplyMode(JointType mode)
        {
            SetJoint(mode);
            switch (mode)
            {
                case JointType.Miter:
                    SetLabel(ResourceStrings2.LocalizedString0342());
                    SetEnabled(true);
                    break;
                case JointType.Butt:
                    SetLabel(ResourceStrings2.LocalizedString0322());
                    SetEnabled(true);
                    break;
                case JointType.ReverseButt:
                    SetLabel(ResourceStrings2.LocalizedString0332());
                    SetEnabled(true);
                    break;
                case JointType.None:
                    SetLabel(ResourceStrings2.LocalizedString0292());
                    SetEnabled(true);
                    break;
            }

            // Raised once per call, even when the mode didn't change, with a property name taken
            // from resources. With no subscribers, the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(ResourceStrings.LookupString4209()));
        }

        public void ReadStream(Stream stream)
        {
        }

        public void WriteStream(Stream stream)
        {
        }

        /// <summary>
        /// Works on a list copy and stores it back as a new array, and an id already present is not
        /// added again. For example, ids 5, 7 plus 7 stay 5, 7, while plus 9 they become 5, 7, 9.
        /// </summary>
        public void AddObjectId(uint id)
        {
            var ids = GetFlags().ToList();
            if (!ids.Contains(id))
            {
                ids.Add(id);
            }

            SetFlags(ids.ToArray());
        }
    }
}
