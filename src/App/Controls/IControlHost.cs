/*
 * Declares the smallest contract for an object that owns a dialog control: a read-only Control
 * property that returns a TFlex.Dialogs BaseControl.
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

    public interface IControlHost
    {
        BaseControl Control { get; }
    }
}
