/// <summary>
/// A vehicle that can be upgraded. Nothing calls through this interface.
/// </summary>
public interface IGeneralCarUpgradeable
{
}
