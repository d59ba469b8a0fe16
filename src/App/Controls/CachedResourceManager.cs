using System.Resources;
using System.Globalization;

using System.Collections.Generic;
using System.Reflection;

namespace App.Controls
{
	/// <summary>
	/// General purpose ResourceManager.
	/// </summary>	
	public class CachedResourceManager : ResourceManager
	{
		// кэш
		private Dictionary<string, object> _cash = new Dictionary<string, object>();

		#region Constructors and Destructor
		/// <summary>Summary description for GeneralResourceManager.</summary>
		public CachedResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
		{
		}
		#endregion

		#region Other methods
		/// <summary>
		/// Returns the value of the specified string resource.
		/// </summary>
		public override object GetObject(string name, CultureInfo culture)
		{
			object obj = null;
			// The cache is keyed by name and culture. Null results are not cached and are looked
			// up again each time.
			string key = name + "\0" + (culture != null ? culture.Name : CultureInfo.CurrentUICulture.Name);
			if (!_cash.ContainsKey(key))
			{
				obj = base.GetObject(name, culture);
				if (obj != null)
					_cash.Add(key, obj);
			}
			else
			{
				obj = _cash[key];
			}

			return obj;
		}


		/// <summary>
		/// Returns the value of the specified string resource.
		/// </summary>
		public override object GetObject(string name)
		{
			object obj = null;
			string key = name + "\0" + CultureInfo.CurrentUICulture.Name;
			if (!_cash.ContainsKey(key))
			{
				obj = base.GetObject(name);
				if (obj != null)
					_cash.Add(key, obj);
			}
			else
			{
				obj = _cash[key];
			}

			return obj;
		}
		#endregion
	}
}
