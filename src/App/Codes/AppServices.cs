using System;
using TFlex.Model;

namespace App.Codes
{
    /// <summary>
    /// The fill command's helpers (047's ModelConverter is their twin): GetModeDefault() the
    /// execution mode commands start with; GetElementType the rods' element from the editor's model; GetModel the element
    /// of an operation picked in the model (its fragment's catalogue profile and material); CheckAndRemoveParents
    /// detaches a made rod from parents that are not in its document.
    /// </summary>
    public static class AppServices
    {
        private static readonly ModeDefault modeDefault = new ModeDefault();

        /// <summary>The execution mode the next command starts with.</summary>
        public class ModeDefault
        {
            public D.ExecutionMode Mode { get; private set; } = D.ExecutionMode.Fill;

            public void SetMode(D.ExecutionMode mode) => Mode = mode;
        }

        public static ModeDefault GetModeDefault() => modeDefault;

        /// <summary>A copy of the editor's element, so later edits of the panel do not change the rods being made.</summary>
        public static D.CommitArgs GetElementType(D.CommitArgs model) => model == null ? null : new D.CommitArgs(model.Profile, model.Material);

        public static D.CommitArgs GetModel(D.OperationResult result, Profiles.IRecordRepository catalogue)
        {
            var fragment = result?.Fragment;
            if (fragment == null)
                return null;
            return new D.CommitArgs(catalogue.FindFirst(profile => string.Equals(profile.FilePath, fragment.FilePath, StringComparison.OrdinalIgnoreCase)), fragment.MaterialName);
        }

        public static void CheckAndRemoveParents(ModelObject modelObject)
        {
            if (modelObject?.Parents == null)
                return;
            foreach (var parent in System.Linq.Enumerable.ToList(modelObject.Parents))
            {
                if (parent?.Object != null && parent.Object.Document != modelObject.Document)
                    modelObject.Parents.Remove(parent);
            }
        }
    }
}
