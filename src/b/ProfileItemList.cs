using System.Collections.Generic;

namespace b
{
    /// <summary>The entries of one outline, in the order they follow each other.</summary>
    public class ProfileItemList : List<ProfileItem>
    {
    }
}
