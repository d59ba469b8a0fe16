/*
 * Reads a model element's kind and its linked count, range and placement parameters into an
 * editable object that raises change events. Load reads the kind, then walks the element's links
 * and hands each recognised linked element to the matching nested Create factory. Each factory
 * writes parameters straight into fields and returns null on any failure. The nested classes raise
 * PropertyChanged from their setters only when a value really changes. ElementData itself raises
 * KindChanged for kind changes, and raises Changed only through NotifyChanged, whose reentry guard
 * is a static flag shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Windows;
using TFlex.Model;
using TFlex.Model.Structure;

namespace Localization
{
    /// <summary>
    /// The constructor fills Count and Placement with empty subclass instances and Range with a
    /// fresh range, so a new object has non-null parts until Load replaces them.
    /// </summary>
    public class ElementData
    {
        /// <summary>
        /// Starts as ElementKind.First, the enum's zero value, so assigning First to a new object
        /// raises no KindChanged.
        /// </summary>
        private ElementKind kind;

        public ElementKind Kind
        {
            get
            {
                return kind;
            }
            set
            {
                // The old value is kept so KindChanged fires only on a real change; assigning the
                // current kind again is silent.
                var previous = kind;
                kind = value;
                if(previous != kind && kindChanged != null)
                {
                    kindChanged(this, new EventArgs());
                }
            }
        }


        private EventHandler kindChanged;
        public event EventHandler KindChanged {add{kindChanged += value;} remove{kindChanged -= value;}}

        /// <summary>
        /// Raised only through NotifyChanged; no property setter in this class or its nested
        /// classes raises it directly.
        /// </summary>
        private EventHandler changed;
        public event EventHandler Changed { add {changed += value; } remove {changed -= value; } }


        /// <summary>
        /// Stored and returned with no validation and no event.
        /// </summary>
        private App.Controls.EntryListPanel.PanelMode anchor;


        public App.Controls.EntryListPanel.PanelMode Anchor
        {
            get
            {
                return anchor;
            }
            set
            {
                anchor = value;
            }
        }

        /// <summary>
        /// Static, so it is shared by all ElementData instances: while any instance is inside
        /// NotifyChanged, a call on any other instance is dropped as well.
        /// </summary>
        private static bool notifying = false;
        /// <summary>
        /// Only the constructor and Load assign these three; after Load any of them can be null if
        /// its factory failed.
        /// </summary>
        private ElementCount count;
        private ElementRange range;
        private ElementPlacement placement;
        /// <summary>
        /// IsSelected and IsChanged are plain flags: setting them raises no event and does not call
        /// NotifyChanged.
        /// </summary>
        private bool isSelected = false;

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
            }
        }

        private bool isChanged = false;

        public bool IsChanged
        {
            get
            {
                return isChanged;
            }
            set
            {
                isChanged = value;
            }
        }




        public ElementCount Count
        {
            get
            {
                return count;
            }
        }

        public ElementRange Range
        {
            get
            {
                return range;
            }
        }

        public ElementPlacement Placement
        {
            get
            {
                return placement;
            }
        }



        /// <summary>
        /// The two nested subclasses are used because the ElementCount and ElementPlacement
        /// constructors are protected, while ElementRange has an accessible default constructor.
        /// </summary>
        public ElementData()
        {
            count = new DefaultBan();
            range = new ElementRange();
            placement = new DefaultBar();
        }


        /// <summary>
        /// Raises Changed once per outermost call: the flag is set before the handlers run, so a
        /// handler that calls NotifyChanged again, on this or any instance, returns at once instead
        /// of recursing.
        /// </summary>
        public void NotifyChanged()
        {
            if(notifying == false)
            {
                try
                {
                    notifying = true;

                    if(changed != null)
                    {
                        changed(this, new EventArgs());
                    }
                }
                finally
                {
                    // Resetting in finally keeps later notifications working after a handler
                    // throws; the exception itself still reaches the caller.
                    notifying = false;
                }
            }
        }


        protected class DefaultBan : ElementCount
        {

        }

        /// <summary>
        /// Number and Step raise PropertyChanged only when the new value differs from the old one.
        /// </summary>
        public class ElementCount : INotifyPropertyChanged
        {
            private int count = 0;
            private double scale = 0.0;

            public int Number
            {
                get
                {
                    return count;
                }
                set
                {
                    // Comparing with the old value suppresses PropertyChanged when the same number
                    // is assigned again.
                    var previous = count;
                    count = value;
                    if(previous != count && propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.NumberPropertyName()));
                    }
                }
            }

            public double Step
            {
                get
                {
                    return scale;
                }
                set
                {
                    // Because != is used on doubles, assigning NaN raises the event every time,
                    // since NaN never equals itself, while switching between 0.0 and -0.0 counts
                    // as no change and raises nothing.
                    var previous = scale;
                    scale = value;
                    if(scale != previous && propertyChanged != null)
                    {
                        // Step reports the same property name that Placement.Step and
                        // Range.Step use, so a listener cannot tell these apart by name.
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.StepPropertyName()));
                    }
                }
            }

            private PropertyChangedEventHandler propertyChanged;
            public event PropertyChangedEventHandler PropertyChanged { add { propertyChanged += value; } remove { propertyChanged -= value; } }

            /// <summary>
            /// Protected, so outside code gets instances only through Create or ElementData's own
            /// nested subclass.
            /// </summary>
            protected ElementCount()
            {

            }

            /// <summary>
            /// Returns null instead of throwing when the parameter is missing or its value is not a
            /// boxed int. Only the count is read, so Step stays 0.
            /// </summary>
            public static ElementCount Create(Element element)
            {
                try
                {

                    var result = new ElementCount();
                    // The direct cast unboxes, so the stored object must be exactly a boxed int; a
                    // boxed long or double throws and Create returns null. A null element also
                    // makes this line throw and ends in null. Writing the field rather than Number
                    // raises no event.
                    result.count = (int)element.GetValue(Localization2.ResourceStrings.CountParameterName()).AsObject;

                    return result;
                }
                catch(Exception)
                {
                    return null;
                }
            }

        }

        protected class DefaultBar : ElementPlacement
        {

        }

        /// <summary>
        /// Each setter stores the new value before raising PropertyChanged, so handlers already
        /// read the new value through the getter.
        /// </summary>
        public class ElementPlacement : INotifyPropertyChanged
        {
            private double angle = 0.0;

            public double Step
            {
                get
                {
                    return angle;
                }
                set
                {
                    var previous = angle;
                    angle = value;
                    if(angle != previous && propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.StepPropertyName()));
                    }
                }
            }

            private bool isFlipped = false;

            public bool IsFlipped
            {
                get
                {
                    return isFlipped;
                }
                set
                {
                    var previous = isFlipped;
                    isFlipped = value;
                    if(isFlipped != previous && propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.FlippedPropertyName()));
                    }
                }
            }

            private double offset = 0.0;

            public double StartOffset
            {
                get
                {
                    return offset;
                }
                set
                {
                    var previous = offset;
                    offset = value;
                    if(previous != offset && propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.StartOffsetPropertyName()));
                    }
                }
            }

            private double height = 0.0;

            public double EndOffset
            {
                get
                {
                    return height;
                }
                set
                {
                    var previous = height;
                    height = value;
                    if(height != previous && propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.EndOffsetPropertyName()));
                    }
                }
            }

            private int segments = 0;

            public int Count
            {
                get
                {
                    return segments;
                }
                set
                {
                    var previous = segments;
                    segments = value;
                    if(segments != previous && propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.CountPropertyName()));
                    }
                }
            }

            /// <summary>
            /// Defaults to First, which is also what Create leaves in place when the side text
            /// matches none of the four option names.
            /// </summary>
            private PlacementSide side = PlacementSide.First;

            public PlacementSide Side
            {
                get
                {
                    return side;
                }
                set
                {
                    var previous = side;
                    side = value;
                    if(side != previous && propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.SidePropertyName()));
                    }
                }
            }

            private PropertyChangedEventHandler propertyChanged;
            public event PropertyChangedEventHandler PropertyChanged { add { propertyChanged += value; } remove { propertyChanged -= value; } }

            protected ElementPlacement()
            {

            }

            /// <summary>
            /// Reads the angle, side and flip state and returns null if any read or cast fails.
            /// StartOffset, EndOffset and Count keep their zero defaults.
            /// </summary>
            public static ElementPlacement Create(Element element)
            {
                try
                {
                    var result = new ElementPlacement();
                    // As in ElementCount.Create, this unboxing cast needs exactly a boxed double;
                    // a boxed int here throws and the whole result is discarded as null.
                    result.angle = (double)element.GetValue(Localization2.ResourceStrings.AngleParameterName()).AsObject;
                    // The side is matched by its enum text, not its index, using exact
                    // case-sensitive string equality against the same option names Load uses for
                    // the kind.
                    var sideName = element.GetValue(Localization2.ResourceStrings.SideParameterName()).AsEnumValue.AsString;
                    if(sideName == Localization2.ResourceStrings.FirstOptionName())
                    {
                        result.side = PlacementSide.First;
                    }
                    else if(sideName == Localization2.ResourceStrings.SecondOptionName())
                    {
                        result.side = PlacementSide.Second;
                    }
                    else if(sideName == Localization2.ResourceStrings.ThirdOptionName())
                    {
                        result.side = PlacementSide.Third;
                    }
                    else if(sideName == Localization2.ResourceStrings.FourthOptionName())
                    {
                        result.side = PlacementSide.Fourth;
                    }

                    // Read after the angle and side, so a failure here also discards those values,
                    // because only a complete result is returned.
                    result.isFlipped = (bool)element.GetValue(Localization2.ResourceStrings.FlippedParameterName()).AsObject;

                    return result;
                }
                catch(Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Minimum and MaxStep are kept ordered: a setter that would put Minimum above MaxStep, or
        /// MaxStep below Minimum, is ignored without error.
        /// </summary>
        public class ElementRange : INotifyPropertyChanged
        {
            /// <summary>
            /// Both bounds start at 0, so on a fresh range a negative Minimum is accepted, but a
            /// positive one is rejected until MaxStep is raised first.
            /// </summary>
            private double minimum = 0;

            public double Minimum
            {
                get
                {
                    return minimum;
                }
                set
                {
                    // Equal bounds are allowed: with Minimum 2 and MaxStep 8, setting Minimum to 9
                    // is ignored and raises nothing, while setting it to 8 is accepted.
                    if(value <= maximum)
                    {
                        var previous = minimum;
                        minimum = value;
                        if(previous != minimum && propertyChanged != null)
                        {
                            propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.MinimumPropertyName()));
                        }
                    }
                }
            }

            private double maximum;

            public double MaxStep
            {
                get
                {
                    return maximum;
                }
                set
                {
                    // With Minimum 5, setting MaxStep to 3 is dropped, so to move both bounds
                    // below the current minimum, lower Minimum first; to move both above the
                    // maximum, raise MaxStep first.
                    if(value >= minimum)
                    {
                        var previous = maximum;
                        maximum = value;
                        if(previous != maximum && propertyChanged != null)
                        {
                            propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.MaxStepPropertyName()));
                        }
                    }
                }
            }

            /// <summary>
            /// Count and Step carry no constraint relative to the bounds or to each other.
            /// </summary>
            private int steps;

            public int Count
            {
                get
                {
                    return steps;
                }
                set
                {
                    var previous = steps;
                    steps = value;
                    if(steps != previous && propertyChanged != null)
                    {
                        // Count reports the same property name as Placement.Count.
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.CountPropertyName()));
                    }
                }
            }

            private double position;

            public double Step
            {
                get
                {
                    return position;
                }
                set
                {
                    var previous = position;
                    position = value;
                    if(position != previous && propertyChanged != null)
                    {
                        propertyChanged(this, new PropertyChangedEventArgs(Localization2.ResourceStrings.StepPropertyName()));
                    }
                }
            }

            private PropertyChangedEventHandler propertyChanged;
            public event PropertyChangedEventHandler PropertyChanged { add { propertyChanged += value; } remove { propertyChanged -= value; } }

            /// <summary>
            /// Writes the fields directly, so the ordering check in the setters is not applied to
            /// values read from the element and no event is raised; Count and Step stay 0.
            /// </summary>
            public static ElementRange Create(Element element)
            {
                try
                {
                    var result = new ElementRange();
                    // Minimum is read first; if either read or cast fails, for example because a
                    // value is not a boxed double, the partial result is dropped and null is
                    // returned.
                    result.minimum = (double)element.GetValue(Localization2.ResourceStrings.MinimumParameterName()).AsObject;
                    result.maximum = (double)element.GetValue(Localization2.ResourceStrings.MaximumParameterName()).AsObject;

                    return result;
                }
                catch(Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The zero value First is also the fallback Load leaves when the kind text matches none of
        /// the three option names.
        /// </summary>
        public enum ElementKind
        {
            First,
            Second,
            Third
        }

        public enum PlacementSide
        {
            First,
            Second,
            Third,
            Fourth
        }

       
        /// <summary>
        /// Parts whose link is absent keep the constructor defaults, while a present link whose
        /// factory fails leaves that part null.
        /// </summary>
        public static ElementData Load(Element element)
        {
            var data = new ElementData();
            // Unlike the nested Create methods, Load has no try/catch, so an exception raised
            // while reading the kind reaches the caller.
            var kindValue = element.GetValue(Localization2.ResourceStrings.KindParameterName()).AsEnumValue;

            if(kindValue.AsString == Localization2.ResourceStrings.FirstOptionName())
            {
                // Set through the property, but nothing outside can have subscribed to KindChanged
                // on this new object yet, so no handler runs.
                data.Kind = ElementKind.First;
            }
            else if(kindValue.AsString == Localization2.ResourceStrings.SecondOptionName())
            {
                data.Kind = ElementKind.Second;
            }
            else if(kindValue.AsString == Localization2.ResourceStrings.ThirdOptionName())
            {
                data.Kind = ElementKind.Third;
            }

            // Links are matched by their descriptor's system name; if two links share a name, the
            // later one in enumeration order wins, and links with any other name are ignored.
            foreach(var link in element.GetLinkedObjects())
            {
                if(link.LinkDescriptor.SystemName == Localization2.ResourceStrings.RangeLinkName())
                {
                    // If the linked object is not an Element, the as cast yields null, GetValue
                    // then throws inside Create's try, and the part becomes null.
                    data.range = ElementRange.Create(link.LinkedObject as Element);
                }
                else if(link.LinkDescriptor.SystemName == Localization2.ResourceStrings.PlacementLinkName())
                {
                    data.placement = ElementPlacement.Create(link.LinkedObject as Element);
                }
                else if(link.LinkDescriptor.SystemName == Localization2.ResourceStrings.CountLinkName())
                {
                    data.count = ElementCount.Create(link.LinkedObject as Element);
                }
            }

            return data;
        }
    }
}
