/*
 * Holds the state of one checkable item: a label, an ItemKind style, flags for enabled, visible,
 * locked, expanded and selected, a tooltip, a weight, a Windows Forms CheckState and a position.
 * The constructor sets every field once, and each can then be read or replaced through its own
 * getter and setter. Nothing checks or links the values.
 */
using System.Windows.Forms;

namespace App.Fragments
{
	public class CheckableItem
	{
		/// <summary>
		/// Solid is the first member, so it is the default value of an ItemKind.
		/// </summary>
		public enum ItemKind
		{
			Solid,
			Dashed,
			Dotted,
			Hatched,
			Hollow
		}

		private string label;
		private ItemKind kind;
		private bool isEnabled;
		private bool isVisible;
		private bool isLocked;
		private bool isExpanded;
		private string tooltip;
		private double weight;
		private CheckState checkMark;
		private bool isSelected;
		private int position;

		public string GetLabel()
		{
			return label;
		}

		public void SetLabel(string f)
		{
			label = f;
		}

		public ItemKind GetKind()
		{
			return kind;
		}

		public void SetKind(ItemKind f)
		{
			kind = f;
		}

		public bool GetIsEnabled()
		{
			return isEnabled;
		}

		public void SetIsEnabled(bool f)
		{
			isEnabled = f;
		}

		public bool GetIsVisible()
		{
			return isVisible;
		}

		public void SetIsVisible(bool f)
		{
			isVisible = f;
		}

		public bool GetIsLocked()
		{
			return isLocked;
		}

		public void SetIsLocked(bool f)
		{
			isLocked = f;
		}

		public bool GetIsExpanded()
		{
			return isExpanded;
		}

		public void SetIsExpanded(bool f)
		{
			isExpanded = f;
		}

		public string GetTooltip()
		{
			return tooltip;
		}

		public void SetTooltip(string f)
		{
			tooltip = f;
		}

		public double GetWeight()
		{
			return weight;
		}

		public void SetWeight(double f)
		{
			weight = f;
		}

		public CheckState GetCheckMark()
		{
			return checkMark;
		}

		public void SetCheckMark(CheckState f)
		{
			checkMark = f;
		}

		public bool GetIsSelected()
		{
			return isSelected;
		}

		public void SetIsSelected(bool f)
		{
			isSelected = f;
		}

		public int GetPosition()
		{
			return position;
		}

		public void SetPosition(int f)
		{
			position = f;
		}

		/// <summary>
		/// Takes the eleven values in field order, from f for label through p for position, and
		/// stores them as given. A null label or tooltip, or a negative position, is kept
		/// unchanged.
		/// </summary>
		public CheckableItem(string f, ItemKind g, bool h, bool i, bool j, bool k, string l, double m, CheckState n, bool o, int p)
		{
			label = f;
			kind = g;
			isEnabled = h;
			isVisible = i;
			isLocked = j;
			isExpanded = k;
			tooltip = l;
			weight = m;
			checkMark = n;
			isSelected = o;
			position = p;
		}
	}
}
