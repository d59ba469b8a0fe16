/*
 * Decides whether the program is licensed and caches the answer so the licence source is not asked
 * on every call. IsLicensed always calls the subclass's CheckLicense on the first call. After that
 * it reuses the stored result for up to 60 seconds after a positive answer, or up to 5 seconds
 * after a negative one, both measured from lastCheckTime. Helpers let subclasses refresh that
 * timestamp, turn the stored secret into a vendor code and pick a matching licence from a model.
 */
namespace Licensing
{
	using NLog;
	using Localization;
	using System;
	using System.Linq;
	using System.Net;
	using System.Security;
	using WELBETOR.RalreRio.Services.License.Contracts;

	internal abstract class LicenseCheckerBase : ILicenseChecker
	{
		protected readonly ILogger Logger;

		private readonly SecureString password;

		private readonly TimeSpan successCacheDuration = TimeSpan.FromSeconds(60.0);
		private readonly TimeSpan failureCacheDuration = TimeSpan.FromSeconds(5.0);
		/// <summary>
		/// Only the constructor, SetCachedStatus and the exception path move this value, so the
		/// cache age counts from the last of those, not from the last call.
		/// </summary>
		private DateTime lastCheckTime;
		private bool cachedStatus;
		private bool isFirstCheck;

		protected static readonly string[] AllowedProductNames = new[] { StringTable.Text18(), StringTable.Text19() };
		/// <summary>
		/// A licence matches when IsBroken is 0, it is not expired, its vendor code equals
		/// publicCode, and at least one product has an allowed name and no expired feature. A
		/// product with no features passes, because All is true on an empty sequence.
		/// </summary>
		protected static readonly Func<License, uint, bool> VendorCodeMatcher = (license, publicCode) =>
			license.IsBroken == 0
			&& !license.FlagsAsFields.Expired
			&& license.LicenseInfo.VendorPublicCode == publicCode
			&& (license.LicenseInfo.Products.FirstOrDefault(product => AllowedProductNames.Contains(product.Name) && product.Features.All(feature => !feature.FlagsAsFields.Expired)) != null);

		protected LicenseCheckerBase(ILogger logger, SecureString password)
		{
			this.Logger = logger;
			this.password = password;
			this.cachedStatus = false;
			this.lastCheckTime = DateTime.UtcNow;
			this.isFirstCheck = true;
		}

		protected abstract bool CheckLicense();

		/// <summary>
		/// Example: a success at t=0 stamps lastCheckTime, a call at t=30s returns true from the
		/// cache, and a call at t=61s queries again. On an exception it returns false but leaves
		/// cachedStatus unchanged.
		/// </summary>
		public bool IsLicensed()
		{
			DateTime now = DateTime.UtcNow;
			string nowText = now.ToString(StringTable.Text11());
			TimeSpan elapsed = now.Subtract(this.lastCheckTime);
			string elapsedText = elapsed.ToString(StringTable.Text12());
			string cacheDurationText = string.Empty;
			try
			{
				if (!this.isFirstCheck)
				{
					if (this.cachedStatus && (elapsed <= this.successCacheDuration))
					{
						cacheDurationText = this.successCacheDuration.ToString(StringTable.Text12());
						return this.cachedStatus;
					}
					else if (!this.cachedStatus && (elapsed <= this.failureCacheDuration))
					{
						cacheDurationText = this.failureCacheDuration.ToString(StringTable.Text12());
						return this.cachedStatus;
					}
				}

				this.Logger.Debug(StringTable.Text13());
				this.cachedStatus = this.CheckLicense();
				this.Logger.Debug(StringTable.Text14());
				return this.cachedStatus;
			}
			catch (Exception exception)
			{
				this.Logger?.Error(exception, StringTable.Text15());
				this.lastCheckTime = DateTime.UtcNow;
				return false;
			}
			finally
			{
				this.Logger?.Trace(StringTable.Text16(), this.cachedStatus, nowText, elapsedText, cacheDurationText, this.lastCheckTime.ToString(StringTable.Text11()));
				this.isFirstCheck = false;
			}
		}

		protected bool SetCachedStatus(bool licensed)
		{
			this.cachedStatus = licensed;
			this.lastCheckTime = DateTime.UtcNow;
			return licensed;
		}

		/// <summary>
		/// Reads the secret as plain text through NetworkCredential and throws unless that text
		/// parses as an unsigned 32-bit number.
		/// </summary>
		protected uint GetVendorCode()
		{
			var credentials = new NetworkCredential(string.Empty, this.password);

			string passwordString = credentials.Password;
			if (!UInt32.TryParse(passwordString, out uint password))
			{
				throw new Exception(StringTable.Text17());
			}

			return password;
		}

		/// <summary>
		/// Найдёт в лицензионной модели лицензию с подходящей компанией-Вендором и набором опций.
		/// </summary>
		protected static License FindLicense(LicenseModel model, uint publicCode) => model.Licenses.FirstOrDefault(license => VendorCodeMatcher(license, publicCode));
	}
}
