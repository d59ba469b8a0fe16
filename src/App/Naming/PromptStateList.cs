/*
 * Holds one shared, fixed-order array of sixteen command states.
 */
using TFlex.Model;
using TFlex.Model.Model2D;

namespace App.Naming {
    public static class PromptStateList {
        /// <summary>
        /// cHT, cHt and cHU appear here but have no case in SetPrompt.
        /// </summary>
        public static CommandState2[] PromptStates = new CommandState2[] { CommandState2.cHp, CommandState2.cHq, CommandState2.cHQ, CommandState2.cHR, CommandState2.cHr, CommandState2.cHs, CommandState2.cHS, CommandState2.cHT, CommandState2.cHt, CommandState2.cHU, CommandState2.cHu, CommandState2.cHx, CommandState2.cHY, CommandState2.cHV, CommandState2.cHw, CommandState2.cHX };
    }
}
