/*
 * Holds two FragmentSettings, primary and secondary, both created in the constructor. Each
 * pairwise method applies one FragmentSettings operation to both halves, taking values from
 * another pair. The two index fields are marked XmlIgnore, so XmlSerializer leaves them out.
 */
using System.Xml.Serialization;

namespace App.Geometry.Contracts
{
    /// <summary>
    /// Пара настроек фрагмента.
    /// </summary>
    public class ParameterPair
    {
        private FragmentSettings primary;
        private FragmentSettings secondary;

        [XmlIgnore]
        public int PrimaryIndex;

        [XmlIgnore]
        public int SecondaryIndex;

        public FragmentSettings GetPrimary()
        {
            return primary;
        }

        public void SetPrimary(FragmentSettings value)
        {
            primary = value;
        }

        public FragmentSettings GetSecondary()
        {
            return secondary;
        }

        public void SetSecondary(FragmentSettings value)
        {
            secondary = value;
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Both halves exist from construction, so the pairwise methods need no null checks on this
        /// side; the other pair must not be null.
        /// </summary>
        public ParameterPair()
        {
            primary = new FragmentSettings();
            secondary = new FragmentSettings();
        }

        /// <summary>
        /// Delegates to FragmentSettings.MergeFrom for each half, whereas Merge below delegates to
        /// FragmentSettings.CopyFrom.
        /// </summary>
        public void CopyFrom(ParameterPair other)
        {
            GetPrimary().MergeFrom(other.GetPrimary());
            GetSecondary().MergeFrom(other.GetSecondary());
        }

        public void Merge(ParameterPair other)
        {
            GetPrimary().CopyFrom(other.GetPrimary());
            GetSecondary().CopyFrom(other.GetSecondary());
        }

        /// <summary>
        /// Passes the flag through to MarkChanges, primary first, then secondary.
        /// </summary>
        public void CopyFromWithFlag(ParameterPair other, bool flag)
        {
            GetPrimary().MarkChanges(other.GetPrimary(), flag);
            GetSecondary().MarkChanges(other.GetSecondary(), flag);
        }
    }
}
