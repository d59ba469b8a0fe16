/*
 * Pairs a value of type T with display text, so list controls show the text while code finds
 * entries by value. The static helpers search WinForms combo box items, WPF item collections,
 * arrays and SelectControlItem collections for the first entry whose value equals the given one.
 * They return that item or its index, or null or -1 when nothing matches.
 */
using a;
using Localization2;

using System;

using System.Linq;

using System.Windows.Forms;

using TFlex;
using TFlex.Model;
using TFlex.Dialogs;

namespace App.Controls
{
	public class TaggedItem<T>
	{
		private T _value;
		private string _Name;

		#region Accessors

		public string Text
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}

		public T Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		public override string ToString()
		{
			return _Name;
		}

		#endregion

		public TaggedItem(T value, string name)
		{
			_value = value;
			_Name = name;
		}

		public static TaggedItem<T> ItemFromComboBox(ComboBox comboBox1, T value)
		{
			if (comboBox1 == null || comboBox1.Items == null || comboBox1.Items.Count == 0)
			{
				return null;
			}

			// Unlike the index helpers, this loop casts each item directly, so every combo box
			// entry must be a TaggedItem<T>.
			foreach (TaggedItem<T> it in comboBox1.Items)
			{
				if (it != null)
				{
					if (it.Value.Equals(value))
					{
						return it;
					}
				}
			}

			return null;
		}

		public static int IndexFromItemsObject(ComboBox.ObjectCollection items, T value)
		{
			for (int i = 0; i < items.Count; i++)
			{
				// The as cast skips entries of other types instead of stopping the search.
				TaggedItem<T> it = items[i] as TaggedItem<T>;
				if (it != null)
				{
					if (it.Value.Equals(value))
					{
						return i;
					}
				}
			}
			return -1;
		}

		public static int IndexFromItemsObject(System.Windows.Controls.ItemCollection items, T value)
		{
			for (int i = 0; i < items.Count; i++)
			{
				TaggedItem<T> it = items[i] as TaggedItem<T>;
				if (it != null)
				{
					if (it.Value.Equals(value))
					{
						return i;
					}
				}
			}
			return -1;
		}

		public static int GetIndexFromArrayElement(TaggedItem<T>[] items, T value)
		{
			for (int i = 0; i < items.Count(); i++)
			{
				if (items[i].Value.Equals(value))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Each Tag is cast to T, so a Tag of another type throws; a null Tag is skipped when T is
		/// a reference type.
		/// </summary>
		public static int GetIndexFromCollection (Collection<SelectControlItem> items, T value)
		{
			for (int i = 0; i < items.Count<SelectControlItem>(); i++)
			{
				T item = (T)items[i].Tag;
				if (item != null && item.Equals(value))
				{
					return i;
				}
			}
			return -1;
		}

		public static bool IsInCollection(Collection<SelectControlItem> items, T value)
		{
			for (int i = 0; i < items.Count<SelectControlItem>(); i++)
			{
				T item = (T)items[i].Tag;
				if (item != null && item.Equals(value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reuses the index search, so the returned item is the first whose Tag equals value.
		/// </summary>
		public static SelectControlItem Find(Collection<SelectControlItem> items, T value)
		{
			int index = GetIndexFromCollection(items, value);
			return index < 0 ? null : items[index];
		}
	}
}
