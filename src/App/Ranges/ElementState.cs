/*
 * Holds per-element state: a fixed Id and OwnerId, plus an offset, index, mode kind and visibility
 * that the setters change after construction.
 */
namespace App.Ranges
{
    using global::Dialogs;

    public class ElementState
    {
        public ulong Id { get; }

        public ulong OwnerId { get; }

        public ulong Offset { get; private set; }

        public int Index { get; private set; }

        public ModeKind Kind { get; private set; }

        public bool IsVisible { get; private set; }

        public ElementState()
        {
            Id = 0uL;
            OwnerId = 0uL;
            Offset = 0uL;
            Index = 0;
            Kind = ModeKind.Default;
            IsVisible = true;
        }

        /// <summary>
        /// Only the id is taken; every other field gets the same defaults as the parameterless
        /// constructor, so the element starts visible with the Default kind.
        /// </summary>
        public ElementState(ulong id)
        {
            Id = id;
            OwnerId = 0uL;
            Offset = 0uL;
            Index = 0;
            Kind = ModeKind.Default;
            IsVisible = true;
        }

        public ElementState(ulong id, ulong ownerId, ulong offset, int index, ModeKind kind, bool isVisible)
        {
            Id = id;
            OwnerId = ownerId;
            Offset = offset;
            Index = index;
            Kind = kind;
            IsVisible = isVisible;
        }

        /// <summary>
        /// Writes Offset; OwnerId has no setter and keeps the value given to the constructor.
        /// </summary>
        public void SetOwnerId(ulong offset)
        {
            Offset = offset;
        }

        public void SetIndex(int index)
        {
            Index = index;
        }

        public void SetKind(ModeKind kind)
        {
            Kind = kind;
        }

        /// <summary>
        /// Only SideKind.Forward hides the element; any other side value makes it visible.
        /// </summary>
        public void SetVisibility(SideKind side)
        {
            if (side == SideKind.Forward)
            {
                IsVisible = false;
            }
            else
            {
                IsVisible = true;
            }
        }

        public void SetIsVisible(bool isVisible)
        {
            IsVisible = isVisible;
        }
    }
}
