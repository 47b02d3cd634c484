/// <summary>
/// Fixed game name and bundle id; InAppPurchases prefixes its product id with the bundle id.
/// </summary>
public static class Constants {

	public const string GAME_NAME		= "Spa Salon";
	public const string GAME_BUNDLE_ID	= "example.studio.spasalon";
}
