namespace Configuration
{
    public class BoreHoleParameters
    {
    }
}
