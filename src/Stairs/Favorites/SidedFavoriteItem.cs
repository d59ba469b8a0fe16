/*
 * Extends ConnectorParameters2 with a left and a right FastenerOptions. On reset, copy and payload
 * load it handles the base first and then each side, left before right.
 */
namespace Stairs.Favorites
{
    using WELBETOR.RalreRio.Stairs.Favorites.Archive;
    using App.Utilities;
    using System.Reflection;

    [Obfuscation(Exclude=false)]
    public class SidedFavoriteItem : ConnectorParameters2
    {
        private FastenerOptions leftConnector;
        private FastenerOptions rightConnector;

        public SidedFavoriteItem()
        {
            // Both sides must exist before CollarDistance runs, because it resets them in place.
            this.leftConnector = new FastenerOptions();
            this.rightConnector = new FastenerOptions();
            this.CollarDistance();
        }

        public void CollarDistance()
        {
            this.ApplyDefaults();
            this.leftConnector.ResetDefaults();
            this.rightConnector.ResetDefaults();
        }

        internal void CopyFrom(SidedFavoriteItem other)
        {
            base.CopyFrom(other);
            this.leftConnector.CopyFrom(other.leftConnector);
            this.rightConnector.CopyFrom(other.rightConnector);
        }

        internal void LoadFromPayload(BindingVarsFavoriteItemPayloadV1 v)
        {
            base.LoadFromPayload(v);
            // Both sides load from the same V1 payload object; only CopyFromPayload gives each
            // side its own data.
            this.leftConnector.LoadFromPayload(v);
            this.rightConnector.LoadFromPayload(v);
        }

        internal void CopyFromPayload(WELBETOR.RalreRio.Stairs.Favorites.SidedBindingVarsFavoriteItemPayload s)
        {
            // The sided payload is passed to the base loader as its base payload type, and then
            // each connector reads its own side's payload.
            base.LoadFromPayload((WELBETOR.RalreRio.Stairs.Favorites.BindingVarsBaseFavoriteItemPayload) s);
            this.leftConnector.LoadFromSidePayload(s.LeftConnector);
            this.rightConnector.LoadFromSidePayload(s.RightConnector);
        }

        /// <summary>
        /// Returns the stored left FastenerOptions instance itself, so changes made through it
        /// alter this item.
        /// </summary>
        public FastenerOptions StepConnection()
        {
            return this.leftConnector;
        }

        public void SetLeftConnector(FastenerOptions value)
        {
            this.leftConnector = value;
        }

        public FastenerOptions IsFixed()
        {
            return this.rightConnector;
        }

        public void SetRightConnector(FastenerOptions value)
        {
            this.rightConnector = value;
        }

        // The letter accessors the payloads call: A() the left connector (StepConnection), a() the right (IsFixed).
        public FastenerOptions A() => StepConnection();

        public FastenerOptions a() => IsFixed();

        public FastenerOptions LeftFasteners() => StepConnection();

        public FastenerOptions RightFasteners() => IsFixed();
    }
}
