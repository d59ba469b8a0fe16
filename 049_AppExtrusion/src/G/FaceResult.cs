namespace G
{
    /// <summary>The result of laying an arc onto a face (written for the build from its caller, 049's arc bend, which lays none and answers null).</summary>
    public class FaceResult
    {
    }
}
