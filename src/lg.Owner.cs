/// <summary>
/// The owner of an LCS context. Named by 028's requests and results, which only carry it; it has no members.
/// </summary>
public class lg
{
}
