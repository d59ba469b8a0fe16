namespace e
{
    /// <summary>
    /// Names of the properties and connector parameters of the plug-in's operations (049's extrusion reads its values from
    /// a coordinate system's connector parameters by them, the bends write their profile's data and their segments'
    /// values under them); hidden names: each is its own name.
    /// </summary>
    public static class AttributeCodes
    {
        /// <summary>
        /// These are static readonly rather than const, so they can't be case labels or attribute
        /// arguments. Each value is the field's name, so renaming a field changes the name under
        /// which values are written and read.
        /// </summary>
        public static readonly string sg = nameof(sg);

        public static readonly string sh = nameof(sh);

        public static readonly string sH = nameof(sH);

        public static readonly string sI = nameof(sI);

        /// <summary>
        /// sg and sG, sh and sH, si and sI, sj and sJ hold names that differ only in case, so any
        /// lookup that ignores case would merge them.
        /// </summary>
        public static readonly string sG = nameof(sG);

        public static readonly string sK = nameof(sK);

        public static readonly string sj = nameof(sj);

        /// <summary>
        /// Angle, Length, ProfileName, ProfileType and several of the s-names also exist in
        /// AttributeKeys with the same text, so a name from either class matches the other's.
        /// </summary>
        public static readonly string Angle = nameof(Angle);

        public static readonly string ArcOperation = nameof(ArcOperation);

        public static readonly string ArcRadius = nameof(ArcRadius);

        public static readonly string BoundingHeight = nameof(BoundingHeight);

        public static readonly string BoundingLength = nameof(BoundingLength);

        public static readonly string BoundingWidth = nameof(BoundingWidth);

        public static readonly string DataName = nameof(DataName);

        public static readonly string EndAngle = nameof(EndAngle);

        public static readonly string EndExtension = nameof(EndExtension);

        public static readonly string EndMiter = nameof(EndMiter);

        public static readonly string EndTwist = nameof(EndTwist);

        public static readonly string FilePath = nameof(FilePath);

        public static readonly string Hanging = nameof(Hanging);

        public static readonly string Length = nameof(Length);

        public static readonly string LinearOperation = nameof(LinearOperation);

        public static readonly string MaterialSortName = nameof(MaterialSortName);

        public static readonly string MaxWall = nameof(MaxWall);

        public static readonly string Perimeter = nameof(Perimeter);

        public static readonly string ProfileDescription = nameof(ProfileDescription);

        public static readonly string ProfileGuid = nameof(ProfileGuid);

        public static readonly string ProfileId = nameof(ProfileId);

        public static readonly string ProfileName = nameof(ProfileName);

        public static readonly string ProfileSource = nameof(ProfileSource);

        public static readonly string ProfileStandard = nameof(ProfileStandard);

        public static readonly string ProfileType = nameof(ProfileType);

        public static readonly string ProfileTypeId = nameof(ProfileTypeId);

        public static readonly string Rotation = nameof(Rotation);

        public static readonly string Square = nameof(Square);

        public static readonly string StartExtension = nameof(StartExtension);

        public static readonly string StartMiter = nameof(StartMiter);

        public static readonly string StartTwist = nameof(StartTwist);

        public static readonly string TA = nameof(TA);

        public static readonly string TC = nameof(TC);

        public static readonly string TD = nameof(TD);

        /// <summary>
        /// Tc and TC likewise differ only in case.
        /// </summary>
        public static readonly string Tc = nameof(Tc);

        public static readonly string UnitMass = nameof(UnitMass);

        public static readonly string WallThickness = nameof(WallThickness);

        public static readonly string sJ = nameof(sJ);

        public static readonly string sN = nameof(sN);

        public static readonly string sO = nameof(sO);

        public static readonly string sP = nameof(sP);

        public static readonly string sT = nameof(sT);

        public static readonly string sU = nameof(sU);

        public static readonly string sV = nameof(sV);

        public static readonly string sW = nameof(sW);

        public static readonly string sX = nameof(sX);

        public static readonly string sY = nameof(sY);

        public static readonly string si = nameof(si);

        public static readonly string sn = nameof(sn);

        public static readonly string so = nameof(so);

        public static readonly string sp = nameof(sp);

        public static readonly string sq = nameof(sq);

        public static readonly string ss = nameof(ss);

        public static readonly string st = nameof(st);

        public static readonly string sv = nameof(sv);

        public static readonly string sw = nameof(sw);

        public static readonly string sx = nameof(sx);
    }
}
