/// <summary>
/// A vehicle whose speed can be upgraded; UpgradeSpeed returns false at the cap.
/// </summary>
public interface IUpgradeSpeed
{
	bool UpgradeSpeed (int amount);
}
