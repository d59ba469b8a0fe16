/// <summary>
/// The source a result handle keeps. Named by 028's requests and results, which only carry it; it has no members.
/// </summary>
public class CreatedParts
{
}
