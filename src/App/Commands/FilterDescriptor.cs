/*
 * Defines the contract a filter kind must meet, and the event data for an object that passes
 * selection. A descriptor gives its name, a Guid and the object types it covers, tests objects
 * with Matches, and yields presentations and parameters for an object. FilterSelectedEventArgs
 * pairs the host's selection arguments with an object type, a handle and an enabled flag that
 * handlers can clear.
 */
using H;
using System;
using System.Drawing;
using TFlex.Command;
using TFlex.Model;

namespace App.Commands
{
    public abstract class FilterDescriptor
    {
        public abstract String Name { get; }
        public abstract Guid Guid { get; }
        public abstract TFlex.Model.ObjectType[] ObjectTypes { get; }
        public abstract Boolean Matches(ModelObject InObject);
        public abstract T GetPresentation<T>(ModelObject InObject) where T : class;
        public abstract T GetPresentationAt<T>(ModelObject InObject, Double InX, Double InY) where T : class;
        public abstract ObjectHandle GetParameters(ModelObject InObject);
        public abstract System.Drawing.Icon Icon();
    }

    public class FilterSelectedEventArgs : EventArgs
    {
        private SelectEventArgs mEventArgs;
        private ObjectHandle mInfo;
        private TFlex.Model.ObjectType mType;
        private Boolean mSuits;

        public ObjectHandle Handle
        {
            get { return mInfo; }
        }

        public SelectEventArgs SelectArgs
        {
            get { return mEventArgs; }
        }

        public TFlex.Model.ObjectType ObjectType
        {
            get { return mType; }
        }

        /// <summary>
        /// Settable so a handler can veto the selection after the arguments are built; it starts
        /// from InSuits, which is true unless the caller passes false.
        /// </summary>
        public Boolean IsEnabled
        {
            get { return mSuits; }
            set { mSuits = value; }
        }

        internal FilterSelectedEventArgs(SelectEventArgs InEventArgs, TFlex.Model.ObjectType InSelectType, ObjectHandle InInfo, Boolean InSuits = true)
        {
            mType = InSelectType;
            mInfo = InInfo;
            mEventArgs = InEventArgs;
            IsEnabled = InSuits;
        }
    }
}
