/// <summary>
/// Money is 0, the default; DialogPurchase offsets Gem packs by six.
/// </summary>
public enum ECurrencyType
{
	Money,
	Gem
}
