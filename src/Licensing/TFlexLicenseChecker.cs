/*
 * Checks the licence through the TFlex Application API under a fixed private code.
 */
namespace Licensing
{
	using NLog;
	using System.Security;
	using Localization;
	using TFlex;

	internal class TFlexLicenseChecker : LicenseCheckerBase
	{
		public TFlexLicenseChecker(ILogger logger, SecureString password) : base(logger, password)
		{
			// The code is registered once, when the checker is built. Because the module binds it
			// as a singleton, this happens once per container.
			Application.InitializeCustomLicense(_PrivateCode);
		}

		protected override bool CheckLicense()
		{
			bool licensed = Application.GetCustomLicenseStatus(_PrivateCode);
			if (!licensed)
			{
				this.Logger.Warn(StringTable.Text20());
			}
			else
			{
				// Only a positive answer goes through SetCachedStatus and refreshes the timestamp.
				// A negative answer is logged and returned as is.
				licensed = this.SetCachedStatus(true);
			}

			return licensed;
		}

		private static readonly uint _PrivateCode = 17;
	}
}
