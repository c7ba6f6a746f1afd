/// <summary>
/// Anchor type used to locate embedded resources of this assembly.
/// </summary>
internal class ResFinder
{
}
