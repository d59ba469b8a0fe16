namespace AnchorPlate
{
    /// <summary>
    /// The material chosen in the anchor-plate form's material row (ItemSource.A()): its name, read as text (GetName, or the
    /// explicit conversion the form uses to store it in the plate).
    /// </summary>
    public class FavoriteSelection
    {
        private readonly string name;

        public FavoriteSelection(string name)
        {
            this.name = name;
        }

        public string GetName() => name;

        public static explicit operator string(FavoriteSelection selection) => selection?.name;

        public static explicit operator FavoriteSelection(string name) => new FavoriteSelection(name);
    }
}
