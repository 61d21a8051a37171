/*
 * Plays a short walk cutscene. On enable it shows VideoCam, hides the RCC canvas and starts
 * walking. Each physics step moves the object forward while the camera tracks it. After 3 seconds
 * it shows the canvas again and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class M6_Video : MonoBehaviour
{

    public Animation MyAnim;
    public Camera VideoCam;
    void OnEnable()
    {
        VideoCam.gameObject.SetActive(true);
        Get_PlayerCar.Instance.RCC_Canvas.SetActive(false);
        MyAnim.CrossFade("Walk");
        StartCoroutine("AfterSec");
    }

    void Start()
    {

    }

    void FixedUpdate()
    {
        transform.Translate(0f, 0f, Time.deltaTime * 1f);
        VideoCam.transform.LookAt(transform);
    }
    IEnumerator AfterSec()
    {
        yield return new WaitForSeconds(3f);
        Get_PlayerCar.Instance.RCC_Canvas.SetActive(true);
        gameObject.SetActive(false);
        StopCoroutine("AfterSec");
    }

}
