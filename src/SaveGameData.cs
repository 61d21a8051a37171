/*
 * Connects to Google Play Games when the component starts and keeps the game's PlayerPrefs
 * progress in step with a Play Games saved-game snapshot. Saving reads 95 PlayerPrefs values into
 * a JSON dictionary and uploads it as a snapshot. Loading reads the snapshot's values back by
 * position, writes them to PlayerPrefs and then loads the Splash scene. On the first connection
 * this device's PlayerPrefs record, the saves are listed and the player is asked whether to load
 * the first one. GoogleLogin attaches handlers to the library's static events and OnDestroy
 * removes them, while the list and save-result handlers detach themselves after one call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ANMiniJSON;
using System.Collections.Generic;
using System.Linq;
using SA.Common.Pattern;

public class SaveGameData : MonoBehaviour {
    public Texture2D Icon;
    /// <summary>
    /// Set when the saved-games UI is shown, and cleared when that UI closes or a snapshot loads
    /// successfully.
    /// </summary>
    bool loadedSavedGame = false;

    void Start() {
        GoogleLogin();
    }

    public void GoogleLogin()
    {
        GooglePlayConnection.Instance.Connect();

        // Every call to GoogleLogin adds one more subscription to each event below, so calling it
        // twice makes each handler run twice; OnDestroy removes one subscription of each.
        GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
        GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;

        GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResult;

        GooglePlaySavedGamesManager.ActionNewGameSaveRequest += ActionNewGameSaveRequest;
        GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;
        GooglePlaySavedGamesManager.ActionGameSaveUIClosed += GooglePlaySavedGamesManager_ActionGameSaveUIClosed;

        // If the session is already connected, the connected event may have fired before these
        // handlers were attached, so the connected path is run directly.
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            OnPlayerConnected();
        }
    }

    void OnDestroy()
    {
        GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
        GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;

        GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResult;

        GooglePlaySavedGamesManager.ActionNewGameSaveRequest -= ActionNewGameSaveRequest;
        GooglePlaySavedGamesManager.ActionGameSaveLoaded -= ActionGameSaveLoaded;
        GooglePlaySavedGamesManager.ActionGameSaveUIClosed -= GooglePlaySavedGamesManager_ActionGameSaveUIClosed;
    }

    void OnPlayerDisconnected() {
        AndroidMessage.Create("DisConnected", "Game Center DisConnected");
    }

    void OnPlayerConnected() {
        AndroidMessage.Create("Connected", "Game Center Connected");
        // GoogleLoginDone counts connections, and GetInt returns 0 for a missing key. The saves
        // list is therefore fetched only on the first connection these PlayerPrefs have recorded,
        // and the counter is raised on every connection after that check.
        if (PlayerPrefs.GetInt("GoogleLoginDone") == 0)
        {
            LoadSavedGames();
        }

        UnityEngine.PlayerPrefs.SetInt("GoogleLoginDone", UnityEngine.PlayerPrefs.GetInt("GoogleLoginDone") + 1);
        UnityEngine.PlayerPrefs.SetInt("LogineDone", 10);

    }

    void OnConnectionResult(GooglePlayConnectionResult result) {

        if (loadedSavedGame) {
        }
    }

    public void ShowSavedGamesUI() {

        // The library's UI lists at most this many snapshots.
        int maxNumberOfSavedGamesToShow = 5;
        GooglePlaySavedGamesManager.Instance.ShowSavedGamesUI("Saved Games", maxNumberOfSavedGamesToShow, true, true);
        loadedSavedGame = true;
    }

    private void GooglePlaySavedGamesManager_ActionGameSaveUIClosed() {
        loadedSavedGame = false;
    }


    public void ActionNewGameSaveRequest() {
        StartCoroutine(MakeScreenshotAndSaveGameData());

    }


    /// <summary>
    /// Reached when the player answers YES in OnSpanshotLoadDialogComplete, after Load, or after a
    /// pick in the saved-games UI. The status bar is updated whether or not the load succeeded.
    /// </summary>
    private void ActionGameSaveLoaded(GP_SpanshotLoadResult result) {
        Debug.Log("ActionGameSaveLoaded: " + result.Message);
        if (result.IsSucceeded) {
  
            // The values are read by position, not by key name. Their order must match the order
            // of the Add calls in MakeScreenshotAndSaveGameData, where "Money" holds TotalGold and
            // "Coin" holds TotalMoney. Each value was saved as a string, so ToString plus
            // int.Parse turns it back into an int. A non-numeric value makes int.Parse throw, and
            // fewer than 95 values makes ElementAt throw.
            Dictionary<string, object> JsonData = Json.Deserialize(result.Snapshot.stringData) as Dictionary<string, object>;
            int totalGold = int.Parse(JsonData.Values.ElementAt(0).ToString());
            int totalMoney = int.Parse(JsonData.Values.ElementAt(1).ToString());
            int grenade = int.Parse(JsonData.Values.ElementAt(2).ToString());
            int smoke = int.Parse(JsonData.Values.ElementAt(3).ToString());
            int flashBang = int.Parse(JsonData.Values.ElementAt(4).ToString());
            int chaTex0Bought = int.Parse(JsonData.Values.ElementAt(5).ToString());
            int chaTex1Bought = int.Parse(JsonData.Values.ElementAt(6).ToString());
            int chaTex2Bought = int.Parse(JsonData.Values.ElementAt(7).ToString());
            int gun0Bought = int.Parse(JsonData.Values.ElementAt(8).ToString());
            int gun1Bought = int.Parse(JsonData.Values.ElementAt(9).ToString());
            int gun2Bought = int.Parse(JsonData.Values.ElementAt(10).ToString());
            int gun3Bought = int.Parse(JsonData.Values.ElementAt(11).ToString());
            int gun4Bought = int.Parse(JsonData.Values.ElementAt(12).ToString());
            int gun5Bought = int.Parse(JsonData.Values.ElementAt(13).ToString());
            int gun6Bought = int.Parse(JsonData.Values.ElementAt(14).ToString());
            int gun7Bought = int.Parse(JsonData.Values.ElementAt(15).ToString());
            int gun8Bought = int.Parse(JsonData.Values.ElementAt(16).ToString());
            int gun9Bought = int.Parse(JsonData.Values.ElementAt(17).ToString());
            int gun10Bought = int.Parse(JsonData.Values.ElementAt(18).ToString());
            int gun11Bought = int.Parse(JsonData.Values.ElementAt(19).ToString());
            int gun12Bought = int.Parse(JsonData.Values.ElementAt(20).ToString());
            int gun13Bought = int.Parse(JsonData.Values.ElementAt(21).ToString());
            int startingScreenFirstTime = int.Parse(JsonData.Values.ElementAt(22).ToString());
            int splashFirstTime = int.Parse(JsonData.Values.ElementAt(23).ToString());
            int playAreaDemo = int.Parse(JsonData.Values.ElementAt(24).ToString());
            // Positions 0 to 24 hold the scalar values. The 14 guns times 5 textures then fill
            // positions 25 to 94, in gun-major order. For example, gun 2, texture 3 is at 25 + 2*5
            // + 3 = 38.
            int valueIndex = 25;
            for (int gunNumber = 0; gunNumber< 14; gunNumber++)
            {
                for (int textureNumber = 0; textureNumber < 5; textureNumber++)
                {                 
                    string GunN = "Gun" + gunNumber + "Tex"+ textureNumber;
                    // The save side stores this under the key "GunXTextureY", read from the pref
                    // "GunXTexY". Only the position links the two, and the value is restored to
                    // "GunXTexY". These keys are written during parsing, so a throw here leaves
                    // the earlier textures written and none of the scalars below.
                    PlayerPrefs.SetInt(GunN, int.Parse(JsonData.Values.ElementAt(valueIndex).ToString()));
                    valueIndex++;
                }
            }

            // The scalar keys are written only after all of their values parsed, so a bad scalar
            // value stops the load before anything is written.
            PlayerPrefs.SetInt("TotalGold", totalGold);
            PlayerPrefs.SetInt("TotalMoney", totalMoney);
            PlayerPrefs.SetInt("Grenade", grenade);
            PlayerPrefs.SetInt("Smoke", smoke);
            PlayerPrefs.SetInt("Flash Bang", flashBang);
            PlayerPrefs.SetInt("ChaTexNo0IsBought", chaTex0Bought);
            PlayerPrefs.SetInt("ChaTexNo1IsBought", chaTex1Bought);
            PlayerPrefs.SetInt("ChaTexNo2IsBought", chaTex2Bought);
            PlayerPrefs.SetInt("Gun0IsBought", gun0Bought);
            PlayerPrefs.SetInt("Gun1IsBought", gun1Bought);
            PlayerPrefs.SetInt("Gun2IsBought", gun2Bought);
            PlayerPrefs.SetInt("Gun3IsBought", gun3Bought);
            PlayerPrefs.SetInt("Gun4IsBought", gun4Bought);
            PlayerPrefs.SetInt("Gun5IsBought", gun5Bought);
            PlayerPrefs.SetInt("Gun6IsBought", gun6Bought);
            PlayerPrefs.SetInt("Gun7IsBought", gun7Bought);
            PlayerPrefs.SetInt("Gun8IsBought", gun8Bought);
            PlayerPrefs.SetInt("Gun9IsBought", gun9Bought);


            PlayerPrefs.SetInt("Gun10IsBought", gun10Bought);
            PlayerPrefs.SetInt("Gun11IsBought", gun11Bought);
            PlayerPrefs.SetInt("Gun12IsBought", gun12Bought);
            PlayerPrefs.SetInt("Gun13IsBought", gun13Bought);

            PlayerPrefs.SetInt("StartingcreenFirstTime", startingScreenFirstTime);
            PlayerPrefs.SetInt("SplashFirstTime", splashFirstTime);
            PlayerPrefs.SetInt("PlayAreaDemo", playAreaDemo);



            // The scene is loaded after every key is written, so the new scene reads the restored
            // values.
            SceneManager.LoadScene("Splash");

            loadedSavedGame = false;
        }
        SA_StatusBar.text = "Games Loaded: " + result.Message;
    }

    private void ActionGameSaveResult(GP_SpanshotLoadResult result)
    {
        // Detaches itself so that each subscription made before a save handles exactly one result.
        GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;
        if (result.IsSucceeded)
        {

        }
        else
        {

        }
    }

   

    IEnumerator MakeScreenshotAndSaveGameData() {
        yield return new WaitForEndOfFrame();

        long TotalPlayedTime = 0;
        int YouHaveKilledKitty = 122;
        string currentSaveName = "ClashOfModernWarForceOnline";
        string description = "SchoolDriving data at: " + YouHaveKilledKitty;
        Dictionary<string, object> JsonData = new Dictionary<string, object>();


        // The order of these Add calls defines the positions ActionGameSaveLoaded reads, so any
        // new value must go at the same index on both sides. Each value is stored as a string.
        // Dictionary.Add throws on a repeated key.
        JsonData.Add("Money", PlayerPrefs.GetInt("TotalGold").ToString());
        JsonData.Add("Coin", PlayerPrefs.GetInt("TotalMoney").ToString());
        JsonData.Add("Grenade", PlayerPrefs.GetInt("Grenade").ToString());
        JsonData.Add("Smoke", PlayerPrefs.GetInt("Smoke").ToString());
        JsonData.Add("Flash Bang", PlayerPrefs.GetInt("Flash Bang").ToString());
        JsonData.Add("ChaTex0", PlayerPrefs.GetInt("ChaTexNo0IsBought").ToString());
        JsonData.Add("ChaTex1", PlayerPrefs.GetInt("ChaTexNo1IsBought").ToString());
        JsonData.Add("ChaTex2", PlayerPrefs.GetInt("ChaTexNo2IsBought").ToString());
        JsonData.Add("Gun0", PlayerPrefs.GetInt("Gun0IsBought").ToString());
        JsonData.Add("Gun1", PlayerPrefs.GetInt("Gun1IsBought").ToString());
        JsonData.Add("Gun2", PlayerPrefs.GetInt("Gun2IsBought").ToString());
        JsonData.Add("Gun3", PlayerPrefs.GetInt("Gun3IsBought").ToString());
        JsonData.Add("Gun4", PlayerPrefs.GetInt("Gun4IsBought").ToString());
        JsonData.Add("Gun5", PlayerPrefs.GetInt("Gun5IsBought").ToString());
        JsonData.Add("Gun6", PlayerPrefs.GetInt("Gun6IsBought").ToString());
        JsonData.Add("Gun7", PlayerPrefs.GetInt("Gun7IsBought").ToString());
        JsonData.Add("Gun8", PlayerPrefs.GetInt("Gun8IsBought").ToString());
        JsonData.Add("Gun9", PlayerPrefs.GetInt("Gun9IsBought").ToString());


        JsonData.Add("Gun10", PlayerPrefs.GetInt("Gun10IsBought").ToString());
        JsonData.Add("Gun11", PlayerPrefs.GetInt("Gun11IsBought").ToString());
        JsonData.Add("Gun12", PlayerPrefs.GetInt("Gun12IsBought").ToString());
        JsonData.Add("Gun13", PlayerPrefs.GetInt("Gun13IsBought").ToString());

        JsonData.Add("StartingcreenFirstTime", PlayerPrefs.GetInt("StartingcreenFirstTime").ToString());
        JsonData.Add("SplashFirstTime", PlayerPrefs.GetInt("SplashFirstTime").ToString());
        JsonData.Add("PlayAreaDemo", PlayerPrefs.GetInt("PlayAreaDemo").ToString());



        // Adds 70 entries after the 25 above, at positions 25 to 94 in gun-major order. For
        // example, gun 13, texture 4 lands at 25 + 13*5 + 4 = 94.
        for (int gun = 0; gun < 14; gun++)
        {
            
            for (int c =0; c< 5; c++)
            {
                string GunN = "Gun" +gun+"Texture"+ c ;
                string Gun2N = "Gun" + gun + "Tex" + c;
                JsonData.Add(GunN, PlayerPrefs.GetInt(Gun2N).ToString());
            }
        }
        string data = Json.Serialize(JsonData);



        // Attached just before the request so the handler is in place when the result event
        // arrives; the handler removes itself.
        GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;

        // Every save uses the same title, the Icon texture as cover image and a played time of 0.
        GooglePlaySavedGamesManager.Instance.CreateNewSnapshot(currentSaveName, description, Icon, data, TotalPlayedTime);

    }

    public void Load()
    {

        // Uses whatever list the manager holds from its last LoadAvailableSavedGames request, and
        // always takes entry 0. SaveDataOn is set to 1 when a snapshot is requested and to 10 when
        // the list is empty.
        if (GooglePlaySavedGamesManager.Instance.AvailableGameSaves.Count > 0)
        {
            GP_SnapshotMeta meta = GooglePlaySavedGamesManager.Instance.AvailableGameSaves[0];
            PlayerPrefs.SetInt("SaveDataOn", 1);
            GooglePlaySavedGamesManager.Instance.LoadSpanshotByName(meta.Title);

        }
        else
        {
            PlayerPrefs.SetInt("SaveDataOn", 10);
        }

    }

    public void LoadSavedGames() {

        // Subscribed before the request so the one-shot handler sees the result;
        // ActionAvailableGameSavesLoaded detaches it.
        GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded += ActionAvailableGameSavesLoaded;
        GooglePlaySavedGamesManager.Instance.LoadAvailableSavedGames();


        SA_StatusBar.text = "Loading saved games.. ";
    }

    void ActionAvailableGameSavesLoaded(GooglePlayResult res) {

        // Detached first so each LoadSavedGames call gets one callback. A failed result does
        // nothing beyond this.
        GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded -= ActionAvailableGameSavesLoaded;
        if (res.IsSucceeded) {
            foreach (GP_SnapshotMeta meta in GooglePlaySavedGamesManager.Instance.AvailableGameSaves) {
                Debug.Log("Meta.Title: " + meta.Title);
                Debug.Log("Meta.Description: " + meta.Description);
                Debug.Log("Meta.CoverImageUrl): " + meta.CoverImageUrl);
                Debug.Log("Meta.LastModifiedTimestamp: " + meta.LastModifiedTimestamp);
                Debug.Log("Meta.TotalPlayedTime" + meta.TotalPlayedTime);
            }

            // Sets the "firsttime" pref and asks about entry 0 only; the answer is handled in
            // OnSpanshotLoadDialogComplete.
            if (GooglePlaySavedGamesManager.Instance.AvailableGameSaves.Count > 0) {
                UnityEngine.PlayerPrefs.SetFloat("firsttime", 10000);
                GP_SnapshotMeta meta1 = GooglePlaySavedGamesManager.Instance.AvailableGameSaves[0];
                AndroidDialog dialog =  AndroidDialog.Create("Load Snapshot?", "Would you like to load " + meta1.Title);
                dialog.ActionComplete += OnSpanshotLoadDialogComplete;
            }
        } else {

        }
    }

    void OnSpanshotLoadDialogComplete(AndroidDialogResult res) {
        if (res == AndroidDialogResult.YES) {
            // Reads entry 0 again when the player answers, and the load result then arrives in
            // ActionGameSaveLoaded.
            GP_SnapshotMeta meta1 = GooglePlaySavedGamesManager.Instance.AvailableGameSaves[0];
            GooglePlaySavedGamesManager.Instance.LoadSpanshotByName(meta1.Title);
        }
    }

}
