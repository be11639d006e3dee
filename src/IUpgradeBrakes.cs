/// <summary>
/// A vehicle whose brakes can be upgraded. Nothing calls through this interface.
/// </summary>
public interface IUpgradeBrakes
{
}
