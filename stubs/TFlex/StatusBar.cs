// Stand-in of the CAD host's API (see README).
namespace TFlex
{
    /// <summary>The main window's status bar: its progress indicator keeps its total, step and position.</summary>
    public class StatusBar
    {
        public uint ProgressTotal { get; private set; }

        public int ProgressStep { get; private set; }

        public uint ProgressPosition { get; private set; }

        public bool ProgressShown { get; private set; }

        public void StartProgress(uint total, int step)
        {
            ProgressTotal = total;
            ProgressStep = step;
            ProgressPosition = 0;
            ProgressShown = true;
        }

        public void StepProgress()
        {
            ProgressPosition += (uint)ProgressStep;
        }

        public void EndProgress()
        {
            ProgressShown = false;
        }

        public void UnlockProgress()
        {
            ProgressShown = false;
        }
    
        /// <summary>The prompt shown in the status bar.</summary>
        public string Prompt { get; set; }

        public void LockProgress()
        {
            ProgressShown = true;
        }

        public void StartProgress(uint total, uint step) => StartProgress(total, (int)step);

        /// <summary>The command shown in the status bar.</summary>
        public string Command { get; set; }
    }
}
