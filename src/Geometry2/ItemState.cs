/*
 * Names two item states whose explicit values are 2 and 3.
 */
namespace Geometry2 {
    public enum ItemState {
        /// <summary>
        /// A default ItemState value of 0 matches neither named member.
        /// </summary>
        Inactive = 2,
        Active = 3
    }
}
