namespace App.Modeling
{
    /// <summary>
    /// The stair command's steps; a step's value is the filter set it makes current (PointPatternCommand registers
    /// set 4 for the base point, 3 for the axis edge, 5 and 6 for the two planes, 7 for the fragment, 8 to 11 for the
    /// catalogue item and the three parts). It holds three sets of names: the command's (Select...), the
    /// automenu's (CoEf...: P, X, F, D are the buttons of base, axis and the two planes; the five read-only prompts are
    /// the pick steps) and the prompt text's (Base ... Direction3D: the texts the automenu shows on the same buttons).
    /// </summary>
    public enum PromptState
    {
        Done = 0,
        SelectAxis = 3,
        SelectBase = 4,
        SelectFirstPlane = 5,
        SelectSecondPlane = 6,
        SelectFragment = 7,
        SelectItem = 8,
        SelectFirstPart = 9,
        SelectSecondPart = 10,
        SelectThirdPart = 11,

        CoEfP = SelectBase,
        CoEfX = SelectAxis,
        CoEfF = SelectFirstPlane,
        CoEfD = SelectSecondPlane,
        CoEfT = SelectFragment,
        CoEfTp = SelectItem,
        CoEfTs = SelectFirstPart,
        CoEfZ = SelectSecondPart,
        CoEfZp = SelectThirdPart,

        Base = SelectBase,
        BaseAndHeight = SelectAxis,
        Axis = SelectFirstPlane,
        InnerDiametr = SelectSecondPlane,
        StairsWidth = SelectFragment,
        TopSupportDiameter = SelectItem,
        BottomSupportDiameter = SelectFirstPart,
        Parameter = SelectSecondPart,
        Direction3D = SelectThirdPart
    }
}
