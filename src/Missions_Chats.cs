/*
 * Plays the scripted conversation for whichever mission Activating_Mission flagged, then starts
 * that mission. MissionsChats finds the first set flag and the mission's saved progress (0 or 1)
 * and calls one of the dialogue methods m1 to m20, one pair per flag. The static WriteNxt counter
 * picks the step: lower values type a line through Write_Auto's PlayText coroutine, and the last
 * value calls Mission_Stuff.StartMission and sets WriteNxt back to 1. A single instance is kept
 * through the static Instance property, and CancelMission undoes a pending offer by clearing every
 * flag and re-arming the triggers.
 */
using UnityEngine;
using System.Collections;
 

public class Missions_Chats : MonoBehaviour {
	
	/// <summary>
	/// Shared step counter for the current conversation, starting at 1. Each dialogue method shows
	/// the line for this step, and its final step starts the mission and resets it to 1. Nothing in
	/// this class raises it, so the caller must increase it between MissionsChats calls.
	/// </summary>
	public static int WriteNxt=0;
	/// <summary>
	/// Line of text for the current step, handed to PlayText.
	/// </summary>
	string story;
	/// <summary>
	/// Enumerator from PlayText; it is started on Write_Auto's instance, so it runs with that
	/// object rather than this one.
	/// </summary>
	IEnumerator coro;
	
	/// <summary>
	/// Object that ResetPetrol re-enables ten seconds after the coroutine starts.
	/// </summary>
	public GameObject PetRolOld;
	public GameObject Talk_M10;
	
	/// <summary>
	/// Set true by Citizen_Go, and false by Citizen_Cant_Go and by Start.
	/// </summary>
	public static bool Can_Go = false;
	
	/// <summary>
	/// Set to 0 by Citizen_Go at the start of each attempt; this class never increases it.
	/// </summary>
	public static int Safe_Civic=0;
	
	/// <summary>
	/// Keypad object that Open_DoorAnim activates on the door named Locked.
	/// </summary>
	public GameObject Security_Lock;
	
	/// <summary>
	/// Backing field for the singleton; the first instance to wake keeps it.
	/// </summary>
	static Missions_Chats instance = null;
	public static Missions_Chats Instance{
		get{return instance;}
	}
	 
	 
	void Awake(){
		// A second copy destroys its whole GameObject and returns before it can replace the
		// existing instance.
		if(instance !=null && instance != this){
			Destroy(gameObject);
			return;
		}
		instance = this;
		
	}
	
	/// <summary>
	/// Static fields keep their values across scene loads, so Start puts the step counter and
	/// Can_Go back to their initial values.
	/// </summary>
	void Start () {
		WriteNxt=1;
		Can_Go=false;
	}
	
	/// <summary>
	/// Has to be run through StartCoroutine. WaitForSeconds uses scaled time, so the ten-second
	/// wait stalls while Time.timeScale is 0.
	/// </summary>
	public IEnumerator ResetPetrol(){
		
		yield return new WaitForSeconds(10.0f);
		
		PetRolOld.SetActive(true);
		StopCoroutine("ResetPetrol");
	}
	
	
	/// <summary>
	/// Restores normal time scale and re-enables the overlay canvas component that Calling_Strt
	/// disabled. Each attempt counts its rescued citizens from 0.
	/// </summary>
	public void Citizen_Go(){
		Time.timeScale=1;
		Can_Go=true;
		Safe_Civic=0;
		CanVas_OverLap.Instance.Cf_CanVsObj.enabled=true;
	}
	
	/// <summary>
	/// Only restores the time scale and clears Can_Go; unlike Citizen_Go, it leaves Safe_Civic and
	/// the overlay canvas as they are.
	/// </summary>
	public void Citizen_Cant_Go(){
		Time.timeScale=1;
		Can_Go=false;
	}
	
	/// <summary>
	/// Backs out of an offered mission: NotInterested hides the talk panel and restores both
	/// canvases, and then the triggers are re-armed.
	/// </summary>
	public void CancelMission(){
		Get_PlayerCar.Instance.Active_Missn.NotInterested();
		
		Activating_Mission.RestartMission=true;
		
		// Every flag is cleared because MissionsChats takes the first set flag in order 1 to 10,
		// so a stale flag would pick the wrong conversation next time.
		for(int a=0;a<Mission_Stuff.Instance.dataArray.Length;a++){
		Activating_Mission.M[a]=false;
		}
		// The next conversation starts again from its first line.
		WriteNxt=1;
	}
	
