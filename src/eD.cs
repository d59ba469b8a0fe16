/// <summary>
/// 006's hidden names of a rail fragment's start and end coordinate systems (the path builder joins two rails at them):
/// each is its own name.
/// </summary>
internal static class eD
{
    public static readonly string qq = nameof(qq);

    public static readonly string qR = nameof(qR);
}
