namespace ParameterDialogs
{
    public class Settings
    {
        /// <summary>
        /// On or Off for whether posts are placed.
        /// </summary>
        public enum Mode //Дополнительно - Давать посты
        {
            On,
            Off
        }

        public enum Kind //Дополнительно - расположение поста
        {
            Vertically,
            InTheLine
        }

        public Mode withPosts; //Дополнительно - Давать посты
        public double length;
        public Kind position; //Дополнительно - расположение поста
        /// <summary>
        /// Gap and step defaults apply until set explicitly; units follow the model.
        /// </summary>
        public double withGap = 120; //Дополнительно - явно заданная щель
        public double withStep = 2000; //Дополнительно - явно заданный шаг
    }
}
