namespace e
{
    /// <summary>
    /// 006's names of document, fragment and connector variables, as DocumentCreator (which keeps the new
    /// document's file name in the variable SR) and the railing builders (the connector's scale and offset parameters,
    /// the nominal and actual lengths, the connector class, the end fragment, the property prefix, the ru/rV/rT
    /// connector values) use them. Each is its own member's name. Tolerance is the angle sign tests'
    /// margin (the 1e-5 the builders treat as zero).
    /// </summary>
    internal static class ConnectorConstants
    {
        public const string SR = nameof(SR);

        public const string ru = nameof(ru);

        public const string rV = nameof(rV);

        public const string rT = nameof(rT);

        public const string ConnectorClass = nameof(ConnectorClass);

        public const string ScaleParameter1 = nameof(ScaleParameter1);

        public const string ScaleParameter2 = nameof(ScaleParameter2);

        public const string ScaleParameter3 = nameof(ScaleParameter3);

        public const string OffsetParameter1 = nameof(OffsetParameter1);

        public const string OffsetParameter2 = nameof(OffsetParameter2);

        public const string OffsetParameter3 = nameof(OffsetParameter3);

        public const string OffsetParameter4 = nameof(OffsetParameter4);

        public const string NominalVariable = nameof(NominalVariable);

        public const string ActualVariable = nameof(ActualVariable);

        public const string EndFragment = nameof(EndFragment);

        public const string PropertyPrefix = nameof(PropertyPrefix);

        public const double Tolerance = 1e-5;
    }
}
