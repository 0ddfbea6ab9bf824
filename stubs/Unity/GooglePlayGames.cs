// Stand-in for Google Play Games and UnityEngine.SocialPlatforms: src/ only names these namespaces.
namespace GooglePlayGames { class PlayGamesPlatform { } }
namespace GooglePlayGames.BasicApi { class CommonStatusCodes { } }
namespace UnityEngine.SocialPlatforms { interface ISocialPlatform { } }
