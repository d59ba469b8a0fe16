namespace b
{
    /// <summary>An entry of an outline list: the segment it stands for.</summary>
    public class ProfileItem
    {
        private readonly ProfileSegment segment;

        public ProfileItem(ProfileSegment segment)
        {
            this.segment = segment;
        }

        public ProfileSegment GetSegment()
        {
            return segment;
        }
    }
}
