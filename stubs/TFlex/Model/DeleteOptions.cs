// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>How objects are deleted.</summary>
    public class DeleteOptions
    {
        public bool Silent { get; set; }

        public DeleteOptions()
        {
        }

        public DeleteOptions(bool silent)
        {
            Silent = silent;
        }

        /// <summary>Whether deleting a page deletes the objects on it too.</summary>
        public bool DeletePageObjects { get; set; }

        public bool DisableMacrosSmartFragments { get; set; }

        /// <summary>Deletes the objects with the objects that depend on them.</summary>
        public DeleteOptions(bool deleteChildren, bool silent = false)
        {
            DeleteChildren = deleteChildren;
            Silent = silent;
        }

        public bool DeleteChildren { get; set; }
    }
}
