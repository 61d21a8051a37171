using UnityEngine;

/// <summary>
/// Singleton for the gun picked in the shop.
/// </summary>
public class SelectedGun : MonoBehaviour
{
    private static SelectedGun instance = null;
    public static SelectedGun Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// The selected gun's number, 1 to 6, as in the keys Gun1 to Gun6.
    /// </summary>
    public int Gun_No = 1;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        else
        {
            instance = this;
        }
    }

    /// <summary>
    /// A gun's free-gun button, with the gun's number: arms the free-gun reward for that gun and
    /// plays a video; the gun is given when the video completes.
    /// </summary>
    public void Get_Free_Gun(int no)
    {
        Gun_No = no;
        Ads_Display.Free_Gun = -1;
        GoogleMobileAdsDemoScript.Instance.Show_R();
    }

    /// <summary>
    /// Gives the selected gun for free: -1 under its key marks it owned.
    /// </summary>
    public void FreePurchase()
    {
        PlayerPrefs.SetInt("Gun" + Gun_No, -1);
    }
}
