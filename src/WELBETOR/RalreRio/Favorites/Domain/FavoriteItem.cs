using System;
using Newtonsoft.Json;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace WELBETOR.RalreRio.Favorites.Domain
{
    /// <summary>
    /// A named preset ("favourite") holding a payload of type T. It is stored as JSON by the favourites
    /// repository; the setters are private and filled back by the repository's serializer, which writes
    /// non-public setters. Selection is runtime state only.
    /// </summary>
    public class FavoriteItem<T> : IFavoriteItem
    {
        [JsonConstructor]
        private FavoriteItem()
        {
        }

        public FavoriteItem(string name, T payload)
        {
            this.Id = Guid.NewGuid();
            this.Name = name;
            this.Payload = payload;
        }

        public Guid Id { get; private set; }

        public string Name { get; private set; }

        public T Payload { get; private set; }

        public bool IsStandard { get; set; }

        public bool IsLastValues { get; set; }

        [JsonIgnore]
        public bool IsSelected { get; private set; }

        public void Select()
        {
            this.IsSelected = true;
        }

        public void Unselect()
        {
            this.IsSelected = false;
        }

        public void Rename(string newName)
        {
            this.Name = newName;
        }

        public void Update(T payload)
        {
            this.Payload = payload;
        }

        /// <summary>
        /// A copy with the same Id, name, flags and selection and its own copy of the payload, so
        /// edits to one do not reach the other.
        /// </summary>
        public FavoriteItem<T> Clone()
        {
            return new FavoriteItem<T>
            {
                Id = this.Id,
                Name = this.Name,
                Payload = this.Payload == null ? default(T) : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(this.Payload)),
                IsStandard = this.IsStandard,
                IsLastValues = this.IsLastValues,
                IsSelected = this.IsSelected
            };
        }
    }
}
