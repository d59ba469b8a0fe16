// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>Whether an object goes into the bill of materials.</summary>
    public enum IncludeInBom
    {
        Default,
        Yes,
        No,
        Include,
        Item,
        Custom,
        Auto,
        AlwaysInclude,
        AlwaysExclude,
        IfThere,

        Exclude,
        AllowsToManageManually,
        /// <summary>Included as a part to manufacture.</summary>
        IncludeAsToManufacture,
        /// <summary>Into the bill of materials and its specification.</summary>
        YesSpecification,
        /// <summary>006's railing builder's names: kept out (= No) and listed as any part (= Include).</summary>
        None = No,
        Normal = Include,}
}
