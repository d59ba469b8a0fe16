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
        Value15
    }
}
