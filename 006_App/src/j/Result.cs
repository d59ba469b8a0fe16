namespace j
{
    /// <summary>
    /// An anchor plate picked in the model (the railing manipulator's pick of a post plate, state cHR, written from its
    /// caller): ac() the plate's settings as the railing keeps them for its posts (J.BendOperation), which the page and
    /// the current segment take over, as they take the plate the anchor-plate child command gives back.
    /// </summary>
    public class Result
    {
        private readonly J.BendOperation plate;

        public Result(J.BendOperation plate)
        {
            this.plate = plate;
        }

        public J.BendOperation ac() => plate;
    }
}
