// The host's part of the PlayArea scene: builds the objects mission 13 reaches, with the fields
// the scene would give them, runs the player loop, and plays mission 13 from a fresh install as
// a player would. Everything printed is read from what the game's scripts did.
using System;
using UnityEngine;
using UnityEngine.UI;

// Mission_Stuff first: the zone trigger reads it in Awake.
var stuff = Add<Mission_Stuff>("Mission_Stuff");
var ui = Obj("MainCanvas");
stuff.Money_Paisa = Add<Text>("Money_Txt", ui);
stuff.Anim_txt = Add<Text>("MoneyAnim_Txt", ui);
stuff.timerLabel = Add<Text>("Timer_Txt", ui);
stuff.timerLabel.gameObject.SetActive(false);
stuff.Arrow = Obj("Arrow", null, false);
stuff.Money_Anim = Obj("Money_Anim", ui, false);
stuff.YouWin_Alert = Obj("YouWin_Alert", null, false);
stuff.TimeLeft_Alert = Obj("TimeLeft_Alert", null, false);
var oldSet = Obj("Missions_Old");
stuff.SetMissionSeq = new[] { new Mission_Stuff.SetOfMission { OldMission = oldSet, NewMissions = Obj("Missions_New", null, false) } };
int[] timers = { 180, 240, 300, 240, 300, 300, 360, 300, 400, 300, 300, 240, 150, 300, 420, 360, 300, 360, 240, 360 };
int[] rewards = { 1000, 2500, 2000, 3000, 2500, 3500, 4000, 8000, 4500, 3500, 3000, 5000, 2500, 5550, 6000, 7000, 6500, 7500, 3000, 9000 };
stuff.dataArray = new Mission_Stuff.Mission_Time[20];
for (int i = 0; i < stuff.dataArray.Length; i++)
    stuff.dataArray[i] = new Mission_Stuff.Mission_Time { Mission = Host.Prefab("Mission_" + (i + 1)), Timer = timers[i], Reward_Amnt = rewards[i] };
// Mission 13's prefab: the boyfriend, and the girlfriend's place whose camera shows the meeting.
var m13 = stuff.dataArray[12].Mission;
Add<CapsuleCollider>("BF123", m13);
var home = Add<Mis_13>("GF_Home", m13);
home.gameObject.AddComponent<BoxCollider>().isTrigger = true;
home.Cam = Obj("Meet_Cam", home.gameObject, false);
home.Cam.AddComponent<Camera>();
var meet = home.Cam.AddComponent<EnaDesCanvs>();
meet.Mis_13 = meet.MainCanVas = true;

Add<NextScene>("NextScene");
Add<ResetVars>("ResetVars");
var ads = Add<Ads_Display>("Ads_Display");
ads.Stamina_Panel = Obj("Stamina_Panel", null, false);
ads.Health_Panel = Obj("Health_Panel", null, false);
ads.CarHealth_Panel = Obj("CarHealth_Panel", null, false);
ads.Time_Panel = Obj("Time_Panel", null, false);

var chats = Add<Missions_Chats>("Missions_Chats");
var talks = Obj("Before_Talks", null, false);
var writer = Add<Write_Auto>("Write_Auto");
writer.Chat_Txt = Add<Text>("Chat_Txt", talks);
writer.Show_ContBtn = Obj("Continue_Btn", talks, false);

var player = Add<Activating_Mission>("Bella");
player.tag = "Player";
player.gameObject.AddComponent<CapsuleCollider>();
player.Before_Talks = talks;
player.CallingChats = chats;
var cars = Add<Get_PlayerCar>("Get_PlayerCar");
cars.MainPlayer = player.gameObject;
cars.Active_Missn = player;
cars.Player_MainCam = Add<Camera>("Player_MainCam").gameObject;
cars.MainCanvas = ui;
cars.CFCanvas = Add<Canvas>("CF_Canvas").gameObject;
cars.RCC_Camera = Obj("RCC_Camera", null, false);
cars.RCC_Camera_sc = cars.RCC_Camera.AddComponent<RCC_Camera>();
cars.RCC_Canvas = Obj("RCC_Canvas", null, false);
Add<CanVas_OverLap>("CanVas_OverLap").Cf_CanVsObj = cars.CFCanvas.GetComponent<Canvas>();
var zone = Add<BoxCollider>("Zone_M7", oldSet);
zone.isTrigger = true;
zone.tag = "M7";

Host.Run(3.5f);
Console.WriteLine($"Money before: {PlayerPrefs.GetInt("Money_Paisa")} (label {stuff.Money_Paisa.text}), M7 {PlayerPrefs.GetInt("M7")}");

// The player walks into zone M7, and clicks continue after each line is typed.
player.SendMessage("OnTriggerEnter", zone);
while (talks.activeSelf)
{
    while (!writer.Show_ContBtn.activeSelf) Host.Frame();
    Console.WriteLine("Dialogue: " + writer.Chat_Txt.text);
    writer.Continue_Chat();
    Host.Frame();
}
var mission = GameObject.Find("Mission_13(Clone)");
Console.WriteLine($"Mission {ResetVars.Instance.My_No} started: {mission.name}, running {Mission_Stuff.misn_running}, timer {stuff.timerLabel.text}");

// The objective: after a drive across town, the boyfriend reaches his girlfriend's place.
Host.Run(40f);
mission.GetComponentInChildren<Mis_13>().SendMessage("OnTriggerEnter", mission.transform.Find("BF123").GetComponent<Collider>());
Host.Run(10.1f);
Console.WriteLine($"Completed: YouWin {stuff.YouWin_Alert.activeSelf}, reward {stuff.Anim_txt.text}, running {Mission_Stuff.misn_running}, time scale {Time.timeScale}");

// The player closes the win alert (its button resumes the game); the money label catches up.
NextScene.Instance.ResumeGame();
Host.Run(1.5f);
Console.WriteLine($"Money after: {PlayerPrefs.GetInt("Money_Paisa")} (label {stuff.Money_Paisa.text})");
Console.WriteLine($"Progress: M7 {PlayerPrefs.GetInt("M7")}, Final_Level_1_20 {PlayerPrefs.GetInt("Final_Level_1_20")}, LevelSkills {PlayerPrefs.GetInt("LevelSkills")}");

static GameObject Obj(string name, GameObject parent = null, bool active = true)
{
    var go = new GameObject(name);
    if (parent != null) go.transform.SetParent(parent.transform, false);
    go.SetActive(active);
    return go;
}

static T Add<T>(string name, GameObject parent = null) where T : Component
{
    return Obj(name, parent).AddComponent<T>();
}
