/*
 * Builds the player's starting weapon loadout from saved unlock flags. Start reads three equip
 * keys and enables the Inventory component on the same object. Then, for each of Gun1 to Gun6
 * whose saved value is -1, it writes that gun's primary item and its consumable into the next two
 * slots of m_DefaultLoadout. The Awake check keeps a single Instance.
 */
using UnityEngine;
using Opsive.ThirdPersonController;

public class FetchValve : MonoBehaviour {

    public GameObject[] Allguns;
    public Inventory.ItemAmount[] PrimaryType;
    public Inventory.ItemAmount[] Consumabletype;
    public Inventory.ItemAmount[] Throwable;
    private int primaryGunEquip;
    private int secondaryGunEquip;
    private int extraGun;
    private int z;
    private int CURRENT_GUN;
    private float M_accuracy;
    private float M_bullet;
    private float M_reloadtime;
    private float M_fireRtae;
    private float M_power;
    public GameObject Playermesh;
    public GameObject playerhand;

    public int SeqNo = 0;

    public static FetchValve instance = null;

    public static FetchValve Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        instance = this;
    }

    // Use this for initialization
    void Start () {
        primaryGunEquip = PlayerPrefs.GetInt("PrimaryGunEquip");
        secondaryGunEquip = PlayerPrefs.GetInt("SecondaryGunEquip");
        extraGun = PlayerPrefs.GetInt("ExtraGun");
        GetComponent<Opsive.ThirdPersonController.Inventory>().enabled = true;

        if (PlayerPrefs.GetInt("Gun1") == -1)
        {
            // SeqNo += 1 returns the increased value, so writes begin at SeqNo + 1 and each
            // unlocked gun fills two consecutive slots. With SeqNo 0 and only Gun1 and Gun3 at -1,
            // slots 1 and 2 get PrimaryType[0] and Consumabletype[0], slots 3 and 4 get
            // PrimaryType[2] and Consumabletype[2], and slot 0 is not written.
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = PrimaryType[0];
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = Consumabletype[0];
        }
        // A gun's slots depend on how many earlier guns are unlocked, not on its own number, so
        // unlocking an earlier gun moves later ones along.
        if (PlayerPrefs.GetInt("Gun2") == -1)
        {
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = PrimaryType[1];
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = Consumabletype[1];
        }
        if (PlayerPrefs.GetInt("Gun3") == -1)
        {
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = PrimaryType[2];
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = Consumabletype[2];
        }
        if (PlayerPrefs.GetInt("Gun4") == -1)
        {
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = PrimaryType[3];
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = Consumabletype[3];
        }
        if (PlayerPrefs.GetInt("Gun5") == -1)
        {
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = PrimaryType[4];
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = Consumabletype[4];
        }
        if (PlayerPrefs.GetInt("Gun6") == -1)
        {
            // With all six unlocked, m_DefaultLoadout needs at least SeqNo + 13 entries and both
            // item arrays need six; shorter arrays throw IndexOutOfRangeException. SeqNo is left
            // at the last slot written.
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = PrimaryType[5];
            GetComponent<Opsive.ThirdPersonController.Inventory>().m_DefaultLoadout[SeqNo += 1] = Consumabletype[5];
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
