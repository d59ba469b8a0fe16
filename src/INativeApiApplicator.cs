/// <summary>
/// The applicator of the host's own API calls that the modelling service is given.
/// </summary>
public interface INativeApiApplicator
{
}
