/// <summary>
/// Something the player can buy; BuyMe returns true when the purchase went through.
/// </summary>
public interface IBuyable
{
	bool BuyMe ();
}
