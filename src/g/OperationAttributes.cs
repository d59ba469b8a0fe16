namespace g
{
    /// <summary>
    /// Names of the attributes the converter writes on the plug-in's profile fragments (hidden
    /// names: each is its own name; GeometryNameMap maps the imported
    /// fragment's attributes onto these).
    /// </summary>
    internal static class OperationAttributes
    {
        public static readonly string aHZ = nameof(aHZ);
        public static readonly string aHz = nameof(aHz);
        public static readonly string ahA = nameof(ahA);
        public static readonly string aha = nameof(aha);
        public static readonly string ahB = nameof(ahB);
        public static readonly string ahb = nameof(ahb);
        public static readonly string ahC = nameof(ahC);
        public static readonly string ahc = nameof(ahc);
        public static readonly string ahD = nameof(ahD);

        /// <summary>The code of a part as its fragment stores it: the stored text without surrounding blanks (an empty text for none).</summary>
        public static string ToPartCode(string text) => text?.Trim() ?? string.Empty;

        /// <summary>Names of the attributes a converted fragment carries its references by (hidden names: their own names).</summary>
        public static readonly string ReferenceAttribute = nameof(ReferenceAttribute);
        public static readonly string SecondReferenceAttribute = nameof(SecondReferenceAttribute);
        public static readonly string CatalogAttribute = nameof(CatalogAttribute);
        public static readonly string PartTypeAttribute = nameof(PartTypeAttribute);
        public static readonly string BaseAttribute = nameof(BaseAttribute);
        public static readonly string BaseByAxisAttribute = nameof(BaseByAxisAttribute);

        /// <summary>The attributes of a fragment as a bag to write on another.</summary>
        public static AttributeBag Create(TFlex.Model.Model3D.Fragment3D fragment)
        {
            return new AttributeBag(fragment?.GetAttributes() ?? (System.Collections.Generic.IEnumerable<TFlex.Model.ModelAttribute>)new TFlex.Model.ModelAttribute[0]);
        }

        /// <summary>The name of the coordinate system a reattached fragment is fixed to a connector by (a hidden name: its own name).</summary>
        public static readonly string ConnectorLcsName = nameof(ConnectorLcsName);
    }
}
