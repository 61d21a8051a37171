/*
 * Singleton that hides and restores one of two canvases. If Get_PlayerCar's MainPlayer is active
 * in the hierarchy, Cf_CanVsObj is toggled through its enabled flag. Otherwise RCC_Canvas is
 * toggled through SetActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanVas_OverLap : MonoBehaviour
{
     public static CanVas_OverLap instance = null;
     public Canvas Cf_CanVsObj;
     public static CanVas_OverLap Instance {get { return instance; }}

     void Awake ()
    {
         // A second instance destroys its own GameObject, so the first one stays in instance.
         if (instance != null && instance != this)
         {
            Destroy(gameObject);
           
         }
         else
         {
             instance = this;
             
         }
    } 


	// Use this for initialization
	void Start ()
    {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Close_ExtraCnVs()
    {
        if (Get_PlayerCar.Instance.MainPlayer.activeInHierarchy)
        {
            Cf_CanVsObj.enabled = false;
        }
        else
        {
            Get_PlayerCar.Instance.RCC_Canvas.SetActive(false);
        }
        
    }


    public void Reset_ExtraCnVs()
    {
        if (Get_PlayerCar.Instance.MainPlayer.activeInHierarchy)
        {
            Cf_CanVsObj.enabled = true;
        }
        else
        {
            Get_PlayerCar.Instance.RCC_Canvas.SetActive(true);
        }

        


    }
}
