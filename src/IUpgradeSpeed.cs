/// <summary>
/// A vehicle whose speed can be upgraded. Nothing calls through this interface.
/// </summary>
public interface IUpgradeSpeed
{
}
