/*
 * Schedules a local Android notification at most once per calendar day on startup, remembering the
 * last scheduling date as a PlayerPrefs string.
 */
using UnityEngine;

public class NotifyMe : MonoBehaviour {

	void Start () {
		// The date is saved only after scheduling, so later starts on the same day skip the
		// notification.
		if (PlayerPrefs.GetString ("SystemTime") != System.DateTime.Today.ToString ("yyyy/MM/dd")) {
			Local (50);
			PlayerPrefs.SetString("SystemTime",System.DateTime.Today.ToString ("yyyy/MM/dd"));
		}
		 
	}

	// Update is called once per frame
	void Update () {
	
	}
	public void Local(int i){

		// The caller's number goes through unchanged as the builder's last argument.
		AndroidNotificationBuilder notif  = new AndroidNotificationBuilder(SA.Common.Util.IdFactory.NextId, "NinjaGirl Supehero Game", "Click To Open", i);
		notif.SetIconName("icondp");
		notif.SetSoundName("punch");
		SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(notif);

	}

}
