/*
 * Keeps game progress, held in static fields of GameManager, in step with PlayerPrefs and a web
 * save endpoint. In Awake, the first instance survives scene loads and calls LoadGame. LoadGame
 * reads each value through typed getters that prefer PlayerPrefs, fall back to ES2 data, and store
 * the current value when neither store has the key. It then pads arrays saved at older lengths and
 * picks the localization language. SaveAllGame writes the same fields back to PlayerPrefs on pause
 * or quit, and SaveGameServer uploads most of them one at a time in a coroutine guarded by a busy
 * flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using I2.Loc;


public class SaveGameController : MonoBehaviour 
{
	/// <summary>
	/// True while SaveSequence is running, so SaveGameServer won't start a second upload run
	/// alongside it; it turns false only after the last upload has finished.
	/// </summary>
	bool isRunning;

	/// <summary>
	/// Points at the surviving instance. Awake sets it and destroys any later copy.
	/// </summary>
	public static SaveGameController instance;

	public SaveGameController(){
	}

	void Awake()
	{
		// A second copy, for example one that arrives when a scene with this object loads again,
		// is destroyed. Returning here keeps it from calling DontDestroyOnLoad or running LoadGame
		// a second time.
		if (instance != null && instance != this) 
		{
			Destroy(this.gameObject);
			return;    
		} 
		else 
		{
			instance = this;
		}

		DontDestroyOnLoad(this.gameObject);

		// Loading runs once, from the surviving instance, so GameManager's fields hold their
		// stored values from the first scene onward.
		LoadGame ();
	}
		

	/// <summary>
	/// Writes to PlayerPrefs only and flushes to disk at once, so each single save lands even if a
	/// later one fails.
	/// </summary>
	static void SaveInt(int value, string key)
	{
		PlayerPrefs.SetInt (key, value);
		PlayerPrefs.Save ();


	}

	/// <summary>
	/// The value argument is both the default and the seed. If neither ES2 nor PlayerPrefs has the
	/// key, it is written to PlayerPrefs and returned. If both have it, PlayerPrefs wins, so ES2 is
	/// read only for keys that PlayerPrefs lacks. Example: on a first run with rate at 0, "rate" is
	/// stored as 0 and 0 comes back.
	/// </summary>
	static int GetInt(int value, string key){ 
		
		if(!ES2.Exists (key) && !PlayerPrefs.HasKey (key)){ 
			SaveInt(value, key); 
			return value; 
		} 

		if (PlayerPrefs.HasKey (key)) {
			return PlayerPrefs.GetInt(key, value);
		}

		return ES2.Load<int>(key); 
	} 

	static void SaveString(string value, string key)
	{

		PlayerPrefs.SetString (key, value);
		PlayerPrefs.Save ();


	}

	/// <summary>
	/// Same lookup order as GetInt: seed the value when both stores lack the key, then PlayerPrefs,
	/// then ES2.
	/// </summary>
	static string GetString(string value, string key)
	{ 

		if(!ES2.Exists (key) && !PlayerPrefs.HasKey (key)){ 
			SaveString(value, key); 
			return value; 
		} 

		if (PlayerPrefs.HasKey (key)) {
			return PlayerPrefs.GetString(key, value);
		}


		return ES2.Load<string>(key); 
	} 
		

	/// <summary>
	/// Stored through PlayerPrefsX, and read back by GetArrayInt with the same helper.
	/// </summary>
	static void SaveArrayInt(int[] value, string key)
	{
		
		PlayerPrefsX.SetIntArray (key, value);
		PlayerPrefs.Save ();


	}

	/// <summary>
	/// When the key is in PlayerPrefs, the stored array comes back at whatever length it was saved
	/// with, and LoadGame pads some arrays afterward. The value argument is returned only when both
	/// stores lack the key.
	/// </summary>
	static int[] GetArrayInt(int[] value, string key){ 

		if(!ES2.Exists (key) && !PlayerPrefs.HasKey (key)){ 
			SaveArrayInt(value, key); 
			return value; 
		} 

		if (PlayerPrefs.HasKey (key)) {
			return PlayerPrefsX.GetIntArray(key);
		}


		return ES2.LoadArray<int>(key); 
	} 



	static void SaveBoolean(bool value, string key)
	{
		PlayerPrefsX.SetBool (key,value);
		PlayerPrefs.Save ();

	}

	/// <summary>
	/// Same order as the other getters. A bool stored through PlayerPrefsX counts as present
	/// because the check uses PlayerPrefs.HasKey on the same key.
	/// </summary>
	static bool GetBoolean(bool value, string key){ 

		if(!ES2.Exists (key) && !PlayerPrefs.HasKey (key)){ 
			SaveBoolean(value, key); 
			return value; 
		} 

		if (PlayerPrefs.HasKey (key)) {
			return PlayerPrefsX.GetBool (key);
		}

		return ES2.Load<bool>(key); 
	} 
		

	void OnApplicationPause(bool statusPause)
	{
		// Saves only when the app is going into the background, and only outside the
		// "LoadingFirst" and "Menu" scenes and while levelPlayer isn't 1. Resuming doesn't save.
		if (statusPause) 
		{
			if (SceneManager.GetActiveScene ().name != "LoadingFirst") 
			{	
				if (SceneManager.GetActiveScene ().name != "Menu" && GameManager.levelPlayer != 1) 
				{
					SaveAllGame ();
				}			
			}

		}

		if (statusPause) {
			Debug.Log ("pause");
		}

	}
	
	void OnApplicationQuit()
	{
		// Uses the same scene and levelPlayer conditions as OnApplicationPause, so quitting from
		// the menu or loading scene writes nothing.
		if (SceneManager.GetActiveScene ().name != "LoadingFirst") 
		{
			if (SceneManager.GetActiveScene ().name != "Menu" && GameManager.levelPlayer != 1) 
			{
				SaveAllGame ();
			}			
		}
	}

	/// <summary>
	/// Each field goes under a key that matches its LoadGame read, so a renamed key here must be
	/// renamed there too. Note that _languageSave is stored under "languageSave", without the
	/// underscore.
	/// </summary>
	public static void SaveAllGame()
	{

		SaveInt (GameManager.rate,"rate");
		SaveInt (GameManager.Tutorial,"Tutorial");
		SaveInt (GameManager.key_sound,"key_sound");
		SaveInt (GameManager.key_music,"key_music");
		SaveInt (GameManager.key_stage,"key_stage");
		SaveInt (GameManager.levelPlayer,"levelPlayer");
		SaveInt (GameManager.totalCoin,"totalCoin");
		SaveInt (GameManager.totalGem,"totalGem");
		SaveInt (GameManager.totalHP,"totalHP");
		SaveInt (GameManager.totalPoint,"totalPoint");
		SaveInt (GameManager.idGun,"idGun");
		SaveInt (GameManager.idWp,"idWp");
		SaveInt (GameManager.idSkin,"idSkin");
		SaveInt (GameManager.idPet,"idPet");
		SaveInt (GameManager.idZodiac,"idZodiac");
		SaveInt (GameManager.Exp,"Exp");
		SaveInt (GameManager.ExpSpecial,"ExpSpecial");
		SaveInt (GameManager.saveDay,"saveDay");
		SaveInt (GameManager.saveYear,"saveYear");
		SaveInt (GameManager.isShowAds,"isShowAds");
		SaveInt (GameManager.countEnemy,"countEnemy");
		SaveString (GameManager.userID,"userID");
		SaveInt (GameManager._typeLogin,"_typeLogin");
		SaveInt (GameManager.isLogin,"isLogin");
		SaveString (GameManager.userName,"userName");
		SaveArrayInt (GameManager.levelWeapon,"levelWeapon");
		SaveArrayInt (GameManager.levelGun,"levelGun");
		SaveArrayInt (GameManager.levelSkin,"levelSkin");
		SaveArrayInt (GameManager.levelPet,"levelPet");
		SaveArrayInt (GameManager.progressMission,"progressMission");
		SaveArrayInt (GameManager.receive,"receive");
		SaveArrayInt (GameManager.progressMissionDaily,"progressMissionDaily");
		SaveArrayInt (GameManager.receiveDaily,"receiveDaily");
		SaveArrayInt (GameManager.levelTalentWp,"levelTalentWp");
		SaveArrayInt (GameManager.levelTalentGun,"levelTalentGun");
		SaveArrayInt (GameManager.levelTalentDef,"levelTalentDef");
		SaveArrayInt (GameManager.levelZodiac,"levelZodiac");
		SaveArrayInt (GameManager.bonusStage,"bonusStage");
		SaveArrayInt (GameManager.packUnlock,"packUnlock");
		SaveString (GameManager._languageSave,"languageSave");
		PlayerPrefs.Save ();

	}

	public static void LoadGame()
	{
		// Each GameManager field is passed in as its own default, so a missing key keeps its
		// current in-memory value and also seeds storage with it.
		GameManager.rate = GetInt(GameManager.rate,"rate");
		GameManager.Tutorial = GetInt(GameManager.Tutorial,"Tutorial");
		GameManager.key_sound = GetInt(GameManager.key_sound,"key_sound");
		GameManager.key_music = GetInt(GameManager.key_music,"key_music");
		GameManager.key_stage = GetInt(GameManager.key_stage,"key_stage");
		GameManager.levelPlayer = GetInt(GameManager.levelPlayer,"levelPlayer");
		GameManager.totalCoin = GetInt(GameManager.totalCoin,"totalCoin");
		GameManager.totalGem = GetInt(GameManager.totalGem,"totalGem");
		GameManager.totalHP = GetInt(GameManager.totalHP,"totalHP");
		GameManager.totalPoint = GetInt(GameManager.totalPoint,"totalPoint");
		GameManager.idGun = GetInt(GameManager.idGun,"idGun");
		GameManager.idWp = GetInt(GameManager.idWp,"idWp");
		GameManager.idSkin = GetInt(GameManager.idSkin,"idSkin");
		GameManager.idPet = GetInt(GameManager.idPet,"idPet");
		GameManager.idZodiac = GetInt(GameManager.idZodiac,"idZodiac");
		GameManager.Exp = GetInt(GameManager.Exp,"Exp");
		GameManager.ExpSpecial = GetInt(GameManager.ExpSpecial,"ExpSpecial");
		GameManager.saveDay = GetInt(GameManager.saveDay,"saveDay");
		GameManager.saveYear = GetInt(GameManager.saveYear,"saveYear");
		GameManager.isShowAds = GetInt(GameManager.isShowAds,"isShowAds");
		GameManager.countEnemy = GetInt(GameManager.countEnemy,"countEnemy");
		GameManager.userID = GetString(GameManager.userID,"userID");
		GameManager._typeLogin = GetInt(GameManager._typeLogin,"_typeLogin");
		GameManager.isLogin = GetInt(GameManager.isLogin,"isLogin");
		GameManager.userName = GetString(GameManager.userName,"userName");
		GameManager.levelWeapon = GetArrayInt(GameManager.levelWeapon,"levelWeapon");
		GameManager.levelGun = GetArrayInt(GameManager.levelGun,"levelGun");
		GameManager.levelSkin = GetArrayInt(GameManager.levelSkin,"levelSkin");
		GameManager.levelPet = GetArrayInt(GameManager.levelPet,"levelPet");
		GameManager.progressMission = GetArrayInt(GameManager.progressMission,"progressMission");
		GameManager.receive = GetArrayInt(GameManager.receive,"receive");
		GameManager.progressMissionDaily = GetArrayInt(GameManager.progressMissionDaily,"progressMissionDaily");
		GameManager.receiveDaily = GetArrayInt(GameManager.receiveDaily,"receiveDaily");
		GameManager.levelTalentWp = GetArrayInt(GameManager.levelTalentWp,"levelTalentWp");
		GameManager.levelTalentGun = GetArrayInt(GameManager.levelTalentGun,"levelTalentGun");
		GameManager.levelTalentDef = GetArrayInt(GameManager.levelTalentDef,"levelTalentDef");
		GameManager.levelZodiac = GetArrayInt(GameManager.levelZodiac,"levelZodiac");
		// The padding below reads bonusStage.Length, so the array must be non-null by this point.
		GameManager.bonusStage = GetArrayInt(GameManager.bonusStage,"bonusStage");

		//Update int[] Length Bonus Stage
		if (GameManager.bonusStage.Length == 66) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			for (int i = 0; i < GameManager.bonusStage.Length; i++) 
			{
				a.Add (GameManager.bonusStage [i]);
				if (i == 59) 
				{
					for (int j = 0; j < 20; j++) 
					{
						a.Add (0);
					}
				}
			}
			for (int h = 0; h < 2; h++) 
			{
				a.Add (0);
			}
			GameManager.bonusStage = a.ToArray ();
		}

		if (GameManager.bonusStage.Length == 88) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			for (int i = 0; i < GameManager.bonusStage.Length; i++) 
			{
				a.Add (GameManager.bonusStage [i]);
				if (i == 79) 
				{
					for (int j = 0; j < 20; j++) 
					{
						a.Add (0);
					}
				}
			}
			for (int h = 0; h < 2; h++) 
			{
				a.Add (0);
			}
			GameManager.bonusStage = a.ToArray ();
		}

		// 110 becomes 132: twenty zeros go after index 99, so the original entries 100 to 109
		// shift to 120 to 129, and two more zeros end the array.
		if (GameManager.bonusStage.Length == 110) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			for (int i = 0; i < GameManager.bonusStage.Length; i++) 
			{
				a.Add (GameManager.bonusStage [i]);
				if (i == 99) 
				{
					for (int j = 0; j < 20; j++) 
					{
						a.Add (0);
					}
				}
			}
			for (int h = 0; h < 2; h++) 
			{
				a.Add (0);
			}
			GameManager.bonusStage = a.ToArray ();
		}

		// A 121-entry array also ends at 132: ten zeros go after index 109, and one more is added
		// at the end. The longer paths above never reach 121, so only arrays saved at exactly 121
		// entries take this step.
		if (GameManager.bonusStage.Length == 121) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			for (int i = 0; i < GameManager.bonusStage.Length; i++) 
			{
				a.Add (GameManager.bonusStage [i]);
				if (i == 109) 
				{
					for (int j = 0; j < 10; j++) 
					{
						a.Add (0);
					}
				}
			}

			a.Add (0);

			GameManager.bonusStage = a.ToArray ();
		}


		//Update int[] Length LevelWeapon
		if (GameManager.levelWeapon.Length == 6) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelWeapon.ToList ();
			a.Add (0);
			GameManager.levelWeapon = a.ToArray ();
		}

		if (GameManager.levelWeapon.Length == 7) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelWeapon.ToList ();
			a.Add (0);
			GameManager.levelWeapon = a.ToArray ();
		}

		if (GameManager.levelWeapon.Length == 8) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelWeapon.ToList ();
			a.Add (0);
			GameManager.levelWeapon = a.ToArray ();
		}

		if (GameManager.levelWeapon.Length == 9) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelWeapon.ToList ();
			a.Add (0);
			GameManager.levelWeapon = a.ToArray ();
		}

		//Update int[] Length LevelGun
		if (GameManager.levelGun.Length == 6) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelGun.ToList ();
			a.Add (0);
			GameManager.levelGun = a.ToArray ();
		}

		if (GameManager.levelGun.Length == 7) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelGun.ToList ();
			a.Add (0);
			GameManager.levelGun = a.ToArray ();
		}

		if (GameManager.levelGun.Length == 8) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelGun.ToList ();
			a.Add (0);
			GameManager.levelGun = a.ToArray ();
		}
		//Update int[] Length LevelSkin
		if (GameManager.levelSkin.Length == 8) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelSkin.ToList ();
			a.Add (0);
			GameManager.levelSkin = a.ToArray ();
		}

		if (GameManager.levelSkin.Length == 9) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelSkin.ToList ();
			a.Add (0);
			GameManager.levelSkin = a.ToArray ();
		}

		if (GameManager.levelSkin.Length == 10) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelSkin.ToList ();
			a.Add (0);
			GameManager.levelSkin = a.ToArray ();
		}

		if (GameManager.levelSkin.Length == 11) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelSkin.ToList ();
			a.Add (0);
			a.Add (0);
			GameManager.levelSkin = a.ToArray ();
		}

		//Update int[] Length LevelPet
		if (GameManager.levelPet.Length == 3) 
		{
			System.Collections.Generic.List<int> a = new System.Collections.Generic.List<int>();
			a = GameManager.levelPet.ToList ();
			a.Add (0);
			GameManager.levelPet = a.ToArray ();
		}


		// packUnlock and the language are read after the padding, and neither is resized here.
		GameManager.packUnlock = GetArrayInt(GameManager.packUnlock,"packUnlock");

		GameManager._languageSave = GetString(GameManager._languageSave,"languageSave");

		// An empty saved language means the player never picked one, so the device language name
		// from Application.systemLanguage is used. The saved field stays empty.
		if (GameManager._languageSave == string.Empty) 
		{
			LocalizationManager.CurrentLanguage = Application.systemLanguage.ToString ();
		} 
		else
		{
			LocalizationManager.CurrentLanguage = GameManager._languageSave;
		}

		// A negative totalPoint is replaced by levelPlayer. For example, -1 with levelPlayer 5
		// becomes 5, while 0 and above are kept.
		if (GameManager.totalPoint < 0) 
		{
			GameManager.totalPoint = GameManager.levelPlayer;
		}

	}
		


	/// <summary>
	/// Calls that arrive while an upload run is in progress are ignored, not queued.
	/// </summary>
	public void SaveGameServer()
	{
		if (!isRunning) 
		{
			StartCoroutine (SaveSequence ());   
		}
			
	}
		
	/// <summary>
	/// Each upload is awaited before the next starts, so values go out one request at a time in
	/// this order. A failed upload only logs, and the sequence keeps going. Some saved fields are
	/// not in this list, such as key_sound, key_music, receiveDaily, packUnlock and the language.
	/// </summary>
	IEnumerator SaveSequence()
	{
		
		isRunning = true;

		yield return StartCoroutine (UploadIntData (GameManager.rate, "rate"));

		yield return StartCoroutine (UploadIntData (GameManager.Tutorial, "Tutorial"));


		yield return StartCoroutine(UploadIntData(GameManager.key_stage,"key_stage"));
		yield return StartCoroutine(UploadIntData(GameManager.levelPlayer,"levelPlayer"));
		yield return StartCoroutine(UploadIntData(GameManager.totalCoin,"totalCoin"));
		yield return StartCoroutine(UploadIntData(GameManager.totalGem,"totalGem"));
		yield return StartCoroutine(UploadIntData(GameManager.totalHP,"totalHP"));
		yield return StartCoroutine(UploadIntData(GameManager.totalPoint,"totalPoint"));
		yield return StartCoroutine(UploadIntData(GameManager.idGun,"idGun"));
		yield return StartCoroutine(UploadIntData(GameManager.idWp,"idWp"));
		yield return StartCoroutine(UploadIntData(GameManager.idSkin,"idSkin"));
		yield return StartCoroutine(UploadIntData(GameManager.idPet,"idPet"));
		yield return StartCoroutine(UploadIntData(GameManager.idZodiac,"idZodiac"));
		yield return StartCoroutine(UploadIntData(GameManager.Exp,"Exp"));
		yield return StartCoroutine(UploadIntData(GameManager.ExpSpecial,"ExpSpecial"));
		yield return StartCoroutine(UploadIntData(GameManager.saveDay,"saveDay"));
		yield return StartCoroutine(UploadIntData(GameManager.saveYear,"saveYear"));
		yield return StartCoroutine(UploadIntData(GameManager.isShowAds,"isShowAds"));
		yield return StartCoroutine(UploadIntData(GameManager.countEnemy,"countEnemy"));
		yield return StartCoroutine(UploadStringData(GameManager.userName,"userName"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.levelWeapon,"levelWeapon"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.levelGun,"levelGun"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.levelSkin,"levelSkin"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.levelPet,"levelPet"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.progressMission,"progressMission"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.receive,"receive"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.progressMissionDaily,"progressMissionDaily"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.levelTalentWp,"levelTalentWp"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.levelTalentGun,"levelTalentGun"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.levelTalentDef,"levelTalentDef"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.levelZodiac,"levelZodiac"));
		yield return StartCoroutine(UploadArrayIntData(GameManager.bonusStage,"bonusStage"));

		isRunning = false;

	}

	public IEnumerator UploadIntData(int data, string tag)
	{
		// The file name on the server comes from GameManager.userID, escaped for use in a query
		// string, so each user's values land in their own file. The tag then picks which value
		// inside that file is written.
		string myURL = "https://saves.example/StickmanGhost2/ES2.php";
		myURL += "?webfilename=" + System.Uri.EscapeDataString(GameManager.userID) + "&webusername=" + "YOUR_ES2_USERNAME" + "&webpassword=" + "YOUR_ES2_PASSWORD";

		// The tag is appended without escaping. The tags passed from SaveSequence are plain field
		// names.
		ES2Web web = new ES2Web (myURL+"&tag=" + tag); 

		yield return StartCoroutine(web.Upload<int>(data));

		// Errors are only logged with their code and message. There is no retry, and the caller
		// isn't told.
		if(web.isError){
			Debug.LogError(web.errorCode + ":" + web.error);

		}

	}

	/// <summary>
	/// Same URL scheme and error handling as UploadIntData, uploading a string under the given tag.
	/// </summary>
	public IEnumerator UploadStringData(string data, string tag)
	{
		string myURL = "https://saves.example/StickmanGhost2/ES2.php";
		myURL += "?webfilename=" + System.Uri.EscapeDataString(GameManager.userID) + "&webusername=" + "YOUR_ES2_USERNAME" + "&webpassword=" + "YOUR_ES2_PASSWORD";

		ES2Web web = new ES2Web (myURL+"&tag=" + tag); 

		yield return StartCoroutine(web.Upload<string>(data));

		if(web.isError){
			Debug.LogError(web.errorCode + ":" + web.error);

		}

	}

	/// <summary>
	/// Same URL scheme as the other uploads; the whole array is sent under one tag.
	/// </summary>
	public IEnumerator UploadArrayIntData(int[] data, string tag)
	{
		string myURL = "https://saves.example/StickmanGhost2/ES2.php";
		myURL += "?webfilename=" + System.Uri.EscapeDataString(GameManager.userID) + "&webusername=" + "YOUR_ES2_USERNAME" + "&webpassword=" + "YOUR_ES2_PASSWORD";

		ES2Web web = new ES2Web (myURL+"&tag=" + tag); 

		yield return StartCoroutine(web.Upload<int>(data));

		if(web.isError){
			Debug.LogError(web.errorCode + ":" + web.error);

		}

	}


}
