/*
 * Restores a saved language choice into a label and a row of glow markers, and applies new choices
 * through the SetLanguage singleton. Start reads the index saved under "LanguageSelected", and
 * ApplyingNow writes it. An unset key reads as 0, so index 0 is the default. Languages and
 * GlowSelection share the same index, 0 through 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using I2.Loc;


public class LanguageSelected : MonoBehaviour 
{

	public GameObject[] GlowSelection;
	public Text LanguageTxt;

	public string[] Languages;
	int savedIndex;

	/// <summary>
	/// A saved value outside 0 to 4 matches no branch, so the label and glows keep their scene
	/// state.
	/// </summary>
	void Start()
	{
		savedIndex = PlayerPrefs.GetInt("LanguageSelected");

		if(PlayerPrefs.GetInt("LanguageSelected") == 0)
		{
			LanguageTxt.text = Languages[0];
			SelectionGlow_Set(0);

		}
		else if (PlayerPrefs.GetInt("LanguageSelected") == 1)
		{
			LanguageTxt.text = Languages[1];
			SelectionGlow_Set(1);


		}
		else if (PlayerPrefs.GetInt("LanguageSelected") == 2)
		{
			LanguageTxt.text = Languages[2];
			SelectionGlow_Set(2);


		}
		else if (PlayerPrefs.GetInt("LanguageSelected") == 3)
		{
			LanguageTxt.text = Languages[3];
			SelectionGlow_Set(3);


		}

		else if (PlayerPrefs.GetInt("LanguageSelected") == 4)
		{
			LanguageTxt.text = Languages[4];
			SelectionGlow_Set(4);


		}
		
	}

	/// <summary>
	/// Turns on only the marker at index no and turns off every other one. A value outside the
	/// array's range leaves them all off.
	/// </summary>
	void SelectionGlow_Set(int no)
	{
		for(int a = 0; a < GlowSelection.Length; a ++)
		{
			if(no == a)
			{
				GlowSelection[a].SetActive(true);

			}
			else
			{
				GlowSelection[a].SetActive(false);
			}
		}
	}


	void Update()
	{

	}

	void ApplyingNow(int no)
	{

		SetLanguage.Instance._Language = Languages[no];
		SetLanguage.Instance.ApplyLanguage();

		PlayerPrefs.SetInt("LanguageSelected", no);
	}

	public void Englishlang()
	{
		ApplyingNow(0);
	}


	public void Russianlang()
	{
		ApplyingNow(1);
	}

	public void Japaneselang()
	{
		ApplyingNow(2);
	}


	public void Chineselang()
	{
		ApplyingNow(3);
	}

	public void Arabiclang()
	{
		ApplyingNow(4);
	}


	/// <summary>
	/// Sets the label, then routes i through its per-language method to ApplyingNow(i). An i with
	/// no branch changes only the label.
	/// </summary>
	public void SetLang(int i)
	{
		LanguageTxt.text = Languages[i];

		if(i == 0)
		{
			Englishlang();
		}
		else if (i == 1)
		{
			Russianlang();
		}
		else if (i == 2)
		{
			Japaneselang();
		}
		else if (i == 3)
		{
			Chineselang();
		}
		else if (i == 4)
		{
			Arabiclang();
		}
	}


}
