namespace M
{
    /// <summary>
    /// Called by the operation plug-ins' base at the start of every command it runs; it does nothing.
    /// </summary>
    public static class ModelSession
    {
        public static void b()
        {
        }
    }
}
