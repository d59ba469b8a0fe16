namespace App.Commands
{
    using global::System;
    using global::TFlex.Model;

    /// <summary>
    /// Binds a model Parameter or Variable to a dialog field.
    /// </summary>
    public interface Binding
    {
        string Name { get; set; }
        string Caption { get; }
        Parameter Parameter { get; set; }
        Variable Variable { get; set; }
        object Value { get; }
        bool IsReadOnly { get; }
        bool IsVisible { get; }
    }
}
