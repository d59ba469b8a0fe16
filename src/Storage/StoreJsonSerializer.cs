using Newtonsoft.Json;

namespace Storage
{
    /// <summary>Encapsulating the used serializer (by now it is newtonsoft.json)</summary>
    public sealed class StoreJsonSerializer : JsonSerializer
    {
        #region ctor

        /// <summary>Constructs the serializer</summary>
        public StoreJsonSerializer()
        {
            // Types with only a non-public parameterless constructor can still be created during
            // deserialization.
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor;
            // The resolver lets JSON fill properties whose setters are not public.
            ContractResolver = new WritablePropertyResolver();
        }

        #endregion
    }
}
