using Bootstrap;

namespace c
{
	/// <summary>A constructor value handed to ServiceContainer.A (030's container argument).</summary>
	public interface ServiceParameter : IArgument
	{
	}
}
