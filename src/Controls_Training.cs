/*
 * Runs a twelve-step guided tour of the touch controls while the "Training" PlayerPrefs value is
 * 0. FixedUpdate schedules Trained_1. Each Trained_N shows one step: it plays that control's
 * highlight Animator, enables only the matching real control, hides its duplicate overlay and
 * shows a text. FixedUpdate then polls for the press or the Next tap, stops the highlight and
 * schedules the next Trained_N two seconds later. Steps 1 to 6 wait for a real control; steps 7 to
 * 12 wait only for Next. The last step, or the Skip button, calls SkipTraining, which restores
 * every control.
 */
using UnityEngine;
using ControlFreak2;
using UnityEngine.UI;
using I2.Loc;

public class Controls_Training : MonoBehaviour
{

    /// <summary>
    /// Index k is the highlight for step k+1. Steps 1 to 12 use indexes 0 to 11, so at least twelve
    /// Animators are needed.
    /// </summary>
    public Animator[] CF_Anims;
    public GameObject[] Other_Obj;
    public TouchJoystick CF_JoyStick;
    public TouchButton[] CF_TouchBtns;
    /// <summary>
    /// Overlays over the real controls. Step k+1 hides index k, up to index 7, which steps 8 to 12
    /// all share.
    /// </summary>
    public GameObject[] CF_Duplicate;
    /// <summary>
    /// Each Trained_N checks StartTraining, so clearing it turns any call already scheduled into a
    /// no-op. The allow flag makes the start fire only once.
    /// </summary>
    private bool StartTraining;
    private bool allow;
    public GameObject InstructionWindow;
    public Text InstructTXT;
    private string str;
    public GameObject Dup_CF, RightHandWpn, Ins_Tmp;
    public GameObject SkipBtn;
    public Text NextTxt;

    // For Checking Steps
    private bool Step1, Step2, Step3, Step4, Step5, Step6, Step7, Step8, Step9, Step10, Step11, Step12;
    /// <summary>
    /// Set by GoNext and used by at most one step block in the FixedUpdate that follows.
    /// </summary>
    private bool NextPlz;

    void Start()
    {
        allow = true;
    }

    void FixedUpdate()
    {
        // A missing "Training" key reads as 0, so a fresh install starts the tour. Setting allow
        // to false keeps Trained_1 from being scheduled on every physics tick.
        if (PlayerPrefs.GetInt("Training") == 0 && allow)
        {
            StartTraining = true;
            Invoke("Trained_1", 1.5f);
            allow = false;
        }

        // If another script sets "Training" to non-zero during the tour, clearing StartTraining
        // makes the pending Trained_N calls do nothing.
        if (PlayerPrefs.GetInt("Training") != 0 && !allow && StartTraining)
        {
            StartTraining = false;
            allow = true;
        }

        #region "All Inputs "

        // Steps 1 to 6 move on, once shown, by a real press of the highlighted control or by Next.
        // Each block clears its own step flag and NextPlz, so one tap triggers only one step.
        if (Step1 && (CF_JoyStick.Pressed() || NextPlz))
        {
            // Disabling the Animator freezes the control at whatever scale the highlight reached,
            // so SetNormalSize puts it back to scale one.
            Cf_Anim_Play(0, false);
            SetNormalSize(CF_Anims[0].gameObject);
            // Only one step flag is true at a time, because the next one is set only after this
            // two-second delay.
            Invoke("Trained_2", 2f);
            Step1 = false;
            NextPlz = false;
        }

        if (Step2 && (CF_TouchBtns[0].Pressed() || NextPlz))
        {
            Cf_Anim_Play(1, false);
            SetNormalSize(CF_Anims[1].gameObject);
            Invoke("Trained_3", 2f);
            Step2 = false;
            NextPlz = false;
        }

        if (Step3 && (CF_TouchBtns[1].Pressed() || NextPlz))
        {
            Cf_Anim_Play(2, false);
            SetNormalSize(CF_Anims[2].gameObject);
            Invoke("Trained_4", 2f);
            Step3 = false;
            NextPlz = false;
        }

        if (Step4 && (CF_TouchBtns[2].Pressed() || NextPlz))
        {
            Cf_Anim_Play(3, false);
            SetNormalSize(CF_Anims[3].gameObject);
            Invoke("Trained_5", 2f);
            Step4 = false;
            NextPlz = false;
        }

        if (Step5 && (CF_TouchBtns[3].Pressed() || NextPlz))
        {
            Cf_Anim_Play(4, false);
            SetNormalSize(CF_Anims[4].gameObject);
            Invoke("Trained_6", 2f);
            Step5 = false;
            NextPlz = false;
        }

        if (Step6 && (CF_TouchBtns[4].Pressed() || NextPlz))
        {
            Cf_Anim_Play(5, false);
            SetNormalSize(CF_Anims[5].gameObject);
            Invoke("Trained_7", 2f);
            Step6 = false;
            NextPlz = false;
        }

        // From here on the steps point at on-screen displays rather than buttons, so only Next
        // moves them on.
        if ((Step7 && NextPlz))
        {
            Cf_Anim_Play(6, false);
            SetNormalSize(CF_Anims[6].gameObject);
            Invoke("Trained_8", 2f);
            Step7 = false;
            NextPlz = false;
        }

        if ((Step8 && NextPlz))
        {
            Cf_Anim_Play(7, false);
            SetNormalSize(CF_Anims[7].gameObject);
            Invoke("Trained_9", 2f);
            Step8 = false;
            NextPlz = false;
        }

        if ((Step9 && NextPlz))
        {
            Cf_Anim_Play(8, false);
            SetNormalSize(CF_Anims[8].gameObject);
            Invoke("Trained_10", 2f);
            Step9 = false;
            NextPlz = false;
        }

        if ((Step10 && NextPlz))
        {
            Cf_Anim_Play(9, false);
            SetNormalSize(CF_Anims[9].gameObject);
            Invoke("Trained_11", 2f);
            Step10 = false;
            NextPlz = false;
        }

        if ((Step11 && NextPlz))
        {
            Cf_Anim_Play(10, false);
            SetNormalSize(CF_Anims[10].gameObject);
            Invoke("Trained_12", 2f);
            Step11 = false;
            NextPlz = false;
        }

        if ((Step12 && NextPlz))
        {
            // There is no Trained_13. The last step hands over to SkipTraining, which ends the
            // tour and restores the controls.
            Cf_Anim_Play(11, false);
            SetNormalSize(CF_Anims[11].gameObject);
            Step12 = false;
            NextPlz = false;

            // For Finising
            SkipTraining();
        }

        // A Next tap while no step is shown is dropped, so it cannot advance the step that follows.
        NextPlz = false;

        #endregion
    }

