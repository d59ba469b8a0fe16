using FavoriteContracts;

namespace d
{
    /// <summary>The migration steps read the descriptor's (027's SyncRequest's) store name as A().</summary>
    public static class FavoriteDescriptorExtensions
    {
        public static string A(this SyncRequest descriptor) => descriptor.GetName;
    }
}
