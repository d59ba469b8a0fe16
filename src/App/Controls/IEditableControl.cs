/*
 * Extends IControlHost with an EditorChanged event that carries VariableSetEventArgs and an
 * Activate method.
 */
namespace App.Controls
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;
    using global::TFlex;
    using global::TFlex.Dialogs;
    using global::App.Commands;
 
    public interface IEditableControl : IControlHost
    {
        /// <summary>
        /// The new modifier hides the inherited IControlHost.Control, so an implementer may supply
        /// a separate member for each through explicit implementation.
        /// </summary>
        new BaseControl Control { get; }
        event EventHandler<VariableSetEventArgs> EditorChanged;
        void Activate();
    }
}
