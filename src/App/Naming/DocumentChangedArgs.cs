using BeamProfileCatalogUi;

namespace App.Naming
{
    /// <summary>
    /// A profile picked in the rail editor's picker (DocumentTreeControl): 001's ProfileSelectionChangedArgs under the
    /// names AngleParameter reads, the picked catalogue profile (GetValue; null: none) and its material (GetName).
    /// </summary>
    public class DocumentChangedArgs : ProfileSelectionChangedArgs
    {
        public DocumentChangedArgs(Status.SteelSection profile, string material) : base(profile, material)
        {
        }

        public Status.SteelSection GetValue() => GetProfile();

        public string GetName() => GetMaterial();
    }
}
