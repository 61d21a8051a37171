/*
 * Each public method shares RateUsLink and ShareImg through AndroidSocialGate, aiming at one app
 * through the package string passed last. DefualShare passes an empty string there instead,
 * GmailShare sends a mail through the same gate, and InstagramShare goes through the plugin's
 * Instagram manager.
 */
using UnityEngine;
using SA.Common.Util;
public class SocialSharing : MonoBehaviour {

	/// <summary>
	/// Inspector fields; GameName is read only by GmailShare.
	/// </summary>
	public string GameName;
	public string RateUsLink;
	public Texture2D ShareImg;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GoglePlus(){
		AndroidSocialGate.StartShareIntent("Share", RateUsLink,ShareImg, "com.google.android.apps.plus");
		
	}

	public  void FacebookShare(){
		AndroidSocialGate.StartShareIntent("Share", RateUsLink,ShareImg, "facebook.katana");
   }

	public void GmailShare(){
		AndroidSocialGate.SendMail("Hello Share Intent", RateUsLink,GameName, "mail1@mail.example, mail2@mail.example",ShareImg);
	}

	public void WhatsAppShare(){
		AndroidSocialGate.StartShareIntent("Share", RateUsLink,ShareImg, "com.whatsapp");
	}

	public void InstagramShare(){
			SA.Common.Pattern.Singleton<AndroidInstagramManager>.Instance.Share(ShareImg, RateUsLink);
		
		
	}


	/// <summary>
	/// Logs success for RESULT_OK and otherwise the result's name as an error code.
	/// </summary>
	void OnPostingCompleteAction(InstagramPostResult result)
	{
		if(result == InstagramPostResult.RESULT_OK) {
			Debug.Log("Posting Successful");
		} else {
			Debug.Log("Posting failed with error code "  + result.ToString());
		}
	}
	
	public void DefualShare(){
		AndroidSocialGate.StartShareIntent("Hello Share Intent",RateUsLink,ShareImg, string.Empty);
		
	}

	public void TwitterShare(){
		AndroidSocialGate.StartShareIntent("Share", RateUsLink,ShareImg, "twi");
		
	}

	
}
