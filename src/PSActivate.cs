/*
 * Activates Google Play Games as the Social platform in Awake, before any Start in the scene runs,
 * then in Start asks the local user to sign in if not yet authenticated and logs the result.
 */
using UnityEngine;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;
public class PSActivate : MonoBehaviour {

    // Use this for initialization
    void Awake () {
        PlayGamesPlatform.Activate();
    }
    void Start () 
    {
        Debug.Log("IsSignIn " + Social.localUser.authenticated);
        if (!Social.localUser.authenticated)
        {
            Debug.Log("in SignIN");
            Social.localUser.Authenticate((bool success) =>
            {
                Debug.Log("Authenticated " + success);
            });
        }
    }
}
