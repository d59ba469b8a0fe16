/*
 * Registers TFlexLicenseChecker as the single shared ILicenseChecker, so every consumer shares one
 * cache. Its SecureString constructor argument is built from StringTable.Text0.
 */
namespace Licensing
{
	using Ninject.Modules;
	using Ninject.Parameters;
	using System.Security;
	using Localization;

	public class LicenseModule : NinjectModule
	{
		public override void Load()
		{
			Bind<ILicenseChecker>().To<TFlexLicenseChecker>()
				.InSingletonScope()
				.WithParameter(new TypeMatchingConstructorArgument(
					constructorArgumentType: typeof(SecureString),
					valueCallback: (_, __) => CreatePassword()));
		}
		/// <summary>
		/// Copies the text character by character into a new SecureString.
		/// </summary>
		private SecureString CreatePassword()
		{
			string password = StringTable.Text0();
			SecureString result = new SecureString();
			foreach (char c in password.ToCharArray())
			{
				result.AppendChar(c);
			}
			return result;
		}
	}
}
