namespace App.Placement.Connectors
{
    /// <summary>
    /// Connector kind resolved by ConnectorResolver and mapped to a role by AngleHelper.MapElementKind.
    /// The two files spell the same members differently; the letter names follow the names'
    /// own order (p, q, Q, r, R, ...), aHp being the unresolved kind.
    /// </summary>
    public enum ConnectorKind : int
    {
        None = 0,
        Kind01 = 1,
        Kind02 = 2,
        Kind03 = 3,
        Kind04 = 4,
        Kind05 = 5,
        Kind06 = 6,
        Kind07 = 7,
        Kind08 = 8,
        Kind09 = 9,
        Kind10 = 10,
        Kind11 = 11,
        Kind12 = 12,
        Kind13 = 13,
        aHp = None,
        aHq = Kind01,
        aHQ = Kind02,
        aHr = Kind03,
        aHR = Kind04,
        aHs = Kind05,
        aHS = Kind06,
        aHt = Kind07,
        aHT = Kind08,
        aHu = Kind09,
        aHU = Kind10,
        aHv = Kind11,
        aHV = Kind12,
        aHW = Kind13,
    }
}