    void Trained_1()
    {
        // After a skip this body is bypassed, but the CancelInvoke below still runs.
        if (StartTraining)
        {
            #region "Training 1 "

            // To Activate All controls
            Dup_CF.SetActive(true);
            // The weapon button and every Other_Obj are hidden for the first six steps.
            RightHandWpn.SetActive(false);
            Another_Set_Reset(false);

            // To inc Step
            Step1 = true;

            // For Cf_Anim
            Cf_Anim_Play(0, true);


            // No index matches -1, so every touch button is disabled. The joystick stays enabled,
            // so in step 1 it is the only live control.
            CF_OriginalCntrls(-1, false);
            // Hides duplicate 0, the overlay over the joystick, and shows the other overlays.
            CF_DuplicateCntrls(0, false);


            SetText(1);

            #endregion
        }

        // This also clears any other pending Trained_1 call, so a step cannot be shown twice.
        CancelInvoke("Trained_1");
    }

    void Trained_2()
    {
        if (StartTraining)
        {
            #region "Training 2 "

            // To inc Step
            Step2 = true;
            // For Cf_Anim
            Cf_Anim_Play(1, true);

            // The joystick object stays hidden from step 2 until SkipTraining shows it again.
            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            CF_OriginalCntrls(0, false);
            // The call above leaves only CF_TouchBtns[0] enabled, which is the button Step2 polls.
            // The overlay at index 1 is lifted from it here.
            CF_DuplicateCntrls(1, false);


            SetText(2);

            #endregion
        }

        CancelInvoke("Trained_2");
    }

    void Trained_3()
    {
        if (StartTraining)
        {
            #region "Training 3 "

            // To inc Step
            Step3 = true;
            // For Cf_Anim
            Cf_Anim_Play(2, true);


            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            CF_OriginalCntrls(1, false);
            CF_DuplicateCntrls(2, false);


            SetText(3);

            #endregion
        }

        CancelInvoke("Trained_3");
    }

    void Trained_4()
    {
        if (StartTraining)
        {
            #region "Training 4 "

            // To inc Step
            Step4 = true;
            // For Cf_Anim
            Cf_Anim_Play(3, true);


            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            CF_OriginalCntrls(2, false);
            CF_DuplicateCntrls(3, false);


            SetText(4);

            #endregion
        }

        CancelInvoke("Trained_4");
    }

    void Trained_5()
    {
        if (StartTraining)
        {
            #region "Training 5 "

            // To inc Step
            Step5 = true;
            // For Cf_Anim
            Cf_Anim_Play(4, true);


            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            CF_OriginalCntrls(3, false);
            CF_DuplicateCntrls(4, false);

            SetText(5);

            #endregion
        }

        CancelInvoke("Trained_5");

    }

