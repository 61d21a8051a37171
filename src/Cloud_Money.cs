using UnityEngine;
using UnityEngine.UI;

public class Cloud_Money : MonoBehaviour
{
	public Text MyMoney;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
		// Re-read every frame so saved changes show up in MyMoney; a missing key yields 0.
		CloudVariables.Money_Paisa_F = PlayerPrefs.GetInt("Money_Paisa");
		MyMoney.text = CloudVariables.Money_Paisa_F.ToString();
	}
}
