/// <summary>
/// A pick-up that PickUps collects when the player drives into it.
/// </summary>
public interface ICollectable
{
	void PickUp ();
}
