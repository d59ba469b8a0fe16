/*
 * Wraps a fixed value as a Ninject constructor argument matched by parameter type, so resolver
 * callers pass arguments without building Ninject parameters.
 */
using Ninject.Activation;
using Ninject.Parameters;
using Ninject.Planning.Targets;

namespace Bootstrap
{
	public interface IArgument
	{
		IParameter Parameter { get; }
	}

	public class TypedConstructorArgument<TValType> : IArgument
	{
		readonly IParameter _iface;
		public IParameter Parameter { get { return _iface; } }

		public TypedConstructorArgument(object val)
		{ _iface = new TypeMatchingConstructorArgument(typeof(TValType), (ctx, tgt) => { return val; }); }
	}
}
