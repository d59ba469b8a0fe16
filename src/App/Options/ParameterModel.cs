using Stairs.Favorites;

namespace App.Options
{
    /// <summary>
    /// A fastening as 013's fastening panel reads it: 057's FavoritePayload, its kind and sizes (ParameterValues) and
    /// A() its fasteners (FastenerSettings).
    /// </summary>
    internal class ParameterModel : ParameterValues
    {
        private readonly FavoritePayload payload;

        public ParameterModel(FavoritePayload payload) : base(payload)
        {
            this.payload = payload;
        }

        public FastenerSettings A() => new FastenerSettings(payload.StepConnection());
    }
}
