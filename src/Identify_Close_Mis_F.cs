/*
 * Drives one mission icon from its object name: Start reads the mission number from the name, and
 * Update hides the whole object once the PlayerPrefs value stored under that name reaches 2. While
 * a mission runs, an icon is shown only if its number matches the running mission given by
 * ResetVars.My_No; outside missions every icon is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Identify_Close_Mis_F : MonoBehaviour
{
    public int AlloCated_No;
    public Image My_Icon;
    public bool myStatus_Show;

	// Use this for initialization
	void Start ()
	{
        // The loop keeps the last match and runs up to 10, so "M10", which also contains "M1",
        // yields 10.
        for (int i = 0; i <= 10; i++)
        {
            if (transform.name.Contains("M" + i))
            {
                AlloCated_No = i;
            }

        }
        My_Icon = GetComponent<Image>();
    }

    void Update()
    {
        // GetInt returns 0 for a name that was never saved, so the icon stays until its key is set
        // to 2 or more.
        if (PlayerPrefs.GetInt(transform.name) >= 2)
        {
            gameObject.SetActive(false);
        }
        if (Mission_Stuff.misn_running)
        {
            // Each icon covers two mission numbers: My_No 2k-1 and 2k both select icon k, so My_No
            // 7 or 8 shows only icon 4. A My_No outside 1 to 20 matches no block, and the icons
            // keep whatever state they had.
            if (ResetVars.Instance.My_No == 1 || ResetVars.Instance.My_No == 2)
            {
                if (AlloCated_No == 1)
                    My_Status(true);
                else
                    My_Status(false);
            }
            if (ResetVars.Instance.My_No == 3 || ResetVars.Instance.My_No == 4)
            {
                if (AlloCated_No == 2)
                    My_Status(true);
                else
                    My_Status(false);
            }
            if (ResetVars.Instance.My_No == 5 || ResetVars.Instance.My_No == 6)
            {
                if (AlloCated_No == 3)
                    My_Status(true);
                else
                    My_Status(false);
            }
            if (ResetVars.Instance.My_No == 7 || ResetVars.Instance.My_No == 8)
            {
                if (AlloCated_No == 4)
                    My_Status(true);
                else
                    My_Status(false);
            }
            if (ResetVars.Instance.My_No == 9 || ResetVars.Instance.My_No == 10)
            {
                if (AlloCated_No == 5)
                    My_Status(true);
                else
                    My_Status(false);
            }
            if (ResetVars.Instance.My_No == 11 || ResetVars.Instance.My_No == 12)
            {
                if (AlloCated_No == 6)
                    My_Status(true);
                else
                    My_Status(false);
            }
            if (ResetVars.Instance.My_No == 13 || ResetVars.Instance.My_No == 14)
            {
                if (AlloCated_No == 7)
                    My_Status(true);
                else
                    My_Status(false);
            }
            if (ResetVars.Instance.My_No == 15 || ResetVars.Instance.My_No == 16)
            {
                if (AlloCated_No == 8)
                    My_Status(true);
                else
                    My_Status(false);
            }
            if (ResetVars.Instance.My_No == 17 || ResetVars.Instance.My_No == 18)
            {
                if (AlloCated_No == 9)
                    My_Status(true);
                else
                    My_Status(false);
            }
            if (ResetVars.Instance.My_No == 19 || ResetVars.Instance.My_No == 20)
            {
                if (AlloCated_No == 10)
                    My_Status(true);
                else
                    My_Status(false);
            }

        }
        else
        {
            My_Status(true);
        }
    }
    /// <summary>
    /// Writes enabled only when the value differs, so frames that repeat the same state leave the
    /// Image untouched.
    /// </summary>
    void My_Status(bool b_Status)
    {
        if (My_Icon.enabled != b_Status)
            My_Icon.enabled = b_Status;
    }

}
