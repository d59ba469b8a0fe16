namespace App.Modeling
{
    /// <summary>The stair command's mode: a new stair placed, or a placed one edited (SizeCalculator.A/SetMode).</summary>
    public enum CommandMode
    {
        Create,
        Edit
    }
}
