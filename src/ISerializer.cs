/// <summary>
/// Turns objects into strings and back. Nothing calls through this interface.
/// </summary>
public interface ISerializer
{
}
