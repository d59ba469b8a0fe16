using System;
using a;

namespace App.Fragments
{
    /// <summary>
    /// The names of the selection dialog's event adders, as the properties window subscribes (in the declaration
    /// order of the accessors of one signature: add, then remove, of each event):
    /// A(activation handler) its object activation, A/B(item handler) its path objects' and its objects' removal, A(edit
    /// handler) its path objects' edit.
    /// </summary>
    public static class ObjectSelectionDialogNames
    {
        public static void A(this ObjectSelectionDialog dialog, EventHandler<ActivationEventArgs> handler) => dialog.AddObjectActivated(handler);

        public static void A(this ObjectSelectionDialog dialog, EventHandler<ItemEventArgs> handler) => dialog.AddPathObjectsRemoved(handler);

        public static void B(this ObjectSelectionDialog dialog, EventHandler<ItemEventArgs> handler) => dialog.AddObjectRemoved(handler);

        public static void A(this ObjectSelectionDialog dialog, EventHandler<global::A.EditArgs> handler) => dialog.AddPathObjectsEdited(handler);

        /// <summary>
        /// The settings of a post's profile parameters, where the owner reads whether the profile is
        /// fixed: the parameters are their own settings here, and their kind is Fixed when their category is the
        /// option word Fixed (BendConstants.CheckMode.Fixed), else Manual.
        /// </summary>
        public static BendParameters GetSettings(this BendParameters parameters) => parameters;

        extension(BendParameters parameters)
        {
            public Gui.BendKind BendKind => parameters.GetCategory() == Gui.BendConstants.CheckMode.Fixed ? Gui.BendKind.Fixed : Gui.BendKind.Manual;
        }
    }
}
