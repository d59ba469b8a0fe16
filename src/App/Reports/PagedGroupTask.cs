/*
 * Runs its child elements once for each of a limited number of product items and hands the items
 * left over to ReportBuilder2 for further pages. Execute picks the items, runs every child with a
 * one-item stack and records the remainder. Validate later passes that remainder, the target's
 * document and the parameter bag to BuildRemainingPages. The settings are stored as element
 * properties under string-table keys.
 */
using System.Collections.Generic;

using System.Linq;

using App.ReportEngine;

using App.Reports.Strings;

using TFlex.Model;



namespace App.Reports

{

	public class PagedGroupTask : Element

	{

		private const string EvaluationGroupName = "EvaluationGroup";



		/// <summary>
		/// Returns zero when the property is missing or not an integer. A non-zero value makes
		/// Execute use the children of the last item instead of the last items on the stack.
		/// </summary>
		public int Context()

		{

			int i = 0;

			if (base.GetProperty(StringTable.GetText257()) != null)

			{

				int.TryParse(base.GetProperty(StringTable.GetText257()).ToString(), out i);

			}

			return i;

		}



		public void SetContext(int i)

		{

			base.SetProperty(StringTable.GetText257(), i);

		}



		public override int Index()

		{

			return this.Format();

		}



		public string Content()

		{

			return base.GetProperty(StringTable.GetText258()).ToString();

		}



		public void GetProperty(string i)

		{

			base.SetProperty(StringTable.GetText258(), i);

		}



		public string Name()

		{

			return base.GetProperty(StringTable.GetText259()).ToString();

		}



		public void SetContent(string i)

		{

			base.SetProperty(StringTable.GetText259(), i);

		}



		public int Format()

		{

			int i = 1;

			int.TryParse(base.GetProperty(StringTable.GetText260()).ToString(), out i);

			return i;

		}



		public void SetFormat(int i)

		{

			base.SetProperty(StringTable.GetText260(), i);

		}



		public string Children()

		{

			return base.GetProperty(StringTable.GetText261())?.ToString();

		}



		public void SetName(string i)

		{

			base.SetProperty(StringTable.GetText261(), i);

		}



		public string ApplyRecursive()

		{

			return base.GetProperty(StringTable.GetText262())?.ToString();

		}



		public void SetApplyRecursive(string i)

		{

			base.SetProperty(StringTable.GetText262(), i);

		}



		public override bool IsDeferred()

		{

			return true;

		}



		public override string[] RequiredKeys()

		{

			return new string[]

			{

				StringTable.GetText258(),

				StringTable.GetText259(),

				StringTable.GetText260(),

				StringTable.GetText261()

			};

		}



		public override bool IsExecutable()

		{

			return true;

		}



		protected override bool Execute()

		{

			bool flag = false;

			ExecutionContext row = base.Context();

			int count = 0;

			IProductItem[] array = (this.Context() != 0) ? row.Parts().TakeLast(1)[0].Children() : row.Parts().TakeLast(this.Format());

			if (array != null && array.Length != 0)

			{

				foreach (IProductItem sp in array)

				{

					foreach (Element sw in base.Children())

					{

						ExecutionContext sy = new ExecutionContext();

						sy.Target(row.Target());

						sy.Bag(row.Bag());

						sy.Parts(new SourceStack(new IProductItem[]

						{

							sp

						}));

						// The ordinal is the item's zero-based position within this group and is
						// shared by all children run for it.
						sy.Ordinal(count);

						sw.Run(sy);

					}

					count++;

					if (count >= this.Format())

					{

						break;

					}

				}

				// Unrun items are stored last first: with 5 items and a limit of 3, the list holds
				// items 4 then 3, counting from zero.
				if (count < array.Length)

				{

					this.remainingItems.Clear();

					for (int j = array.Length - 1; j >= count; j--)

					{

						this.remainingItems.Add(array[j]);

					}

				}

			}

			return flag;

		}



		public PagedGroupTask(string i) : base(StringTable.GetText206(), i)

		{

			base.SetFormat(PartKind.Solid);

		}



		/// <summary>
		/// Does nothing without a value under the GetText261 key; the GetText262 value is passed as
		/// Prefix only when it is present.
		/// </summary>
		private void BuildRemainingPages(IProductItem[] items, Document document, ParameterStore variant)

		{

			if (string.IsNullOrWhiteSpace(this.Children()))

			{

				return;

			}

			ReportBuilder2 st = new ReportBuilder2(document, this.Children());

			if (this.ApplyRecursive() != null)

			{

				st.Prefix(this.ApplyRecursive());

			}

			st.GeneratePages(items, variant);

		}



		/// <summary>
		/// Returns the base result unchanged; extra pages are built only when the latest Execute
		/// left items over.
		/// </summary>
		protected override bool Validate()

		{

			bool result = base.Validate();

			if (this.remainingItems.Count > 0)

			{

				this.BuildRemainingPages(this.remainingItems.ToArray<IProductItem>(), ((ModelObject)base.Context().Target()).Document, base.Context().Bag());

			}

			return result;

		}



		private List<IProductItem> remainingItems = new List<IProductItem>();

	}

}
