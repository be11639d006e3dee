/// <summary>
/// A vehicle whose handling can be upgraded. Nothing calls through this interface.
/// </summary>
public interface IUpgradeHandling
{
}
