using TFlex.Command;
using TFlex.Drawing;
using TFlex.Graphics;
using TFlex.Graphics.Tools;
using TFlex.Model;

namespace App.Commands {
    /// <summary>
    /// One-call hook for things that need explicit activation after construction.
    /// </summary>
    public interface IActivatable {
        void Activate();
    }
}
