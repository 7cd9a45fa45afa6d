/*
 * Holds the fixed values handed to the store, share, purchasing, leaderboard and achievement code,
 * keyed by the nested enums at the end of the class. Its only behavior is CreateShareMessage,
 * which wraps a caller's text in SHARE_MESSAGE_FORMAT so every shared post ends with SHARE_TAG.
 */
using System.Collections.Generic;
using UnityEngine.Purchasing;

public static class ExternalServiceConfig
{
	private const string APPLICATION_ID = "one.bit.rogue";
	
	public const string REVIEW_URL = "https://play.google.com/store/apps/details?id=one.bit.rogue";

	public const string TITLE = "わしの国";
	public const string TITLE_ENGLISH = "AssortTheNational";

	public const int INTERSTITIAL_FREQUENCY = 1;

	public const string ANDROID_LICENSE_KEY = "YOUR_ANDROID_LICENSE_KEY";

	public const string SHARE_TAG = "#1BitRogue";

	public const string SHARE_URL = "http://www.melsavel.com/app/linernotes/app_048.html";

	/// <summary>
	/// The second argument is the enum member's name, so renaming ColorMode changes the ID passed
	/// on.
	/// </summary>
	public static readonly List<PurchasingIDs> PURCHASING_IDS_LIST = new List<PurchasingIDs>()
	{
		new PurchasingIDs(ProductType.NonConsumable,     PurchasingItemType.ColorMode.ToString(),           "ColorMode",           "color.mode"),
	};

	/// <summary>
	/// Each RankingType needs an entry here, or it has no key to look up.
	/// </summary>
	public static readonly Dictionary<RankingType, string> RANKINGY_KEY_DICT = new Dictionary<RankingType, string>() 
	{
		{ RankingType.HighScore, "YOUR_LEADERBOARD_ID" },
	};

	public static readonly Dictionary<AchievementType, string> ACHIEVEMENT_KEY_DICT = new Dictionary<AchievementType, string>() 
	{
		{ AchievementType.Achievement1, "YOUR_ACHIEVEMENT_ID_1" },
		{ AchievementType.Achievement2, "YOUR_ACHIEVEMENT_ID_2" },
		{ AchievementType.Achievement3, "YOUR_ACHIEVEMENT_ID_3" },
		{ AchievementType.Achievement4, "YOUR_ACHIEVEMENT_ID_4" },
		{ AchievementType.Achievement5, "YOUR_ACHIEVEMENT_ID_5" },
	};
	
	public const string SHARE_MESSAGE_FORMAT = 
		"{0}\n\n" +
		SHARE_TAG + "\n";

	public static string CreateShareMessage(string message)
	{
		// Example: "Score 120" becomes "Score 120\n\n#1BitRogue\n". Braces in the message are safe
		// because it is an argument, not part of the format.
		return string.Format (
			SHARE_MESSAGE_FORMAT,
			message
			);
	}

	public enum PurchasingItemType {
		ColorMode,
	}

	public enum RankingType {
		HighScore,
	}

	public enum AchievementType {
		Achievement1,
		Achievement2,
		Achievement3,
		Achievement4,
		Achievement5,
	}
}
