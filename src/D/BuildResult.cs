namespace D
{
    /// <summary>
    /// What an operation builder gives back through the converter's factory
    /// (factory.Create(builder).GetResult()).
    /// </summary>
    public class BuildResult<T>
    {
        private readonly T result;

        public BuildResult(T result)
        {
            this.result = result;
        }

        public T GetResult() => result;
    }
}
