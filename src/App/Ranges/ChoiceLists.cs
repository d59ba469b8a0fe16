/*
 * Builds arrays of tag and localized text pairs for selection lists, choosing the entries by
 * pattern kind and panel mode. Each call allocates a new array, so a caller may change or keep it
 * without affecting other callers. Tags are not array positions, because several lists skip
 * numbers.
 */
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;
using Localization;
using Dialogs;
using App.Controls;

namespace App.Ranges
{
	public static class ChoiceLists
	{
		/// <summary>
		/// Tags run from 1 to 5. With includeExtra the array grows to six and tag 6 is added last,
		/// so false gives five entries and true gives six.
		/// </summary>
		public static TaggedItem<int>[] CreateDefaultItems(bool includeExtra = false)
		{
			int num = 5;
			if (includeExtra)
			{
				num = 6;
			}
			TaggedItem<int>[] item = new TaggedItem<int>[num];
			item[0] = new TaggedItem<int>(1, ResourceStrings2.Qg());
			item[1] = new TaggedItem<int>(2, ResourceStrings2.QH());
			item[2] = new TaggedItem<int>(3, ResourceStrings2.Qn());
			item[3] = new TaggedItem<int>(4, ResourceStrings2.QO());
			item[4] = new TaggedItem<int>(5, ResourceStrings2.py());
			if (includeExtra)
			{
				item[5] = new TaggedItem<int>(6, ResourceStrings2.Qe());
			}
			return item;
		}

		public static TaggedItem<int>[] CreateConnectorItems(PatternKind kind)
		{
			// Linear and Circular get all eight tags, LinearAround drops tags 1 and 2, each
			// displaced kind gets a single tag, and any other kind falls through to tag 1 after
			// the switch. Within this method each tag keeps the same text in every list.
			switch (kind)
			{
				case PatternKind.Linear:
				{
					return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings.xV()), new TaggedItem<int>(2, ResourceStrings.xv()), new TaggedItem<int>(3, ResourceStrings.aGN()), new TaggedItem<int>(4, ResourceStrings.aGn()), new TaggedItem<int>(5, ResourceStrings.aGO()), new TaggedItem<int>(6, ResourceStrings.aGo()), new TaggedItem<int>(7, ResourceStrings.aGP()), new TaggedItem<int>(8, ResourceStrings.aGp()) };
				}
				case PatternKind.LinearAround:
				{
					return new TaggedItem<int>[] { new TaggedItem<int>(3, ResourceStrings.aGN()), new TaggedItem<int>(4, ResourceStrings.aGn()), new TaggedItem<int>(5, ResourceStrings.aGO()), new TaggedItem<int>(6, ResourceStrings.aGo()), new TaggedItem<int>(7, ResourceStrings.aGP()), new TaggedItem<int>(8, ResourceStrings.aGp()) };
				}
				case PatternKind.Circular:
				{
					return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings.xV()), new TaggedItem<int>(2, ResourceStrings.xv()), new TaggedItem<int>(3, ResourceStrings.aGN()), new TaggedItem<int>(4, ResourceStrings.aGn()), new TaggedItem<int>(5, ResourceStrings.aGO()), new TaggedItem<int>(6, ResourceStrings.aGo()), new TaggedItem<int>(7, ResourceStrings.aGP()), new TaggedItem<int>(8, ResourceStrings.aGp()) };
				}
				case PatternKind.DisplacedTwoHoles:
				{
					return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings.xV()) };
				}
				case PatternKind.DisplacedThreeHoles:
				{
					return new TaggedItem<int>[] { new TaggedItem<int>(2, ResourceStrings.xv()) };
				}
			}
			return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings.xV()) };
		}

		public static TaggedItem<int>[] CreateModeItems(PatternKind kind, PanelMode mode)
		{
			// Only these four kinds can offer tag 2, and every other kind gets odd tags only. For
			// example, Circular with PanelMode.zc returns tags 1 and 3.
			if (kind == PatternKind.Linear || kind == PatternKind.LinearAround || kind == PatternKind.DisplacedTwoHoles || kind == PatternKind.DisplacedThreeHoles)
			{
				switch (mode)
				{
					case PanelMode.zd:
					{
						return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings2.QC()), new TaggedItem<int>(2, ResourceStrings2.Qc()) };
					}
					case PanelMode.zc:
					{
						return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings2.QC()), new TaggedItem<int>(2, ResourceStrings2.Qc()), new TaggedItem<int>(3, ResourceStrings2.QD()), new TaggedItem<int>(4, ResourceStrings2.Qd()) };
					}
				}
				// Any mode other than zd and zc lands here, and tag 1 then carries different text
				// than it does in the zd and zc lists.
				return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings2.Qb()), new TaggedItem<int>(2, ResourceStrings2.QE()) };
			}
			switch (mode)
			{
				case PanelMode.zd:
				{
					return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings2.QC()) };
				}
				case PanelMode.zc:
				{
					return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings2.QC()), new TaggedItem<int>(3, ResourceStrings2.QD()) };
				}
			}
			return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings2.Qb()) };
		}

		public static TaggedItem<int>[] CreateFilteredItems(PatternKind kind)
		{
			// The displaced kinds get tag 2 only, so DisplacedTwoHoles yields tag 2 here but tag 1
			// from CreateConnectorItems. Other kinds get the same list as CreateConnectorItems.
			if (kind == PatternKind.DisplacedThreeHoles || kind == PatternKind.DisplacedTwoHoles)
			{
				return new TaggedItem<int>[] { new TaggedItem<int>(2, ResourceStrings.xv()) };
			}
			return ChoiceLists.CreateConnectorItems(kind);
		}

		public static TaggedItem<int>[] CreateItems(PatternKind kind)
		{
			return ChoiceLists.CreateConnectorItems(kind);
		}

		public static TaggedItem<int>[] CreateBasicItems()
		{
			// This list has a single entry whose tag is 0, unlike the other lists, which start at
			// 1.
			return new TaggedItem<int>[] { new TaggedItem<int>(0, ResourceStrings2.pt()) };
		}

		public static TaggedItem<int>[] CreateSecondaryItems()
		{
			return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings2.Qj()), new TaggedItem<int>(2, ResourceStrings2.Qf()), new TaggedItem<int>(3, ResourceStrings2.QG()) };
		}

		public static TaggedItem<int>[] CreateTertiaryItems()
		{
			// Shares tag 1 and its text with CreateSecondaryItems, then jumps to tag 4.
			return new TaggedItem<int>[] { new TaggedItem<int>(1, ResourceStrings2.Qj()), new TaggedItem<int>(4, ResourceStrings2.pX()) };
		}
	}
}
