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
            Off,
            // The names the railing builders use: chC/chc in declaration order, Inner/Outer the sweep's side.
            chC = On, chc = Off, Inner = On, Outer = Off,
        }

        public enum Kind //Дополнительно - расположение поста
        {
            Vertically,
            InTheLine,
            // The names the railing builders use: chD/chd in declaration order, Standard/Mirrored the
            // layout they are set from; Continuous, which the planner tests for, is set by none.
            chD = Vertically, chd = InTheLine, Standard = Vertically, Mirrored = InTheLine, Continuous,
        }

        public Mode withPosts; //Дополнительно - Давать посты
        public double length;
        public Kind position; //Дополнительно - расположение поста
        /// <summary>
        /// Gap and step defaults apply until set explicitly; units follow the model.
        /// </summary>
        public double withGap = 120; //Дополнительно - явно заданная щель
        public double withStep = 2000; //Дополнительно - явно заданный шаг

        // The fields under the names the railing builders give them (fields of the same types in the same order: the
        // mode, three lengths, the kind): the bend sweep's section, thickness and offset.
        public Mode CUB { get => withPosts; set => withPosts = value; }
        public Mode Alignment { get => withPosts; set => withPosts = value; }
        public Kind CUc { get => position; set => position = value; }
        public double CUb { get => length; set => length = value; }
        public double Section { get => length; set => length = value; }
        public double CUC { get => withGap; set => withGap = value; }
        public double Thickness { get => withGap; set => withGap = value; }
        public double CUD { get => withStep; set => withStep = value; }
        public double Offset { get => withStep; set => withStep = value; }
    }
}
