// Placeholders for the namespaces of the Google Play Games plug-in and Unity's social API, so that PrivacyPolicy's
// using lines stay; nothing in them is called.
namespace GooglePlayGames { class PlayGamesPlatform { } }
namespace GooglePlayGames.BasicApi { class PlayGamesClientConfiguration { } }
namespace UnityEngine.SocialPlatforms { class Leaderboard { } }
