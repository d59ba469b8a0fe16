using System.Collections.Generic;
using System.Linq;

namespace WELBETOR.RalreRio.Plugins.Beams
{
    /// <summary>
    /// The parameters of a beam's profile with the mode each is trimmed (or aligned, or fixed) by:
    /// the trim table lists them, the trim panel and the command set one's mode by its id or all of them.
    /// A(), GetItems() and Items are the list; GetById(id) the one of that id; SetMode(id, mode) sets its mode.
    /// </summary>
    public class ObjectFilter
    {
        public List<ObjectEventArgs> Parameters { get; set; } = new List<ObjectEventArgs>();

        public List<ObjectEventArgs> Items => Parameters;

        public List<ObjectEventArgs> A() => Parameters;

        public List<ObjectEventArgs> GetItems() => Parameters;

        public ObjectEventArgs GetById(int id) => Parameters.FirstOrDefault(parameter => parameter.Id == id);

        /// <summary>Sets the mode of the parameter of that id (an id of none changes nothing).</summary>
        public void SetMode(int id, SelectionMode mode)
        {
            ObjectEventArgs parameter = GetById(id);
            if (parameter != null)
                parameter.DefaultTrimmingParam = mode;
        }
    }
}
