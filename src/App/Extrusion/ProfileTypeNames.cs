namespace App.Extrusion
{
    /// <summary>The name of a profile's type (049's BendOperation, which lists it among its properties).</summary>
    public static class ProfileTypeNames
    {
        public static string GetName(Status.StatusCode type) => type.ToString();
    }
}
