/// <summary>
/// A level objective. Nothing calls through this interface.
/// </summary>
public interface IObjective
{
}
