namespace M
{
    /// <summary>
    /// Called by the operation plug-ins' base at the start of every command it runs (written for the build from its
    /// one caller). Nothing in the repo tells what it prepared, so it does nothing.
    /// </summary>
    public static class ModelSession
    {
        public static void b()
        {
        }
    }
}
