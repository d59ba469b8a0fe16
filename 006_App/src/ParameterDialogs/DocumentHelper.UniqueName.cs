using TFlex.Model;

namespace a
{
    /// <summary>
    /// The name a railing's new object group takes in the document (FragmentBuilder.EnsureGroups: the name asked for
    /// when no object of the document bears it, else that name with the first number from 1 up that none bears).
    /// </summary>
    internal static partial class DocumentHelper
    {
        public static string GetUniqueName(Document document, string name)
        {
            if (document == null || document.GetObjectByName(name) == null)
                return name;
            int number = 1;
            while (document.GetObjectByName(name + number) != null)
                number++;
            return name + number;
        }
    }
}