	/// <summary>
	/// Flags are checked from 1 to 10, and only the first set one is used. Its saved progress then
	/// picks the first-visit method on 0 or the return method on 1, so M[k] leads to m(2k-1) or
	/// m(2k). For example, M[3] set with a saved M3 of 1 runs m6, which ends with StartMission(6).
	/// Any other saved value plays nothing.
	/// </summary>
	public void MissionsChats(){
		// The continue button is hidden before each step runs.
		Write_Auto.instance.Show_ContBtn.SetActive(false);
		
		if(Activating_Mission.M[1]){
			if(PlayerPrefs.GetInt("M1")==0){m1();}
			else if(PlayerPrefs.GetInt("M1")==1){m2();}
		}else if(Activating_Mission.M[2]){
			if(PlayerPrefs.GetInt("M2")==0){m3();}
			else if(PlayerPrefs.GetInt("M2")==1){m4();}
		}else if(Activating_Mission.M[3]){
			if(PlayerPrefs.GetInt("M3")==0){m5();}
			else if(PlayerPrefs.GetInt("M3")==1){m6();}
		}else if(Activating_Mission.M[4]){
			if(PlayerPrefs.GetInt("M4")==0){m7();}
			else if(PlayerPrefs.GetInt("M4")==1){m8();}
		}else if(Activating_Mission.M[5]){
			if(PlayerPrefs.GetInt("M5")==0){m9();}
			else if(PlayerPrefs.GetInt("M5")==1){m10();}
		}else if(Activating_Mission.M[6]){
			if(PlayerPrefs.GetInt("M6")==0){m11();}
			else if(PlayerPrefs.GetInt("M6")==1){m12();}
		}else if(Activating_Mission.M[7]){
			if(PlayerPrefs.GetInt("M7")==0){m13();}
			else if(PlayerPrefs.GetInt("M7")==1){m14();}
		}else if(Activating_Mission.M[8]){
			if(PlayerPrefs.GetInt("M8")==0){m15();}
			else if(PlayerPrefs.GetInt("M8")==1){m16();}
		}else if(Activating_Mission.M[9]){
			if(PlayerPrefs.GetInt("M9")==0){m17();}
			else if(PlayerPrefs.GetInt("M9")==1){m18();}
		}else if(Activating_Mission.M[10]){
			if(PlayerPrefs.GetInt("M10")==0){m19();}
			else if(PlayerPrefs.GetInt("M10")==1){m20();}
		} 
	}
	
