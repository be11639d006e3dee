/// <summary>
/// A vehicle whose brakes can be upgraded; UpgradeBrakes returns false at the cap.
/// </summary>
public interface IUpgradeBrakes
{
	bool UpgradeBrakes (int amount);
}
