namespace App.Fragments
{
    /// <summary>
    /// A handle on a fragment found in the model: the handrail
    /// search hands one back, and <see cref="FragmentIdentity"/> is the one that keeps the fragment's object id.
    /// Nothing is called on the base itself.
    /// </summary>
    public abstract class FragmentHandle
    {
    }
}