	/// <summary>
	/// First conversation for flag 1 (saved M1 is 0). Steps 1 and 2 each type a line, and step 3
	/// starts mission 1 without typing anything; any other WriteNxt value does nothing.
	/// </summary>
	void m1(){ 
		if(WriteNxt==1){
			story="Hello Bella ! I Have Work For You. Do You Want To Do ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			story="Ok ! So Get Burgers For Me I Will Give You $1000.";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			// Starting the mission and resetting the counter happen in the same call, so the next
			// conversation opens from step 1.
			Mission_Stuff.Instance.StartMission(1);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Return conversation for flag 1 (saved M1 is 1). Step 2 picks its wording by
	/// LanguageSelected: 0 gets text with a blank-line break and any other value gets a single-line
	/// version. Step 3 starts mission 2.
	/// </summary>
	void m2(){
		if(WriteNxt==1){
			story="Welcome Back ! I Need Your Help Bella.You Want to Work With Me ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="A Expensive Car is RightNow in 'Royal-Hotel', And Only You Can Get It.\n\nYour Prize Will be Too Expensive If Work is Done.";
			}else{
			story="A Expensive Car is RightNow in 'RoyalHotel', And Only You Can Get It.Your Prize Will be Too Expensive If Work is Done.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(2);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 2 with a saved M2 of 0: two typed lines, then mission 3 on step 3.
	/// </summary>
	void m3(){ 
		if(WriteNxt==1){
			story="Hey Bella ! Would You Like To Earn $2000 ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			story="Workers Are On Strike , So Can You Drop Container To 'Airport' Safely ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(3);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 2 with a saved M2 of 1: both lines are the same for every language setting, and mission
	/// 4 starts on step 3.
	/// </summary>
	void m4(){ 
		if(WriteNxt==1){	
			story="Bella ! My Tween Brother Get Injured , Could You Help Him ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){	
			story="Get Any Ambulance And Take Him To 'City-Hospital' !";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){	
			Mission_Stuff.Instance.StartMission(4);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 3 with a saved M3 of 0; step 3 starts mission 5.
	/// </summary>
	void m5(){ 
		if(WriteNxt==1){	
			story="Bella ! You Know This City Have Two 'Petrol-Station' ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){	
			story="Find Which One Have Planned Bomb And Defuse It Before Blast !";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){	
			Mission_Stuff.Instance.StartMission(5);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 3 with a saved M3 of 1. Only step 1 varies with LanguageSelected; step 3 starts mission
	/// 6.
	/// </summary>
	void m6(){ 
		if(WriteNxt==1){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Bella , You Did Excellent Work ! To Find Bomb. Must Say Thanks.\n\nBut I Need Your Help Again. Can You?";
			}else{
			story="Bella , You Did Excellent Work ! To Find Bomb. Must Say Thanks.But I Need Your Help Again. Can You?";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			story="I Found Eye Witness Of Bomb Planner.Can You Take Him Here Safely ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(6);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 4 with a saved M4 of 0; step 1 depends on the language setting, and step 3 starts
	/// mission 7.
	/// </summary>
	void m7(){ 
		if(WriteNxt==1){	
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Bella , Do You Remember me ? I Am Eye-Witness.\n\nMy Sister is Kidnapped. Can You Save Her ?";
			}else{
			story="Bella , Do You Remember me ? I Am Eye-Witness.My Sister is Kidnapped. Can You Save Her ?";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){	
			story="I Want To Show One Clip For Your Hint. May I ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){	
			Mission_Stuff.Instance.StartMission(7);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 4 with a saved M4 of 1; mission 8 starts on step 3.
	/// </summary>
	void m8(){ 
		if(WriteNxt==1){	
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Bella , I Want That Terrorist Who Had Kidnapped My Sister.\n\n I Will Give You $8000.";
			}else{
			story="Bella , I Want That Terrorist Who Had Kidnapped My Sister. I Will Give You $8000.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){	
			story="They Are Now In 'Scope-Hide' Building. Go And Kil All Of Them.";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){	
			Mission_Stuff.Instance.StartMission(8);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 5 with a saved M5 of 0; both steps use fixed text, and mission 9 starts on step 3.
	/// </summary>
	void m9(){ 
		if(WriteNxt==1){
			story="Hello Bella ! I Have Big Deal.Can You Get 3 Limo Car Any Way ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			story="I Will Give You $1500 per Each.";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(9);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 5 with a saved M5 of 1; step 1 depends on LanguageSelected, and step 3 starts mission
	/// 10.
	/// </summary>
	void m10(){ 
		if(WriteNxt==1){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Bella , I Think You Are Smart Enough To Kill Terrorist Without Harm\n\nto Civilians. Right ?";
			}else{
			story="Bella , I Think You Are Smart Enough To Kill Terrorist Without Harm to Civilians. Right ?";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
			
		}else if(WriteNxt==2){
			story="I Have One Clip Of 'Airport'. I Hope You Can Understand that What to do.";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
			
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(10);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 6 with a saved M6 of 0. Here the language choice applies to step 2, and step 3 starts
	/// mission 11.
	/// </summary>
	void m11(){ 
		if(WriteNxt==1){
			story="You Are Now Trusted Guy Bella ! Would You Like To Earn More ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
			
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Find Missing Car May Be Its Near By 'CITY-HOSPITAL' !\n\nRemember This Image Of Car For Reference.";
			}else{
			story="Find Missing Car May Be Its Near By 'CITY-HOSPITAL' ! Remember This Image Of Car For Reference.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
			
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(11);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 6 with a saved M6 of 1. This is the only conversation with three typed steps, so
	/// mission 12 starts on step 4 and the counter must reach 4. Steps 2 and 3 both depend on
	/// LanguageSelected.
	/// </summary>
	void m12(){ 
		if(WriteNxt==1){	
			story="Hey Bella ! I Have One Job For You. You Want to do it ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="At Garden Have Meeting and You Have To Secure them From Terrorrist.\n\nYou Can Take My Sniper.";
			}else{
			story="At Garden Have Meeting and You Have To Secure them From Terrorrist. You Can Take My Sniper.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="But Take Care That No One Terrorist Can Enter In Garden\n\nDuring Meeting Time. OK ?";
			}else{
			story="But Take Care That No One Terrorist Can Enter In Garden During Meeting Time. OK ?";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);		
		}else if(WriteNxt==4){
			Mission_Stuff.Instance.StartMission(12);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 7 with a saved M7 of 0; mission 13 starts on step 3.
	/// </summary>
	void m13(){ 
		if(WriteNxt==1){	
			story="Hello Bella ! I Want To Meet With My GirlFriend Can You Guide Me ?";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			story="Ok. So Identify This Location And Take Me Thier In Given Time.";
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(13);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 7 with a saved M7 of 1; both typed steps depend on LanguageSelected, and step 3 starts
	/// mission 14.
	/// </summary>
	void m14(){ 
		if(WriteNxt==1){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Bella. This is May Be Risk For You. But I Want It.\n\nIts Very Expensive CAR.";
			}else{
			story="Bella. This is May Be Risk For You. But I Want It.Its Very Expensive CAR.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="You Have To Rob One Car For Me Which Is Launched Near By 'DockYard' !\n\nCan You Do It For $5550 ?";
			}else{
			story="You Have To Rob One Car For Me Which Is Launched Near By 'DockYard' ! Can You Do It For $5550 ?";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(14);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 8 with a saved M8 of 0. Both steps depend on the language setting, and in step 1 the
	/// non-zero branch uses different wording rather than only dropping the line break. Step 3
	/// starts mission 15.
	/// </summary>
	void m15(){
		if(WriteNxt==1){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Hello Bella ! I Hope All Going Good. \n\nYou Want Some Money Right Now ?";
			}else{
			story="Hello Bella ! I Hope All Going Good. Actually I Think that You Are Money Lover. Right ?";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Okay. So You Have to Drive This Truck And Picking Up All 'White' \n\n Containers And Drop To Ship In Given Time. Got It ?";
			}else{
			story="Okay. So You Have to Drive This Truck And Picking Up All 'White' Containers And Drop To Ship In Given Time. Got It ?";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(15);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 8 with a saved M8 of 1; mission 16 starts on step 3.
	/// </summary>
	void m16(){
		if(WriteNxt==1){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Bella Its Very Dangerous Situation. One Terrorist Had Blast All Bridge \n\nSo We Cant Go From One Side To Another With Bridge.";
			}else{
			story="Bella Its Very Dangerous Situation. One Terrorist Had Blast All Bridge So We Cant Go From One Side To Another With Bridge.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="We Had Set Barrier To Stop Vehicles. Can You Go That Side And Kill\n\n That Terrorist Before he Planned For Next Attack ?.";
			}else{
			story="We Had Set Barrier To Stop Vehicles. Can You Go That Side And Kill That Terrorist Before he Planned For Next Attack ?";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(16);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 9 with a saved M9 of 0; mission 17 starts on step 3.
	/// </summary>
	void m17(){
		if(WriteNxt==1){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Hello Bella I Am Mr.Dixit. I Am Totally Lose\n\nIf My Original Document Is Not Get On Time.";
			}else{
			story="Hello Bella I Am Mr.Dixit. I Am Totally Lose If My Original Document Is Not Get On Time.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="I Will Never Forget Your Favour And I Will Give You a Big Prize\n\nif You Take That Document From Terrorist !";
			}else{
			story="I Will Never Forgot Your Favour And I Will Give You a Big Prize if You Take That Document From Terrorist !";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(17);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 9 with a saved M9 of 1; mission 18 starts on step 3.
	/// </summary>
	void m18(){
		if(WriteNxt==1){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Bella Thanks For Document But Now I Dont Want to Take Any Risk.\n\nI Want to Go Immediately Out From This State With Your Help.";
			}else{
			story="Bella Thanks For Document But Now I Dont Want to Take Any Risk.I Want to Go Immediately Out From This State With Your Help.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Actually My Car is In 'Dockyard' First You Take Car\n\nthen Get Back Here To Drop Me in 'Airport' ! You Got It ?";
			}else{
			story="Actually My Car is In 'Dockyard' First You Take Car then Get Back Here To Drop Me in 'Airport' ! You Got It ?";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(18);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 10 with a saved M10 of 0; mission 19 starts on step 3.
	/// </summary>
	void m19(){
		if(WriteNxt==1){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Bella That 3 Terrorist Are Near By 'PetrolPump'.\n\nWho Had Follow's MR.Dixit's Car.";
			}else{
			story="Bella That 3 Terrorist Are Near By 'PetrolPump'.Who Had Follow's MR.Dixit's Car.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="You Have Not Enough Time Go Fast & Kill All Of Them\n\nMr.Dixit Will Give You $3000.";
			}else{
			story="You Have Not Enough Time Go Fast & Kill All Of Them Mr.Dixit Will Give You $3000.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(19);
			WriteNxt=1;
			
		}
	}
	
	/// <summary>
	/// Flag 10 with a saved M10 of 1, the last branch in the chain; step 3 starts mission 20 and
	/// resets the counter.
	/// </summary>
	void m20(){
		if(WriteNxt==1){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="Bella Terrorist Are Gone Mad. Last Time You Had Blast\n\n3 Cars On PetrolPump. They Want Revenge!";
			}else{
			story="Bella Terrorist Are Gone Mad. Last Time You Had Blast 3 Cars On PetrolPump. They Want Revenge!";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==2){
			if(PlayerPrefs.GetInt("LanguageSelected")==0){
			story="All Terrorist are Covered Whole 'Police-Station' And Start Damaging.\n\nDo Something. Kill All Of Them Any How.";
			}else{
			story="All Terrorist are Covered Whole 'Police-Station' And Start Damaging.Do Something. Kill All Of Them Any How.";
			}
			coro=Write_Auto.Instance.PlayText(story);
			Write_Auto.Instance.StartCoroutine(coro);
		}else if(WriteNxt==3){
			Mission_Stuff.Instance.StartMission(20);
			WriteNxt=1;
			
		}
	}

	
}
