/*
 * Json.NET contract resolver that lets properties with non-public setters be deserialized. When
 * the default resolver marks a property read-only, it becomes writable if any setter, public or
 * not, exists.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace FavoriteContracts
{
	class WritablePropertyContractResolver : DefaultContractResolver
	{
		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			var jsonProperty = base.CreateProperty(member, memberSerialization);

			if (jsonProperty.Writable)
				return jsonProperty;

			if (member is PropertyInfo property)
			{
				var hasPrivateSetter = property.GetSetMethod(true) != null;
				jsonProperty.Writable = hasPrivateSetter;
			}

			return jsonProperty;
		}
	}
}
