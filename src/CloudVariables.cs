/*
 * Holds shared player progress as static fields, grouped into level and city progress, car and bus
 * status, skill values, a challenge value and riddle values. Because they are static, each value
 * exists once for the whole program, apart from any instance of this component. Each value starts
 * at zero until something assigns it.
 */
using UnityEngine;

public class CloudVariables : MonoBehaviour
{
    //Player_Level
    public static int XP;
    public static int Coins;
    public static int Total_KM;
    /// <summary>
    /// Total_Seconds is a float, unlike the integer progress counters around it.
    /// </summary>
    public static float Total_Seconds;
    public static int Level;
    /// <summary>
    /// One level value per city, six in all.
    /// </summary>
    public static int City_1_Level;
    public static int City_2_Level;
    public static int City_3_Level;
    public static int City_4_Level;
    public static int City_5_Level;
    public static int City_6_Level;

    //Player_Car_m 
    public static int Car_1_Status;
    /// <summary>
    /// With the field above, there are nine car status values, followed by five bus status values.
    /// </summary>
    public static int Car_2_Status;
    public static int Car_3_Status;
    public static int Car_4_Status;
    public static int Car_5_Status;
    public static int Car_6_Status;
    public static int Car_7_Status;
    public static int Car_8_Status;
    public static int Car_9_Status;
    public static int Bus_1_Status;
    public static int Bus_2_Status;
    public static int Bus_3_Status;
    public static int Bus_4_Status;
    public static int Bus_5_Status;

    //Player_Skills_m
    public static int ExtraHlth_F;
    public static int HlthRegenSpeed_F;
    /// <summary>
    /// Most skill values are ints, but StaminaIncSpeed_F and AttackSpeed_F are floats.
    /// </summary>
    public static float StaminaIncSpeed_F;
    public static int WeaponPower_F;
    public static float AttackSpeed_F;
    public static int PunchDamageAmnt_F;
    public static int CarSpeed_F;
    public static int CarTorque_F;
    public static int Gun1_F;
    public static int Gun2_F;
    public static int Gun3_F;
    public static int Gun4_F;
    public static int Gun5_F;
    public static int Gun6_F;
    public static int Money_Paisa_F;

    //Player_Challenge_m
    public static int LevelSkills_F;

    //Player_Riddle_m 
    public static int M1;
    /// <summary>
    /// With the field above, there are ten numbered values, M1 to M10, followed by
    /// Final_Level_1_20.
    /// </summary>
    public static int M2;
    public static int M3;
    public static int M4;
    public static int M5;
    public static int M6;
    public static int M7;
    public static int M8;
    public static int M9;
    public static int M10;
    public static int Final_Level_1_20; 

}
