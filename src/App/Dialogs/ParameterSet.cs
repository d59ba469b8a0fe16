namespace App.Dialogs
{
  /// <summary>
  ///   Реквизит.
  /// </summary>
  public class ParameterSet
  {
    /// <summary>
    /// Has no members and holds no state.
    /// </summary>
    public ParameterSet() { }
  }
}
