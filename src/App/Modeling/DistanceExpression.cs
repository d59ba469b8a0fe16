namespace App.Modeling
{
    /// <summary>
    /// The expression of a variable that is the distance between two planes (the stair's height between its floor
    /// and ceiling planes): the planes' names put into the expression's format (hidden: its accessor's own name).
    /// </summary>
    internal class DistanceExpression
    {
        private readonly string text;

        private DistanceExpression(string text)
        {
            this.text = text;
        }

        public static DistanceExpression Create(string firstPlane, string secondPlane, string format) =>
            new DistanceExpression(string.Format(format ?? string.Empty, firstPlane, secondPlane));

        public override string ToString() => text;
    }
}
