// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    public class ProxyObject
    {
    }
}
