namespace e
{
    /// <summary>
    /// A fragment linked to the point where it is fixed on a rod (a fragment of a connection and the
    /// end point it serves): what the builder orders into pairs and fixes by LCS.
    /// </summary>
    public class AssociationLink
    {
    }
}
