using TFlex.Model;

namespace A
{
    /// <summary>
    /// An event's objects as the rod commands read them (the objects removed from a selection list): the commands cast
    /// the list's event args (a.SelectionChangedEventArgs, a.DetailsEventArgs) to it and read them under their names
    /// (GetSelectedObjects, GetObjects, ModelObjects).
    /// </summary>
    public sealed class ISelectionSource
    {
        private readonly ModelObject[] objects;

        public ISelectionSource(ModelObject[] objects)
        {
            this.objects = objects ?? new ModelObject[0];
        }

        public ModelObject[] GetSelectedObjects() => objects;

        public ModelObject[] GetObjects() => objects;

        public ModelObject[] ModelObjects => objects;

        public static implicit operator ISelectionSource(a.SelectionChangedEventArgs args) => args == null ? null : new ISelectionSource(args.GetObjects());
    }
}
