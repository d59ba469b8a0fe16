namespace g
{
    /// <summary>
    /// The railing's anchor-plate configurations (J.BendOperation = 004's AnchorPlateData), as the railing code names
    /// them: A(model) one read from XML taken over, GetKindName(configuration) the caption of its kind, its base form (AnchorPlate.FirstChoiceKind, by name: the kind
    /// list's captions are hidden).
    /// </summary>
    public static class ModelFactory
    {
        /// <summary>The connector coordinate system a linked connector part is placed by, and the attributes that tie a
        /// linked part to its fragment and its parent (hidden names: their own names).</summary>
        public const string ConnectorLcsName = nameof(ConnectorLcsName);

        public const string LinkedFragmentAttribute = nameof(LinkedFragmentAttribute);

        public const string ParentFragmentAttribute = nameof(ParentFragmentAttribute);

        public static string GetKindName(J.BendOperation operation) => GetKindName(operation.A());

        /// <summary>A configuration read from XML taken over as a railing setting's own (a copy).</summary>
        public static J.BendOperation A(J.LoadedBendOperation model) => J.BendOperation.From(model);

        public static string GetKindName(AnchorPlate.FirstChoiceKind kind) => kind.ToString();

        /// <summary>The configuration of the plate part a fragment places: the sizes and material its variables hold
        /// (004's LinkedFragment reads a plate in the document so), as a railing configuration (the bend builder's
        /// post offset and span read a post's plate part so).</summary>
        public static J.BendOperation ReadPlate(TFlex.Model.Model3D.Fragment3D fragment)
            => J.BendOperation.From(new AnchorPlate.LinkedFragment(fragment, AnchorPlate.LoadMode.Existing).GetData());

        public static J.BendOperation a(TFlex.Model.Model3D.Fragment3D fragment) => ReadPlate(fragment);

        /// <summary>The configuration a plate part's own document holds in its variables (the names the part's
        /// fragment variables have).</summary>
        public static J.BendOperation ReadPlate(TFlex.Model.Document document) => Read(new J.BendOperation(), document);

        /// <summary>The plate's sizes set from the document's number variables of their names; the material from its
        /// text variable; what the document lacks keeps its value.</summary>
        internal static T Read<T>(T operation, TFlex.Model.Document document) where T : J.BendOperation
        {
            if (document == null)
                return operation;
            foreach (System.Collections.Generic.KeyValuePair<string, TFlex.Model.Parameter> value in AnchorPlate.LinkedFragment.Values(operation))
            {
                TFlex.Model.Variable variable = document.FindVariable(value.Key);
                if (variable != null && !variable.IsText)
                    value.Value.Value = variable.RealValue;
            }
            TFlex.Model.Variable material = document.FindVariable(nameof(AnchorPlate.AnchorPlateData.GetMaterial).Substring(3));
            if (material != null && material.IsText)
                operation.SetMaterial(material.TextValue);
            return operation;
        }
    }
}
