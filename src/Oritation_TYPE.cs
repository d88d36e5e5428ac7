/// <summary>
/// Scan orientation reported by the host; None means not read yet.
/// </summary>
public enum Oritation_TYPE
{
    None,
    Portrait,
    Landscape,
}
