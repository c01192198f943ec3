// Plain stand-in for Google Play Games: no sign-in service is here, so its user is never
// authenticated and a sign-in answers false.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static void Activate () { Social.Active = new PlayGamesPlatform(); }
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public void Authenticate (Action<bool> callback) { callback(false); }
	}
}

// The namespaces that PSActivate names.
namespace GooglePlayGames.BasicApi.SavedGame {
	interface ISavedGameClient { }
}
