namespace App.Extrusion {
    /// <summary>
    /// There are sixteen members with no explicit values, so they number 0 to 15 in the order
    /// declared. Reordering or inserting members shifts those numbers.
    /// </summary>
    public enum Code {
        Value0,
        Value1,
        Value2,
        Value3,
        Value4,
        Value5,
        Value6,
        Value7,
        Value8,
        Value9,
        Value10,
        Value11,
        Value12,
        Value13,
        Value14,
        Value15,
        // The names the profile extrusion gives its reference slots (049's ProfileExtrusionOperation): none first, the
        // others in the order its ToCode maps the parameter kinds, then the primary LCS.
        None = Value0,
        NameReference = Value1,
        UpperTilt = Value2,
        UpperTwist = Value3,
        LowerTilt = Value4,
        LowerTwist = Value5,
        ReferencePoint = Value6,
        PrimaryDirection = Value7,
        SecondaryDirection = Value8,
        SecondaryLcs = Value9,
        Thickness = Value10,
        UpperOffset = Value11,
        LowerOffset = Value12,
        ProfileReference = Value13,
        PrimaryLcs = Value14
    }
}
