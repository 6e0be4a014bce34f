/*
 * Signs the player in with Facebook, Google Play Games or as a guest, and for the first two pulls
 * saved progress from an ES2 web endpoint into GameManager. Both account logins store the platform
 * user ID in _myFile, which names the server file and the local save file. They set
 * GameManager.userID, isLogin and _typeLogin (0 Facebook, 1 Google, 2 guest), show the loading
 * panel and start GetDataSequence. LoadSequence probes the "rate" tag, downloads each value one
 * request at a time, then pads arrays saved with fewer slots.
 */
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoginSocial : MonoBehaviour
{
    public static bool isLogin;
    [SerializeField]
    string[] FileNameServer;
    public GameObject _loadingLogin;
    /// <summary>
    /// Save file name used by every request below. It holds the signed-in platform user ID, or
    /// "Default" until an account login succeeds. Being static, it outlives this component.
    /// </summary>
    public static string _myFile = "Default";

    #region login fb
    public void LoginWithFB()
    {
        CheckData();
    }

    public void LoginWithGG()
    {
        CheckDataGG();
    }

    /// <summary>
    /// Guest play marks the player as logged in, sets no user ID, downloads nothing and just closes
    /// the login panel.
    /// </summary>
    public void LoginWithGuest()
    {
        GameManager.isLogin = 1;
        GameManager._typeLogin = 2;
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Requests Facebook read permissions; the outcome arrives in AuthCallback.
    /// </summary>
    public void CheckData()
    {
        var perms = new List<string>() { "public_profile", "email", "user_friends" };

        FB.LogInWithReadPermissions(perms, AuthCallback);
    }

    public void CheckDataGG()
    {
        // Authenticates through the active Social platform. The callback either starts the
        // download or shows a failure popup and sets isLogin to 0.
        Social.localUser.Authenticate((bool success) =>{
            if (success)
            {
                _myFile = Social.localUser.id;
                GameManager.userID = _myFile;
                GameManager.isLogin = 1;
                GameManager._typeLogin = 1;
                _loadingLogin.SetActive(true);
                StartCoroutine(GetDataSequence());
            }
            else
            {
                MNPopup popup = new MNPopup("Login Failed", "Please check your connection and try again!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
                GameManager.isLogin = 0;
            }
        });
        
    }

    private void AuthCallback(ILoginResult result)
    {
        // Success is judged from FB.IsLoggedIn, not from the result object. The Facebook user ID
        // of the current access token becomes the save file name.
        if (FB.IsLoggedIn)
        {
            // AccessToken class will have session details
            var aToken = AccessToken.CurrentAccessToken;
            _myFile = aToken.UserId;
            GameManager.userID = _myFile;
            GameManager.isLogin = 1;
            GameManager._typeLogin = 0;
            _loadingLogin.SetActive(true);
            Debug.Log(_myFile);

            StartCoroutine(GetDataSequence());
        }
        else
        {
            MNPopup popup = new MNPopup("Login Failed", "Please login to sync other devices!");
            popup.AddAction("Ok", () =>
            {
            });
            popup.AddDismissListener(() =>
            {
            });
            popup.Show();
            GameManager.isLogin = 0;
        }
    }
    #endregion

    /// <summary>
    /// Defers LoadSequence by one frame. Because it runs on this component, deactivating this
    /// GameObject stops the whole download.
    /// </summary>
    System.Collections.IEnumerator GetDataSequence()
	{
		yield return null;
		StartCoroutine(LoadSequence());
	}

	/// <summary>
	/// Probes whether the server has the tag for _myFile and reports a code instead of a value. A
	/// download error with code "05" gives 100, any other error gives 0, and success gives 200. The
	/// file name is URL-escaped; the tag is appended as is.
	/// </summary>
	public System.Collections.IEnumerator CheckIntData (System.Action<int> callback, string tag) {
		string myURL = "https://saves.example/StickmanGhost2/ES2.php";
		
		myURL += "?webfilename=" + System.Uri.EscapeDataString(_myFile) + "&webusername=YOUR_WEB_USERNAME&webpassword=YOUR_WEB_PASSWORD";
		ES2Web web = new ES2Web (myURL + "&tag=" + tag);
		yield return StartCoroutine (web.Download());
		if (web.isError) {
            callback(web.errorCode == "05" ? 100 : 0);
        }
		else {
			callback (200);
		}
	}

	System.Collections.IEnumerator LoadSequence()
	{
        // Case 100 shows a success popup and deactivates this GameObject, which stops the
        // coroutines running on it, so nothing is downloaded. Case 0 resets the login and hides
        // the loading panel. Case 200 only logs and lets the downloads below run.
        yield return StartCoroutine(CheckIntData(a => {
            if (a == 100)
            {
                StopCoroutine(LoadSequence());
                MNPopup popup = new MNPopup("Login Successful", "You have logged in sucessfully!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
                _loadingLogin.SetActive(false);
                gameObject.SetActive(false);
                return;
            }
            else if (a == 0)
            {
                MNPopup popup = new MNPopup("Login Failed", "Please check your connection and try again!");
                popup.AddAction("Ok", () =>
                {
                });
                popup.AddDismissListener(() =>
                {
                });
                popup.Show();
                GameManager.userID = string.Empty;
                GameManager.isLogin = 0;
                _loadingLogin.SetActive(false);
            }
            else
            {
                Debug.Log("user exist");
            }
        }, "rate"));
        // Only the failure branch sets isLogin to 0, so this ends the sequence after a failed
        // probe.
        if (GameManager.isLogin == 0)
        {
            yield break;
        }
        // Each download finishes before the next starts. A tag that fails only logs and leaves the
        // GameManager value it feeds unchanged, so a partial load mixes server and local values.
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.rate = a;
        }, "rate"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.Tutorial = a;
        }, "Tutorial"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.key_stage = a;
        }, "key_stage"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.levelPlayer = a;
        }, "levelPlayer"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.totalCoin = a;
        }, "totalCoin"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.totalGem = a;
        }, "totalGem"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.totalHP = a;
        }, "totalHP"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.totalPoint = a;
        }, "totalPoint"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.idGun = a;
        }, "idGun"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.idWp = a;
        }, "idWp"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.idSkin = a;
        }, "idSkin"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.idPet = a;
        }, "idPet"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.idZodiac = a;
        }, "idZodiac"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.Exp = a;
        }, "Exp"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.ExpSpecial = a;
        }, "ExpSpecial"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.saveDay = a;
        }, "saveDay"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.saveYear = a;
        }, "saveYear"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.isShowAds = a;
        }, "isShowAds"));
        yield return StartCoroutine(DownloadIntData(a => {
            GameManager.countEnemy = a;
        }, "countEnemy"));
        
        // The user name is the only string value downloaded.
        yield return StartCoroutine(DownloadStringData(a => {
            GameManager.userName = a;
        }, "userName"));

        // Downloaded arrays replace the GameManager arrays whole. The length checks at the end of
        // this method pad them afterwards.
        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.levelWeapon = a;
        }, "levelWeapon"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.levelGun = a;
        }, "levelGun"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.levelSkin = a;
        }, "levelSkin"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.levelPet = a;
        }, "levelPet"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.progressMission = a;
        }, "progressMission"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.receive = a;
        }, "receive"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.progressMissionDaily = a;
        }, "progressMissionDaily"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.levelTalentWp = a;
        }, "levelTalentWp"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.levelTalentGun = a;
        }, "levelTalentGun"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.levelTalentDef = a;
        }, "levelTalentDef"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.levelZodiac = a;
        }, "levelZodiac"));

        yield return StartCoroutine(DownloadArayIntData(a => {
            GameManager.bonusStage = a;
        }, "bonusStage"));

        // The panels are hidden before the migration below. That code has no yield, so it runs to
        // the end even though deactivation stops this coroutine.
        _loadingLogin.SetActive(false);
        gameObject.SetActive(false);
        // Pads a bonusStage array saved with fewer stages: 20 zeros go after index 79 and 2 at the
        // end, turning 88 entries into 110. The next check then sees 110 and inserts 20 zeros
        // after index 99 plus 2 at the end, so an 88-entry array ends at 132 entries.
        if(GameManager.bonusStage.Length == 88)
        {
            List<int> newList = new List<int>();
            for (int i = 0; i < GameManager.bonusStage.Length; i++)
            {
                newList.Add(GameManager.bonusStage[i]);
                if(i==79)
                {
                    for (int j = 0; j < 20; j++)
                    {
                        newList.Add(0);
                    }
                }
            }

            for (int k = 0; k < 2; k++)
            {
                newList.Add(0);
            }

            GameManager.bonusStage = newList.ToArray();
        }
        if (GameManager.bonusStage.Length == 110)
        {
            List<int> newList = new List<int>();
            for (int i = 0; i < GameManager.bonusStage.Length; i++)
            {
                newList.Add(GameManager.bonusStage[i]);
                if (i == 99)
                {
                    for (int j = 0; j < 20; j++)
                    {
                        newList.Add(0);
                    }
                }
            }

            for (int k = 0; k < 2; k++)
            {
                newList.Add(0);
            }

            GameManager.bonusStage = newList.ToArray();
        }

        // Each check appends one zero when the length matches, and the second check of a pair sees
        // the result of the first. levelWeapon goes from 7 to 8 to 9, levelGun from 6 to 7 to 8,
        // levelSkin from 9 to 10 to 11, and levelPet from 3 to 4.
        if(GameManager.levelWeapon.Length == 7)
        {
            List<int> newList = new List<int>();
            newList = GameManager.levelWeapon.ToList();
            newList.Add(0);
            GameManager.levelWeapon = newList.ToArray();
        }
        if (GameManager.levelWeapon.Length == 8)
        {
            List<int> newList = new List<int>();
            newList = GameManager.levelWeapon.ToList();
            newList.Add(0);
            GameManager.levelWeapon = newList.ToArray();
        }
        if (GameManager.levelGun.Length == 6)
        {
            List<int> newList = new List<int>();
            newList = GameManager.levelGun.ToList();
            newList.Add(0);
            GameManager.levelGun = newList.ToArray();
        }
        if (GameManager.levelGun.Length == 7)
        {
            List<int> newList = new List<int>();
            newList = GameManager.levelGun.ToList();
            newList.Add(0);
            GameManager.levelGun = newList.ToArray();
        }
        if (GameManager.levelSkin.Length == 9)
        {
            List<int> newList = new List<int>();
            newList = GameManager.levelSkin.ToList();
            newList.Add(0);
            GameManager.levelSkin = newList.ToArray();
        }
        if (GameManager.levelSkin.Length == 10)
        {
            List<int> newList = new List<int>();
            newList = GameManager.levelSkin.ToList();
            newList.Add(0);
            GameManager.levelSkin = newList.ToArray();
        }
        if (GameManager.levelPet.Length == 3)
        {
            List<int> newList = new List<int>();
            newList = GameManager.levelPet.ToList();
            newList.Add(0);
            GameManager.levelPet = newList.ToArray();
        }
    }

    /// <summary>
    /// Downloads one int tag. On success, the data is saved to the local file named _myFile before
    /// the value is read and passed to the callback. On error, only a log line is written and the
    /// callback is never called.
    /// </summary>
    public System.Collections.IEnumerator DownloadIntData (System.Action<int> callback, string tag) {
        string myURL = "https://saves.example/StickmanGhost2/ES2.php";
		myURL += "?webfilename=" + System.Uri.EscapeDataString(_myFile) + "&webusername=YOUR_WEB_USERNAME&webpassword=YOUR_WEB_PASSWORD";
        ES2Web web = new ES2Web (myURL + "&tag=" + tag);
		yield return StartCoroutine (web.Download());
		if (web.isError) {
            Debug.Log(web.error + tag);
        }
		else {
            web.SaveToFile(_myFile);
            callback(web.Load<int>(tag));
        }
    }

    public System.Collections.IEnumerator DownloadStringData (System.Action<string> callback, string tag) {
        string myURL = "https://saves.example/StickmanGhost2/ES2.php";
		myURL += "?webfilename=" + System.Uri.EscapeDataString(_myFile) + "&webusername=YOUR_WEB_USERNAME&webpassword=YOUR_WEB_PASSWORD";
        ES2Web web = new ES2Web (myURL + "&tag=" + tag);
		yield return StartCoroutine (web.Download());
		if (web.isError) {
            Debug.Log(web.error + tag);
        }
		else {
            web.SaveToFile(_myFile);
            callback(web.Load<string>(tag));
        }
    }

    /// <summary>
    /// Same request as DownloadIntData but for an int array, and the result is not saved to the
    /// local file.
    /// </summary>
    public System.Collections.IEnumerator DownloadArayIntData (System.Action<int[]> callback, string tag) {
        string myURL = "https://saves.example/StickmanGhost2/ES2.php";
		myURL += "?webfilename=" + System.Uri.EscapeDataString(_myFile) + "&webusername=YOUR_WEB_USERNAME&webpassword=YOUR_WEB_PASSWORD";
        ES2Web web = new ES2Web (myURL + "&tag=" + tag);
		yield return StartCoroutine (web.Download());
		if (web.isError) {
            Debug.Log(web.error + tag);
        }
		else {
            callback(web.LoadArray<int>(tag));
        }
    }

    /// <summary>
    /// Asks the endpoint for its list of stored file names without naming a file. The names go to
    /// the callback; on error, the callback is not called.
    /// </summary>
    public System.Collections.IEnumerator GetFilesName (System.Action<string[]> callback) {
        string myURL = "https://saves.example/StickmanGhost2/ES2.php";
        myURL += "?webusername=YOUR_WEB_USERNAME&webpassword=YOUR_WEB_PASSWORD";
        Debug.Log(myURL);
        ES2Web web = new ES2Web(myURL);
        yield return StartCoroutine(web.DownloadFilenames());
        if (web.isError) {
            // Here, tag resolves to this component's GameObject tag, since the method has no tag
            // parameter.
            Debug.Log(web.error + tag);
        }
        else {
            callback(web.GetFilenames());
        }
    }
}
