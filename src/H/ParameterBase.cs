namespace H
{
    /// <summary>
    /// Common base of 006's setting groups (each reads and writes its own XML element); its subclasses
    /// call no member of it.
    /// </summary>
    public abstract class ParameterBase
    {
    }
}
