/*
 * Immutable request identity: a required name, rejected when null, empty or whitespace, plus an
 * optional session Guid that may remain null.
 */
using System;
using App.Text;

namespace FavoriteContracts
{
	public sealed class SyncRequest
	{
		private readonly string _name;
		private readonly Nullable<Guid> _guid;

		public SyncRequest(string name, Nullable<Guid> guid = null)
		{
			if (string.IsNullOrWhiteSpace(name))
				throw new ArgumentNullException(StringPool.GetLazyString54());

			_name = name;
			_guid = guid;
		}

		public string GetName => _name;

		public Nullable<Guid> GetSessionId => _guid;
	}
}