    void Trained_6()
    {
        if (StartTraining)
        {
            #region "Training 6 "

            // To inc Step
            Step6 = true;

            // For Cf_Anim
            Cf_Anim_Play(5, true);


            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            CF_OriginalCntrls(4, false);
            CF_DuplicateCntrls(5, false);


            SetText(6);

            #endregion
        }

        CancelInvoke("Trained_6");
    }

    void Trained_7()
    {
        if (StartTraining)
        {
            #region "Training 7 "

            // To inc Step
            Step7 = true;
            // For Cf_Anim
            Cf_Anim_Play(6, true);


            CF_JoyStick.gameObject.SetActive(false);
            // The weapon button comes back for step 7, which describes it.
            RightHandWpn.SetActive(true);


            // Deactivating other things
            AnotherObj(0, false);
            // The call above shows only Other_Obj[0] and hides the rest of Other_Obj.
            CF_OriginalCntrls(5, false);
            CF_DuplicateCntrls(6, false);

            SetText(7);
            #endregion
        }

        CancelInvoke("Trained_7");
    }

    void Trained_8()
    {
        if (StartTraining)
        {
            #region "Training 8 "

            // To inc Step
            Step8 = true;
            // For Cf_Anim
            Cf_Anim_Play(7, true);

            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            AnotherObj(2, false);
            // The call above shows only Other_Obj[2]. Steps 8 to 12 reuse this same layout and
            // differ only in their animation and text.
            CF_OriginalCntrls(-1, false);
            CF_DuplicateCntrls(7, false);

            SetText(8);

            #endregion
        }

        CancelInvoke("Trained_8");
    }

    void Trained_9()
    {
        if (StartTraining)
        {
            #region "Training 9 "

            // To inc Step
            Step9 = true;
            // For Cf_Anim
            Cf_Anim_Play(8, true);


            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            AnotherObj(2, false);
            CF_OriginalCntrls(-1, false);
            CF_DuplicateCntrls(7, false);

            SetText(9);

            #endregion
        }

        CancelInvoke("Trained_9");
    }

    void Trained_10()
    {
        if (StartTraining)
        {
            #region "Training 10 "

            // To inc Step
            Step10 = true;
            // For Cf_Anim
            Cf_Anim_Play(9, true);
            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            AnotherObj(2, false);
            CF_OriginalCntrls(-1, false);
            CF_DuplicateCntrls(7, false);

            SetText(10);

            #endregion
        }

        CancelInvoke("Trained_10");
    }

    void Trained_11()
    {
        if (StartTraining)
        {
            #region "Training 11 "

            // To inc Step
            Step11 = true;
            // For Cf_Anim
            Cf_Anim_Play(10, true);

            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            AnotherObj(2, false);
            CF_OriginalCntrls(-1, false);
            CF_DuplicateCntrls(7, false);

            SetText(11);

            #endregion
        }

        CancelInvoke("Trained_11");
    }

    void Trained_12()
    {
        if (StartTraining)
        {
            #region "Training 12 "

            // To inc Step
            Step12 = true;


            // For Cf_Anim
            Cf_Anim_Play(11, true);

            CF_JoyStick.gameObject.SetActive(false);

            // Deactivating other things
            AnotherObj(2, false);
            CF_OriginalCntrls(-1, false);
            CF_DuplicateCntrls(7, false);

            // On the last step Skip is hidden, and the Next label reads "FINISH" with the term
            // "FINISHED", because this Next tap ends the tour.
            SkipBtn.SetActive(false);
            NextTxt.text = "FINISH";
            NextTxt.GetComponent<Localize>().SetTerm("FINISHED");
            SetText(12);

            #endregion
        }

        CancelInvoke("Trained_12");
    }

    // Do Some Checks To Activate And Dactive
    void Cf_Anim_Play(int no, bool b)
    {
        // This switches the Animator component itself on or off, which starts or freezes the
        // highlight.
        CF_Anims[no].enabled = b;
    }
    void AnotherObj(int no, bool b)
    {
        // With b false, only Other_Obj[no] is shown. An index that is out of range hides them all.
        for (int i = 0; i < Other_Obj.Length; i++)
        {
            if (i != no)
            {
                Other_Obj[i].SetActive(b);
            }
            else
            {
                Other_Obj[i].SetActive(!b);
            }
        }
    }
    void CF_OriginalCntrls(int no, bool b)
    {
        // With b false, only CF_TouchBtns[no] stays enabled. With -1, every button gets b.
        for (int i = 0; i < CF_TouchBtns.Length; i++)
        {
            if (i != no)
            {
                CF_TouchBtns[i].enabled = b;
            }
            else
            {
                CF_TouchBtns[i].enabled = !b;
            }
        }
    }
    void CF_DuplicateCntrls(int no, bool b)
    {
        // This is the reverse of the two methods above: index no gets b and the rest get !b. So
        // (no, false) hides one overlay and shows the others.
        for (int i = 0; i < CF_Duplicate.Length; i++)
        {
            if (i == no)
            {
                CF_Duplicate[i].SetActive(b);
            }
            else
            {
                CF_Duplicate[i].SetActive(!b);
            }
        }
    }

