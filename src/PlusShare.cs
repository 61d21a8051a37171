/*
 * Gathers several Android plugin features in one component: a plus button pointing at a store
 * page, a local notification, app invites and a few popups. Start creates and places the button,
 * HidePlusButton and OnDestroy hide it, and quitting the app schedules a local notification.
 * Notification ids and invite results come back through plugin singletons; each invite handler is
 * subscribed just before its request and removed when its result arrives.
 */
using System.IO;

using UnityEngine;

public class PlusShare : MonoBehaviour {

	AN_PlusButton PlusButton;

	string PlusUrl = "https://play.google.com/store/apps/details?id=com.example.busgame";
	
	public void Start() {
		
		
		if(PlusButton == null) {
			this.PlusButton = new AN_PlusButton(this.PlusUrl, AN_PlusBtnSize.STANDARD, AN_PlusBtnAnnotation.INLINE);
			// The x position is 10 and y is a quarter of Screen.height, such as 270 on a screen
			// 1080 pixels high.
			this.PlusButton.SetPosition(10, Screen.height / 4);
		} else {
			this.PlusButton.Show();
		}
		

	}

	/// <summary>
	/// Depends on Start having created the button first.
	/// </summary>
	public void HidePlusButton() {
		this.PlusButton.Hide();
	}


	/// <summary>
	/// Schedules the local notification as the app quits.
	/// </summary>
	void OnApplicationQuit() {
		this.Local();
	}
	
	void Toast() {
		AndroidToast.ShowToastNotification("Hello Toast" , AndroidToast.LENGTH_LONG);
	}
	private int LastNotificationId;

	public Texture2D bigPicture;
   
    public void Local()
    {

        // Each call takes a new id from IdFactory and keeps it for CanselLocal.
        AndroidNotificationBuilder builder = new AndroidNotificationBuilder(SA.Common.Util.IdFactory.NextId, "Local Notification Title", "This is local notification", 10);
        builder.SetBigPicture(bigPicture);
        // The returned id is kept for CanselLocal; each new call overwrites it, so only the newest
        // notification can be cancelled that way.
        this.LastNotificationId = SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(builder);


    }

	/// <summary>
	/// Subscribes before asking for the launch notification id, so the reply reaches
	/// OnNotificationIdLoaded.
	/// </summary>
	void LoadLaunchNotification() {
		SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId();
	}

	void CanselLocal() {
		SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.CancelLocalNotification(this.LastNotificationId, true);

	}

	void CancelAll() {
		SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
	}

	void OnNotificationIdLoaded(int notificationid) {
		AN_PoupsProxy.showMessage("Loaded", "App was laucnhed with notification id: " + notificationid,  AndroidDialogTheme.Holo_Light);
	}


	void ButtonClicked() {
	
		AndroidMessage.Create("Click Detected", "Plus Button Click Detected");
	}

	void SendInvitation() {
		var invite = new GP_AppInviteBuilder("Test Title");
		invite.SetMessage("Test Message");
		invite.SetDeepLink("http://testUrl");
		invite.SetCallToActionText ("Test Text");

		// Added here and removed in HandleActionAppInvitesSent, so each dialog reports its result
		// once.
		GP_AppInvitesController.ActionAppInvitesSent += HandleActionAppInvitesSent;

		SA.Common.Pattern.Singleton<GP_AppInvitesController>.Instance.StartInvitationDialog (invite);
	}
	
	void HandleActionAppInvitesSent (GP_SendAppInvitesResult res) {
		if (res.IsSucceeded) {
			Debug.Log("Invitation was sent to " + res.InvitationIds.Length + " people");
			AN_PoupsProxy.showMessage("Success", "Invitation was sent to " + res.InvitationIds.Length + " people",  AndroidDialogTheme.Holo_Light);
		} else {
			Debug.Log("App invite failed" + res.Message);
			AN_PoupsProxy.showMessage("Fail", "App invite failed" + res.Message,  AndroidDialogTheme.Holo_Light);
		}
		
		GP_AppInvitesController.ActionAppInvitesSent -= HandleActionAppInvitesSent;
	}
	


	void GetInvitation() {
		GP_AppInvitesController.ActionAppInviteRetrieved += HandleActionAppInviteRetrieved;

		SA.Common.Pattern.Singleton<GP_AppInvitesController>.Instance.GetInvitation(true);
	}
	
	void HandleActionAppInviteRetrieved (GP_RetrieveAppInviteResult res) {

		// Unsubscribes first, so the handler runs once per GetInvitation call whether or not
		// retrieval succeeded.
		GP_AppInvitesController.ActionAppInviteRetrieved -= HandleActionAppInviteRetrieved;

		if (res.IsSucceeded) {
			Debug.Log("Invitation Retrieved");
			GP_AppInvite invite = res.AppInvite;
			
			Debug.Log("Invitation Id: " + invite.Id);
			Debug.Log("Invitation Deep Link: " + invite.DeepLink);
			Debug.Log("Is Opened From PlayStore: " + invite.IsOpenedFromPlayStore);
		} else {
			Debug.Log("No invitation data found");
		}
		
	}

	
	void AddNewFriends() {
		Debug.Log("AddNewFriends");
		AndroidNativeUtility.InvitePlusFriends ();
	}




	/// <summary>
	/// Hides the button, if one was created, when this component is destroyed.
	/// </summary>
	void OnDestroy() {
		if(this.PlusButton != null) {
			this.PlusButton.Hide();	
		}
	}
		
}
