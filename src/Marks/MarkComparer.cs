namespace Marks
{
    /// <summary>Whether two bolts' marks are one bolt: 018's Attachments.ConnectionComparer under the command's name.</summary>
    public static class MarkComparer
    {
        public static bool AreEqual(Attachments.ReferenceHandle first, Attachments.ReferenceHandle second) => Attachments.ConnectionComparer.A(first, second);
    }
}
