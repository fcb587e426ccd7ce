/// <summary>
/// What an item gives when the ball picks it up: a coin adds its points, a jewel takes strokes off.
/// </summary>
public enum enumItemType
{
	Coin,
	jewel
}
