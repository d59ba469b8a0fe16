namespace App.Placement.Connectors
{
    /// <summary>
    /// Role of a connector (AngleHelper.MapElementKind, GetMaterialName, FragmentData.Grade).
    /// </summary>
    public enum ConnectorRoleType : int
    {
        None = 0,
        Role01 = 1,
        Role02 = 2,
        Role03 = 3,
        Role04 = 4,
        Role05 = 5,
        Role06 = 6,
        Role07 = 7,
        Role08 = 8,
        Role09 = 9,
        Role10 = 10,
        Role11 = 11,
        Role12 = 12,
        Role13 = 13,
        Role14 = 14,
        Role15 = 15,
        Role16 = 16,
        Role17 = 17,
        /// <summary>No role: the placements not built from a section group (FeaturePlacer), as ConnectorKind.Default.</summary>
        Default = None,
        Undefined = -1,
        /// <summary>
        /// FeaturePlacer's section groups. MapElementKind gives nine roles; the five connector kinds Kind08..Kind12 share
        /// Role12 as the five bent-profile variants share BentProfile; the others follow in the kinds' order.
        /// </summary>
        Channel = Role04,
        IBeam = Role01,
        AngledBend = Role05,
        RoundedBend = Role06,
        CornerBead = Role15,
        PipeOrRod = Role14,
        RectangularPipe = Role11,
        BentProfile = Role12,
        RolledAngle = Role17,
    }
}
