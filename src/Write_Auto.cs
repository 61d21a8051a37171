using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Singleton that types the mission dialogue. When a line is done the continue button shows; its
/// handler, Continue_Chat, moves the dialogue to the next stage.
/// </summary>
public class Write_Auto : MonoBehaviour
{
    public static Write_Auto instance = null;
    public static Write_Auto Instance
    {
        get
        {
            return instance;
        }
    }

    public Text Chat_Txt;
    public GameObject Show_ContBtn;
    /// <summary>
    /// Seconds between letters.
    /// </summary>
    public float Letter_Delay = 0.03f;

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
    /// Types the story into Chat_Txt one letter at a time, then shows the continue button.
    /// </summary>
    public IEnumerator PlayText(string story)
    {
        Chat_Txt.text = "";
        foreach (char letter in story)
        {
            Chat_Txt.text += letter;
            yield return new WaitForSeconds(Letter_Delay);
        }
        Show_ContBtn.SetActive(true);
    }

    /// <summary>
    /// The continue button: the next stage is asked for, so after the last line the mission starts
    /// (Missions_Chats then sets the stage back to 1).
    /// </summary>
    public void Continue_Chat()
    {
        Missions_Chats.WriteNxt++;
        Missions_Chats.Instance.MissionsChats();
    }
}
