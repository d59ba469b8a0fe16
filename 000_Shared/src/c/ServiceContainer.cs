namespace c
{
    /// <summary>
    /// The services a command or dialog is built with, handed on to the objects it makes (fragment
    /// handlers, operation wrappers, input panels). The files of this build only pass it on.
    /// </summary>
    public class ServiceContainer
    {
    }
}
