using UnityEngine;

/// <summary>
/// A terrorist. Each gun hit takes the saved BulletDamage; at 0 it dies once, counts in
/// Mission_Stuff.TrrorKillCnt and lets Mission_Stuff check whether the mission is won.
/// </summary>
public class Shoot_AI : MonoBehaviour
{
    public int His_Health = 100;
    public bool Alive = true;
    public Animation MyAnim;

    public void Shoot_Gun()
    {
        // BulletDamage reads 0 if never stored, as for citizens.
        His_Health = His_Health - PlayerPrefs.GetInt("BulletDamage");
        if (His_Health <= 0 && Alive)
        {
            Alive = false;
            MyAnim.Play("Death");
            Mission_Stuff.TrrorKillCnt++;
            Mission_Stuff.Instance.Chk_Terror();
        }
    }
}
