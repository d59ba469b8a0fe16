/// <summary>
/// What a railing profile value is used for (J.ParameterValue.A(use)): the path builder marks the rail's profile as swept
/// along the path before it makes the bend's data of it. None: not set.
/// </summary>
public enum ProfileUse
{
    None,
    Sweep,
}
