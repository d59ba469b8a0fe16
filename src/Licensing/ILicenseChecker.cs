namespace Licensing
{
  /// <summary>
  /// Инструмент Проверки наличия разрешения.
  /// </summary>
  public interface ILicenseChecker
  {
    /// <summary>
    /// True when the add-in may run. Callers can call this often, since results are cached.
    /// </summary>
    bool IsLicensed();
  }
}
