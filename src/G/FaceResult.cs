namespace G
{
    /// <summary>The result of laying an arc onto a face (049's arc bend, which lays none and answers null).</summary>
    public class FaceResult
    {
    }
}
