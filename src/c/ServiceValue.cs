using Bootstrap;

namespace c
{
	/// <summary>The value given to every constructor parameter of type T of the resolved service.</summary>
	public class ServiceValue<T> : TypedConstructorArgument<T>, ServiceParameter
	{
		public ServiceValue(T value) : base(value)
		{
		}
	}
}
