/// <summary>
/// A vehicle whose handling can be upgraded; UpgradeHandling returns false at the cap.
/// </summary>
public interface IUpgradeHandling
{
	bool UpgradeHandling (int amount);
}
