namespace a
{
    public static class ModelTypeConverter
    {
        /// <summary>
        /// The shape as the number written into the sketch fragment's type variable.
        /// </summary>
        public static object ToVariableValue(SectionShape type) => (int)type;
    }
}
