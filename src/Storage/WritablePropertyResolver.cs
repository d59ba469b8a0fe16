/*
 * Makes properties with non-public setters writable for StoreJsonSerializer: any property the
 * default resolver marks read-only becomes writable if it has a setter of any visibility.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Storage
{
    internal class WritablePropertyResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var prop = base.CreateProperty(member, memberSerialization);

            if (!prop.Writable)
            {
                var property = member as PropertyInfo;
                if (property != null)
                {
                    // GetSetMethod(true) also finds private and protected setters; getter-only
                    // properties stay read-only.
                    var hasProtectedSetter = property.GetSetMethod(true) != null;
                    prop.Writable = hasProtectedSetter;
                }
            }

            return prop;
        }
    }
}
