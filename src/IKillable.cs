/// <summary>
/// Something that can be killed. Nothing calls through this interface.
/// </summary>
public interface IKillable
{
}
