// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>A character position in a rich text; converts to and from its index.</summary>
    public struct Position
    {
        private readonly int index;

        private Position(int index)
        {
            this.index = index;
        }

        public static explicit operator Position(int index) => new Position(index);

        public static implicit operator int(Position position) => position.index;
    }
}
