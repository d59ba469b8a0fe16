using System;

namespace K
{
    /// <summary>Raised when a catalogue part is picked in a rod-connection panel: the part picked.</summary>
    public class ValueChangedArgs : EventArgs
    {
        private readonly a.CatalogItem item;

        public ValueChangedArgs(a.CatalogItem item)
        {
            this.item = item;
        }

        public a.CatalogItem A() => item;

        public a.CatalogItem Value => item;

        /// <summary>The part picked, under the name ParameterListPage reads it by (the catalogue item its fastener is made from).</summary>
        public a.CatalogItem Name => item;

        public a.CatalogItem Profile => item;

        /// <summary>The part's designation (the text the picker shows it by).</summary>
        public string Text => item?.Description?.Abbreviation;
    }
}