    void SetText(int no)
    {
        InstructionWindow.SetActive(true);
        // This replays the named clip on Ins_Tmp's Animation component each time a step's text
        // appears.
        Ins_Tmp.GetComponent<Animation>().Play("aaaaaaa");

        // A static flag on Extra_Sounds, set each time a step's text is shown.
        Extra_Sounds.PopUping = true;
        switch (no)
        {

            case 1:
                // Language 0 uses the line-broken layout and any other value uses a single line.
                // Case 6 uses the same text for both.
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "Use This For\n\nMovement.";
                }
                else
                {
                    str = "Use This For Movement.";
                }
                AssignStr(str);
                break;
            case 2:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "Use this Button\n\nFor Fight And Fire.";
                }
                else
                {
                    str = "Use this Button For Fight And Fire.";
                }
                AssignStr(str);
                break;
            case 3:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "Using this Button\n\nYou Can Zoom\n\nIn/Out.";
                }
                else
                {
                    str = "Using this Button You Can Zoom In/Out.";
                }
                AssignStr(str);
                break;
            case 4:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "Use For Jump If\n\nDouble Tap Then\n\nTake Long Jump.";
                }
                else
                {
                    str = "Use For Jump If Double Tap Then Take Long Jump.";
                }
                AssignStr(str);
                break;
            case 5:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "Use For Stick To\n\nBuilding Or Pull\n\nMovable Objects.";
                }
                else
                {
                    str = "Use For Stick To Building Or Pull Movable Objects.";
                }
                AssignStr(str);
                break;
            case 6:

                str = "Use For Power Kick.";

                AssignStr(str);
                break;
            case 7:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "Shows Active\n\nWeapon And Change\n\nWeapon if Any.";
                }
                else
                {
                    str = "Shows Active Weapon And Change Weapon if Any.";
                }
                AssignStr(str);
                break;
            case 8:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "Use This To Pause\n\nGame.";
                }
                else
                {
                    str = "Use This To Pause Game.";
                }
                AssignStr(str);
                break;
            case 9:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "This is Your\n\nStamina-Bar";
                }
                else
                {
                    str = "This is Your Stamina";
                }
                AssignStr(str);
                break;
            case 10:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "This is Your\n\nHealth-Bar";
                }
                else
                {
                    str = "This is Your HealthBar";
                }
                AssignStr(str);
                break;
            case 11:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "This is Your Police\n\nAlert";
                }
                else
                {
                    str = "This is Your Police Alert";
                }
                AssignStr(str);
                break;
            case 12:
                if (PlayerPrefs.GetInt("LanguageSelected") == 0)
                {
                    str = "This is Your\n\nMoney";
                }
                else
                {
                    str = "This is Your Money";
                }

                AssignStr(str);
                break;


        }
    }

    private void AssignStr(string str)
    {
        // The English sentence is passed as the Localize term as well as the text, so each layout
        // of a sentence is its own term.
        InstructTXT.text = str;
        InstructTXT.GetComponent<Localize>().SetTerm(str);
    }

    void StopAnim()
    {

        CancelInvoke("StopAnim");
    }

    void SetNormalSize(GameObject MyObj)
    {
        // Only the scale is reset. Position and rotation keep whatever the frozen Animator left.
        MyObj.GetComponent<RectTransform>().localScale = Vector3.one;
    }

    void Another_Set_Reset(bool b)
    {
        // Called with false at step 1 and with true by SkipTraining.
        for (int i = 0; i < Other_Obj.Length; i++)
        {
            Other_Obj[i].SetActive(b);
        }
    }


    // next is called from button
    public void GoNext()
    {
        // Hooked to the UI Next button. FixedUpdate clears the flag at the end of every tick, so a
        // tap only counts if a step is waiting at that moment.
        NextPlz = true;
    }

    // Skip Training
    public void SkipTraining()
    {
        // The "Training" key is not changed here, and allow stays false, so the tour does not
        // restart during this run.
        StartTraining = false;
        Dup_CF.SetActive(false);
        RightHandWpn.SetActive(true);
        InstructionWindow.SetActive(false);

        // Every highlight is stopped and rescaled, because a skip can happen in the middle of any
        // step.
        for (int i = 0; i < CF_Anims.Length; i++)
        {
            Cf_Anim_Play(i, false);
            SetNormalSize(CF_Anims[i].gameObject);

        }

        Another_Set_Reset(true);
        CF_JoyStick.enabled = true;
        CF_JoyStick.gameObject.SetActive(true);
        // -1 matches no index, so every touch button is enabled again.
        CF_OriginalCntrls(-1, true);
    }
}
