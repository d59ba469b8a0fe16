namespace Attachments
{
    /// <summary>
    /// Compares two bolted connections' marks: they match when both are given, equally active, with one thread diameter.
    /// </summary>
    public static class ConnectionComparer
    {
        public static bool A(ReferenceHandle first, ReferenceHandle second)
        {
            if (first == null || second == null)
            {
                return false;
            }
            ThreadSpec a = first.j().f();
            ThreadSpec b = second.j().f();
            return a.g() == b.g() && a.e().Value == b.e().Value;
        }
    }
}
