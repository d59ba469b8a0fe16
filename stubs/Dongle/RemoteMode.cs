// Stand-in of the dongle API (see README); it finds no key.
namespace grdlic
{
    public enum RemoteMode
    {
    }
}
