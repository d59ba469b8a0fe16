using System;

namespace BeamOnPathFavorites
{
    /// <summary>The profile chosen for the beams on a path, with its name.</summary>
    public class FavoriteItemArgs : EventArgs
    {
        private readonly Status.SteelSection item;

        private readonly string name;

        public FavoriteItemArgs(Status.SteelSection item, string name)
        {
            this.item = item;
            this.name = name;
        }

        public Status.SteelSection GetItem() => item;

        public string GetName() => name;
    }
}
