/*
 * Shows a localized prompt in the main window's status bar, picked by command state. Progress
 * display is unlocked while the prompt text is replaced, then locked again. Each state or group of
 * states maps to one Resources2 method that supplies the text.
 */
namespace App.Naming {
    public static class PromptSetter {
        /// <summary>
        /// Callers pass a state and, only for cHX, a variant; every other state ignores the
        /// variant.
        /// </summary>
        public static void SetPrompt( CommandState2 state,int variant) {
            // This unlock and the LockProgress call at the end bracket the prompt change. A state
            // with no case here skips the switch and keeps the previous prompt, but the unlock and
            // lock still run.
            TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
            switch (state) {
                case CommandState2.cHM:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.JT();
                    break;
                case CommandState2.cHm:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.HC();
                    break;
                case CommandState2.cHN:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.Jp();
                    break;
                case CommandState2.cHn:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.Jn();
                    break;
                case CommandState2.cHO:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.JY();
                    break;
                case CommandState2.cHo:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.JL();
                    break;
                case CommandState2.cHP:
                    // cHP reuses the same JT text as cHM.
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.JT();
                    break;
                case CommandState2.cHp:
                case CommandState2.cHQ:
                case CommandState2.cHq:
                case CommandState2.cHr:
                case CommandState2.cHS:
                case CommandState2.cHs:
                case CommandState2.cHu:
                case CommandState2.cHV:
                case CommandState2.cHw:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.JZ();
                    break;
                case CommandState2.cHR:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.Jh();
                    break;
                case CommandState2.cHX:
                    // Only zero versus nonzero matters here. For example, variant 0 gives JO,
                    // while 1, 5 or -1 all give Jy.
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = variant != 0 ? Localization.Resources2.Jy() : Localization.Resources2.JO();
                    break;
                case CommandState2.cHx:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.JU();
                    break;
                case CommandState2.cHY:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.Jo();
                    break;
                case CommandState2.cHy:
                case CommandState2.cHZ:
                case CommandState2.cHz:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.Cc();
                    break;
                case CommandState2.chA:
                case CommandState2.cha:
                case CommandState2.chB:
                    TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Localization.Resources2.BW();
                    break;
            }
            // Runs after every branch, including states the switch does not handle.
            TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
        }
    }
}
