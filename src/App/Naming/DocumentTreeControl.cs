using System;
using BeamProfileCatalogUi;
using Domain2;
using App.Naming.RailEditor;

namespace App.Naming
{
    /// <summary>
    /// The profile picker of a rail editor (AngleParameter): 001's ProfileSelectorControl (the catalogue profile with its
    /// material, in a one-cell grid; built with the shown profile, the label, the material, the services and an optional
    /// filter), under the names AngleParameter calls. It tells a pick (DocumentChanged: the profile and material) and that
    /// its buttons laid themselves out anew (Confirmed: the dialog lays itself out again); ShowMessage shows no profile and
    /// the text in the material's place without telling it as a pick; SetPanelValue takes over the profile of a picked part.
    /// </summary>
    public class DocumentTreeControl : ProfileSelectorControl
    {
        private bool showingMessage;

        public DocumentTreeControl(ProfileSelectionModel profile, string label, string material, c.ApplicationContext context, Func<Status.SteelSection, bool> filter)
            : base(profile, label, material, context, filter)
        {
        }

        public TFlex.Dialogs.GridControl GetControl() => GetGridControl();

        public void AddDocumentChanged(EventHandler<DocumentChangedArgs> handler) =>
            ProfileChanged += (sender, e) => { if (!showingMessage) handler(sender, new DocumentChangedArgs(e.GetProfile(), e.GetMaterial())); };

        public void AddConfirmed(EventHandler handler) => CellsChanged += handler;

        /// <summary>Shows the profile and material (as a pick, as 001's UpdateSelection tells it).</summary>
        public void SetDocument(ProfileSelectionModel profile, string material) => UpdateSelection(profile, material);

        public void ShowMessage(string text)
        {
            showingMessage = true;
            try
            {
                UpdateSelection(null, text);
            }
            finally
            {
                showingMessage = false;
            }
        }

        /// <summary>
        /// The profile of a picked part (read from its fragment's variables with the suffix and looked up in the
        /// catalogue: J.ParameterValue.A) shown with the part's material; a part that names no catalogue profile
        /// changes nothing.
        /// </summary>
        public void SetPanelValue(D.JointData picked, string suffix)
        {
            J.ParameterValue value = J.ParameterValue.A(picked?.Fragment, App.Fragments.SharedContext.Create().A<D.DisplaySettings>(), suffix);
            if (value != null)
                SetDocument(value.GetSource(), value.K());
        }
    }
}
