// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>A boolean operation of bodies.</summary>
    public class BooleanOperation : Operation
    {
        public BooleanOperation(Document document) : base(document)
        {
        }

        /// <summary>The operands of one side of a boolean operation.</summary>
        public class OperandsArray
        {
            /// <summary>One operand: the operation taken.</summary>
            public class Operand
            {
                public Operand(Operation operation)
                {
                    Operation = operation;
                }

                public Operand(Operation operation, bool reversed) : this(operation)
                {
                    Reversed = reversed;
                }

                public Operation Operation { get; }

                /// <summary>Whether the operand's body is taken turned inside out.</summary>
                public bool Reversed { get; }

                public static explicit operator Operand(Operation operation) => new Operand(operation);
            }

            private readonly System.Collections.Generic.List<Operand> operands = new System.Collections.Generic.List<Operand>();

            public int Count => operands.Count;

            public Operand this[int index] => operands[index];

            public void Add(Operation operation) => operands.Add(new Operand(operation));

            public void Add(Operand operand) => operands.Add(operand);
        }

        public OperandsArray FirstOperands { get; } = new OperandsArray();

        public OperandsArray SecondOperands { get; } = new OperandsArray();

        /// <summary>What the operation does with its two sides.</summary>
        public enum FunctionType
        {
            Union,
            Difference,
            Subtraction,
        }

        public FunctionType Function { get; set; }
    }
}
