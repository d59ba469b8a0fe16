using A;
using TFlex.Model;

namespace k
{
    /// <summary>
    /// A flight's five values changed (the result value and the four
    /// lengths it is made of). Its receivers read them as Value()/A() (the first), GetFirstParameter()/a(),
    /// GetSecondParameter()/B(), GetThirdParameter() and C(), in the order they are given.
    /// </summary>
    public class ItemValuesEvent : IChangeMessage
    {
        private readonly Parameter[] values;

        public ItemValuesEvent(Parameter value, Parameter first, Parameter second, Parameter third, Parameter fourth)
        {
            values = new[] { value, first, second, third, fourth };
        }

        public Parameter Value() => values[0];

        public Parameter A() => values[0];

        public Parameter GetFirstParameter() => values[1];

        public Parameter GetSecondParameter() => values[2];

        public Parameter B() => values[2];

        public Parameter GetThirdParameter() => values[3];

    }
}
