// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class SelectionContainer
    {
        public enum MarkType { Any, Pick, Preselect, WhiteMark, BlueMark, Marked }
    }
}
