/*
 * A singleton holding two punch upgrades, attack speed and damage, which it stores in PlayerPrefs
 * and shows as one lit marker per level. Start seeds defaults on the first run. Checking_Dude then
 * loads the saved values and refreshes both marker rows. Each Inc_ method checks its cap and the
 * balance, then raises and saves its field, refreshes its row and charges through
 * CuttingMoney_Skills.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Punch_Manager : MonoBehaviour
{
	public static Punch_Manager Instance
	{
		get
		{
			return instance;
		}
	}

	private static Punch_Manager instance = null;

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		else
		{
			instance = this;
		}
	}

	public float Attack_Speed;
	public GameObject[] Attack_Pts;

	public int Damage_Amnt;
	public GameObject[] Damage_Pts;

	void Start()
	{
		// DummyPunch reads 0 only before its first write. Setting it to -1 keeps later starts from
		// resetting saved upgrades back to speed 1.0 and damage 10.
		if (PlayerPrefs.GetInt ("DummyPunch") == 0) {
			PlayerPrefs.SetFloat ("AttackSpeed", 1.0f);
			PlayerPrefs.SetInt ("PunchDamageAmnt", 10);
			PlayerPrefs.SetInt ("DummyPunch", -1);

		}	

		Checking_Dude ();
	
	}

	public void Inc_DamageAmnt()
	{
		// From the default 10 in steps of 10 up to the cap of 60, that is five purchases. The
		// balance must be strictly above 5000, so exactly 5000 is refused.
		if(Damage_Amnt < 60 && PlayerPrefs.GetInt("Money_Paisa") > 5000)
		{
			Damage_Amnt += 10;
			PlayerPrefs.SetInt ("PunchDamageAmnt", Damage_Amnt);
			SetDamageAmnt_DisplayPTS ();
			CuttingMoney_Skills.Instance.Money_Cutting(5000);
		}

	}

	public void Inc_AttackSpeed()
	{
		if(Attack_Speed < 2.0f && PlayerPrefs.GetInt("Money_Paisa") > 2000)
		{
			Attack_Speed += 0.2f;
			PlayerPrefs.SetFloat ("AttackSpeed", Attack_Speed);
			SetAttackSpeed_DisplayPTS ();
			CuttingMoney_Skills.Instance.Money_Cutting(2000);

		}
	}

	void SetAttackSpeed_DisplayPTS()
	{
		// Repeated float additions of 0.2 do not land exactly on 1.2, 1.4 and so on, hence the
		// midpoints. Each level lights its marker and those below it; the base 1.0 lights none.
		if (Attack_Speed > 1.1f)
		{
			Attack_Pts [0].SetActive (true);	
		}
		if (Attack_Speed > 1.3f)
		{
			Attack_Pts [1].SetActive (true);	

		}
		if (Attack_Speed > 1.5f)
		{
			Attack_Pts [2].SetActive (true);	

		}
		if (Attack_Speed > 1.7f)
		{
			Attack_Pts [3].SetActive (true);	

		}
		if (Attack_Speed > 1.9f)
		{
			Attack_Pts [4].SetActive (true);	

		}
	}


	void SetDamageAmnt_DisplayPTS()
	{
		// Damage 10 lights no marker. Damage 20 lights Damage_Pts[0], and each 10 more lights the next
		// as well, up to [4] at 60.
		if (Damage_Amnt >= 20)
		{
			Damage_Pts [0].SetActive (true);	

		}
		if (Damage_Amnt >= 30)
		{
			Damage_Pts [1].SetActive (true);	
		}
		if (Damage_Amnt >= 40)
		{
			Damage_Pts [2].SetActive (true);	
		}
		if (Damage_Amnt >= 50)
		{
			Damage_Pts [3].SetActive (true);	
		}
		if (Damage_Amnt >= 60)
		{
			Damage_Pts [4].SetActive (true);	
		}
	}

	public void Checking_Dude()
	{
		Attack_Speed = PlayerPrefs.GetFloat ("AttackSpeed");
		Damage_Amnt = PlayerPrefs.GetInt ("PunchDamageAmnt");

		SetAttackSpeed_DisplayPTS ();
		SetDamageAmnt_DisplayPTS ();
	}

}
