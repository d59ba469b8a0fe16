using TFlex.Model;
using Dialogs;
using Localization;
using Localization2;

namespace App.Ranges
{
    /// <summary>
    /// Holds a pattern's creation mode (PatternSettings.Geometry(), see DisplayState) and maps it to a
    /// localized label, a two-way group number and a numeric code that ParseState reads back.
    /// </summary>
    public class ViewController
    {
        public DisplayState State
        {
            get { return state; }
            set { state = value; }
        }
        private DisplayState state = DisplayState.Centered;
        public ViewController()
        {
            state = DisplayState.Centered;
        }
        /// <summary>
        /// The corner modes count as closed, the centred ones as editable; any other state value
        /// is neither.
        /// </summary>
        public bool IsClosed()
        {
            return state == DisplayState.CornerMirrored || state == DisplayState.Corner;
        }
        public bool IsEditable()
        {
            return state == DisplayState.Centered || state == DisplayState.CenteredMirrored;
        }
        public string GetLabel()
        {
            // The culture comes from ResourceStrings.CultureName(), so labels follow that setting
            // and not the thread's UI culture.
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(ResourceStrings.CultureName());
            switch (state)
            {
                case DisplayState.Centered:
                    return ResourceStrings2.ResourceManager.GetString(ResourceStrings.InitialStateLabel(), culture);

                case DisplayState.Corner:
                    return ResourceStrings2.ResourceManager.GetString(ResourceStrings.FinishedStateLabel(), culture);

                case DisplayState.CenteredMirrored:
                    return ResourceStrings2.ResourceManager.GetString(ResourceStrings.ModifiedStateLabel(), culture);
            }
            // CornerMirrored and any state value outside the named cases fall through to the default
            // label.
            return ResourceStrings2.ResourceManager.GetString(ResourceStrings.DefaultStateLabel(), culture);
        }
        /// <summary>
        /// Centered and Corner give 0, the mirrored modes give 1; any other value also gives 0,
        /// so it can't be told apart from group 0.
        /// </summary>
        public int GetStateGroup()
        {
            switch (state)
            {
                case DisplayState.Centered:
                case DisplayState.Corner:
                    return 0;

                case DisplayState.CenteredMirrored:
                case DisplayState.CornerMirrored:
                    return 1;
            }
            return 0;
        }
        /// <summary>
        /// The code is the enum's integer value as decimal text, the form ParseState expects.
        /// </summary>
        public string GetStateCode()
        {
            return ((int)state).ToString();
        }
        /// <summary>
        /// Text that fails int.TryParse leaves the state unchanged; any integer that parses is cast
        /// without a range check, so a value with no named member can be stored.
        /// </summary>
        public void ParseState(string text)
        {
            int value = 0;
            if (int.TryParse(text, out value))
            {
                state = (DisplayState)value;
            }
        }
    }
    /// <summary>
    /// Pairs an object id with the attribute key that owns it; as a struct it is copied on
    /// assignment.
    /// </summary>
    public struct OwnedObject
    {
        public ObjectId Id;
        public AttributeKey Owner;
        public OwnedObject(ObjectId id, AttributeKey owner)
        {
            Id = id;
            Owner = owner;
        }
    }
}
