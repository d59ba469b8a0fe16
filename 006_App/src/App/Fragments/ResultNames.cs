namespace App.Fragments
{
    /// <summary>The manipulator's name of j.Result's plate (a picked anchor plate's settings as the railing keeps them).</summary>
    public static class ResultNames
    {
        public static J.BendOperation GetDimension(this j.Result result) => result.ac();
    }
}
