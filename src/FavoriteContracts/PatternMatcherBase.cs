/*
 * Base for matchers that share one Regex, built once from StringPool.GetLazyString56 when the type
 * is initialized.
 */
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;
using System.Text.RegularExpressions;
using App.Text;

namespace FavoriteContracts
{
	internal abstract class PatternMatcherBase
	{
		protected PatternMatcherBase()
		{
		}

		protected static readonly Regex Pattern = new Regex(StringPool.GetLazyString56());
	}
}
