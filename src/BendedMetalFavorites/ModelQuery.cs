using System;
using j;

namespace BendedMetalFavorites
{
    /// <summary>
    /// Measures the section of a bend's beam (the placement command resolves it
    /// from the container by name with the model, asks it for the model's size and disposes of it when the model
    /// changes): the profile's height and width from the catalogue's dimensions; a model without a profile measures 0.
    /// </summary>
    public class ModelQuery : IDisposable
    {
        private BendModel model;

        public ModelQuery(BendModel model)
        {
            this.model = model;
        }

        public ProfileSize GetProfileSize(BendModel bendModel)
        {
            var dimensions = (bendModel ?? model)?.Profile?.Dimensions;
            return dimensions == null ? new ProfileSize(0d, 0d) : new ProfileSize(dimensions.Height, dimensions.Width);
        }

        public void Dispose()
        {
            model = null;
        }
    }
}
