/*
 * Represents one model document as an entry in a folder list. Path, name and folder are fixed at
 * construction, while the IsFavorite and Visible setters go through SetField with a key from
 * ResourceStrings. The icon is fetched from the application for the stored path on each read, with
 * a fallback image when none is returned. The item converts implicitly to its path string, and
 * Clone builds a new item from the same path, name and folder and copies the favourite, expanded
 * and visible flags.
 */
using WELBETOR.RalreRio.Shared.Folders.Abstractions;
using Localization;
using Localization2;
using c;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Media;

namespace Dimensioning
{
    public partial class ModelFolderItem : FolderItem, INotifyPropertyChanged
	{
		public override string Name
		{
			get { return itemName; }
		}

		public override string Folder
		{
			get { return itemFolder; }
		}

		public override bool IsFavorite
		{
			get { return isFavorite; }
			set { this.SetField(ref isFavorite, value, ResourceStrings.amn()); }
		}

		public override bool Visible
		{
			get { return isVisible; }
			// New items start visible, since the constructor sets this flag to true.
			set { this.SetField(ref isVisible, value, ResourceStrings.amO()); }
		}

		public override ImageSource Icon
		{
			get
			{
			// Not cached: every read of Icon calls GetDocumentIcon for the path again.
			System.Drawing.Icon documentIcon = TFlex.Application.GetDocumentIcon(itemPath);
			if (documentIcon != null)
			{
				return IconProvider.A(documentIcon);
			}
			return IconProvider.A(IconResources.aC());
			}
		}

		private string itemPath;

		private string itemName;

		private string itemFolder;

		private bool isFavorite;

		private bool isVisible;

		private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Lock-free add and remove: the loop retries CompareExchange until no other thread
        /// replaced the delegate between the read and the write, so concurrent subscriptions are
        /// not lost.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler current = propertyChanged;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref propertyChanged, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                PropertyChangedEventHandler current = propertyChanged;
                PropertyChangedEventHandler previous;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref propertyChanged, reduced, previous);
                }
                while (current != previous);
            }
        }

        public override FolderItem Clone()
		{
			// The initializer assigns through the property setters, so the copied IsFavorite and
			// Visible values go through SetField on the new item.
			return new ModelFolderItem(itemPath, Name, Folder)
			{
				IsFavorite = IsFavorite,
				IsExpanded = IsExpanded,
				Visible = Visible
			};
		}

		/// <summary>
		/// The argument assignments overwrite the earlier ResourceStrings values, so the stored
		/// name and folder are exactly what the caller passed, null included.
		/// </summary>
		public ModelFolderItem(string path, string name, string folder)
		{
			itemName = ResourceStrings.CachedText004();
			itemFolder = ResourceStrings.CachedText004();
			isVisible = true;
            itemPath = path;
			itemName = name;
			itemFolder = folder;
		}

		/// <summary>
		/// Yields the path, not the display name; a null item throws NullReferenceException because
		/// itemPath is read without a check.
		/// </summary>
		public static implicit operator string(ModelFolderItem item)
		{
			return item.itemPath;
		}
	}
}
