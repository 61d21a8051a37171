using UnityEngine;

/// <summary>
/// Singleton for the web rope. The ThrowRope button, while the camera's ray hits something, starts
/// the pull: allow_to_move stays true and the player moves toward RayCast_Camera.Hit_Point until
/// it is within Stop_Distance of it.
/// </summary>
public class Throw_Rope : MonoBehaviour
{
    private static Throw_Rope instance = null;
    public static Throw_Rope Instance
    {
        get
        {
            return instance;
        }
    }

    public static bool allow_to_move = false;

    /// <summary>
    /// Speed lines, shown while the rope pulls.
    /// </summary>
    public GameObject SpeedMotion;
    /// <summary>
    /// The body that is pulled; this object when not set.
    /// </summary>
    public Transform Player;
    public float Pull_Speed = 40f;
    public float Stop_Distance = 2f;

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

    void Start()
    {
        allow_to_move = false;
        if (Player == null)
        {
            Player = transform;
        }
    }

    void Update()
    {
        if (ControlFreak2.CF2Input.GetButtonDown("ThrowRope") && !allow_to_move && RayCast_Camera.Hit_Found)
        {
            allow_to_move = true;
            SpeedMotion.SetActive(true);
        }

        if (allow_to_move)
        {
            Player.position = Vector3.MoveTowards(Player.position, RayCast_Camera.Hit_Point, Pull_Speed * Time.deltaTime);
            if (Vector3.Distance(Player.position, RayCast_Camera.Hit_Point) <= Stop_Distance)
            {
                allow_to_move = false;
                SpeedMotion.SetActive(false);
            }
        }
    }
}
