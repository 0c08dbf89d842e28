/*
 * Controls a player character in a Unity scene: movement, obstacle actions, a level timer,
 * triggers and pause menus. Each frame Update runs a fall check, then calls ShiftState, which
 * dispatches on switchstate to one action method. Update then runs its own slide branch whenever a
 * slide surface or slide trigger is active. running reads touch buttons on Android, or axes and
 * keys on other platforms, and on a jump casts a ray ahead. The tag it hits picks a code in
 * anyobstacle, which sets the next state and animator flags. The action methods follow the
 * avatar's animation and hand back to runstate near the clip's end, while countDown and the
 * trigger callbacks end the level by loading the GameOver scene.
 */
using System.Collections;
using System;
using UnityEngine;

public class gameplay : MonoBehaviour
{
    byte left=1;
    byte rightinput=2;
    CharacterController character;
    /// <summary>
    /// Codes returned by getvalue for the arrow keys. They are const so getposition can use them as
    /// case labels; getvalue returns 0 when neither key is pressed, which matches no case.
    /// </summary>
    const byte leftvalue=5;
    const byte rightvalue=6;
    float filter=50f;
    Transform myTransform;
    float rayDistance;
    float speed=5f;
    /// <summary>
    /// Seconds left on the level timer. Start replaces the initial 150 according to levelno,
    /// countDown lowers it once a second and OnGUI formats it as mm:ss.
    /// </summary>
    int time=150;
	Vector3 movedirection=Vector3.zero;
	/// <summary>
	/// Velocity carried from frame to frame. running moves the controller with the previous frame's
	/// value before it recomputes it, so input takes effect one frame late.
	/// </summary>
	Vector3 moveDirection=Vector3.zero;
    public bool slideWhenOverSlopeLimit = false;
    /// <summary>
    /// One RaycastHit shared by the ground sphere cast, the touch-button rays and the forward
    /// obstacle rays. Each cast overwrites the result of the one before it in the same frame.
    /// </summary>
    RaycastHit hit = new RaycastHit();
    /// <summary>
    /// Reassigned by each state before use: 400 while running or sliding, 200 while jumping. It is
    /// subtracted from moveDirection.y scaled by deltaTime.
    /// </summary>
    float gravity=9.8f;
    float speed1=60;
    float slideLimit;
    Vector3 contactPoint;
    bool grounded=false;
    public bool slideOnTaggedObjects = false;
   
     public GameObject newroad;
     GameObject r1;
     float up=0;
     float right=0;
     GameObject previousroad;
     GameObject nextroad;
     GameObject currentroad;
     ArrayList storeroad;
     GameObject previousleftbuilding;
     GameObject currentleftbuilding;
     GameObject nextleftbuilding;
     GameObject previousrightbuilding;
     GameObject currentrightbuilding;
     GameObject nextrightbuilding;
     float leftbuildingy=0.67f;
     float leftbuildingz=97.62f;
     float rightbuildingy=-2.68f;
     float rightbuildingz=87.62f;
     public GameObject Buildings;
     public GameObject rightBuilding;
     AnimatorStateInfo state;
     Animator anim;
     Vector3 reducey;
     byte Middle;
     /// <summary>
     /// Lane index stepped by getposition. 1 and 2 are the two sides and 0 lies between them, so a
     /// press toward the far side from 1 or 2 returns to 0.
     /// </summary>
     byte characterpos;
     Vector3 wantedposition;
     GameObject avtar;
     float baseCapsuleHeight;
     bool tig;
     /// <summary>
     /// Obstacle code chosen by the forward ray in running. 1 is a jumpgrab-tagged ledge, 2 a
     /// "joging" object hit within 3 units, 3 one hit further away, and 4 "Rolljump". 0 means none
     /// and leads to a simple jump. Each action resets it to 0 once it has started.
     /// </summary>
     byte anyobstacle;
     Transform RightHand;
     Transform LeftHand;
     Transform LeftFoot;
     /// <summary>
     /// State codes, assigned in Start as run 0, jump 1, slide 2, grab 3, jog 4, jog-left 5, roll
     /// 6. ShiftState's switch uses the literal numbers, so these values must stay in step with its
     /// cases. switchstate starts at 0, the run state.
     /// </summary>
     byte jumpstate;
     byte runstate;
     byte grabstate;
     byte slidestate;
     byte jogingstate;
     byte joging1state;
     byte rollingstate;
     byte switchstate;
     /// <summary>
     /// True while the player is in a "MoveTrigerEnterver" trigger. When a grab finishes with this
     /// set, jumpgrabing parents the player to liftgameobject.
     /// </summary>
     bool quadmoving=false;
     GameObject cam;
     AnimatorStateInfo state1;
     /// <summary>
     /// Only read here, by OnGUI, which shows it in the score label.
     /// </summary>
     public static int score;
     float accel;
     bool jump=false;
     SmoothFollow smoothfo;
     GameObject customcamera;
     /// <summary>
     /// Airborne timer for the fall check in Update. startcount marks that starttime holds the
     /// moment the run state first left the ground.
     /// </summary>
     float starttime;
     bool startcount;
     Transform liftgameobject;
     /// <summary>
     /// The lift's local position saved when the player is parented to it. The exit handlers put it
     /// back when the ride ends.
     /// </summary>
     Vector3 initialliftposition;
     /// <summary>
     /// Target for the sideways shift: characstate 1 aims 3 units right of chslideinitialpos in x
     /// and 2 aims 3 units left. The slide branch in Update lerps toward that target.
     /// </summary>
     float chslideinitialpos;
     byte characstate;
     public static int levelno;
     Quaternion rotationnew;
     byte rotatecharacter;
     /// <summary>
     /// 1 when the last controller contact was tagged "building", otherwise 0. The desktop path of
     /// running moves on negative vertical input only when this is 1.
     /// </summary>
     byte storecollider;
     /// <summary>
     /// Touch-driven speed. Each frame a direction button is touched, it rises by 0.2 while below
     /// 1, so it tops out just under 1.2. It drops to 0 on any frame with no touches.
     /// </summary>
     float localspeed;
     /// <summary>
     /// Set once the animator has entered an action's clip. The completion check then uses
     /// normalizedTime. Only one action method runs per frame, so they share this flag.
     /// </summary>
     bool hasJumped;
     public GameObject follow;
     /// <summary>
     /// Static game-state flags. Start clears them because static values survive scene reloads.
     /// </summary>
     public static bool isGamOver;
     public static bool isGameComplete;
     public Texture scorelabel;
     public Texture Timelabel;
     float rot=0;

     public AudioClip gameplaybgsound;
    public AudioClip buttonsound;
    /// <summary>
    /// Set and cleared by the SlideEnter and SlideExit triggers. While true it forces the slide
    /// branch in Update even off "SlidingOb" surfaces.
    /// </summary>
    bool sliding=false;
    /// <summary>
    /// Player height when a jog action starts. joging and joging2 restore it at the end, so the
    /// player lands back on the height it left from.
    /// </summary>
    float storePositionforjog;


    GameObject pausepanel;
    GameObject resumepanel;
    GameObject showTimelabel;
    GameObject showScorelabel;

    GameObject leftbutton;
    GameObject jumpbutton;
   void Start () {
      leftbutton=GameObject.Find("leftbutton");
      jumpbutton=GameObject.Find("jumpbutton");
      // Pause handlers deactivate these buttons, so they are switched back on whenever the scene
      // starts.
      leftbutton.SetActive(true);
       jumpbutton.SetActive(true);
       // Time.timeScale is global and persists across scene loads. A level entered after pausing
       // would otherwise stay frozen at 0.
       Time.timeScale=1;
       pausepanel= GameObject.Find("GamePausePanel");
        resumepanel= GameObject.Find("Resumepanel");
        showTimelabel=GameObject.Find("TimeLabel");
        showScorelabel=GameObject.Find("ScoreLabel");

        NGUITools.SetActive(pausepanel,false);
       NGUITools.SetActive(resumepanel,true);

       rot=0;
       isGamOver=false;
       isGameComplete=false;
       rotationnew=Quaternion.Euler(0f,0f,0f);
      // On first run this stores a 15-element int array under "GH". OnTriggerEnter later writes 1
      // into the element indexed by levelno.
      if(!PlayerPrefs.HasKey("GH"))
      	PlayerPrefsX.SetIntArray("GH",new int[15]);
      // Level duration by number: levels up to 5 get 220 s, 6 to 10 get 370 s and higher levels
      // 620 s. For example, 220 first displays as 03:40.
      if(levelno<=5)
	{
		time=220;
	}
	else if(levelno>5 && levelno<=10)
	{
		time=370;
	}
	else
	{
		time=620;
	}

      customcamera=GameObject.Find("hudCamera");
       smoothfo=GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
    filter=200;
    cam=GameObject.Find("Main Camera");
       // Gives the state codes their numbers. The default switchstate of 0 makes the player start
       // in the run state.
       runstate=0;
       jumpstate=1;
       slidestate=2;
       grabstate=3;
       jogingstate=4;
       joging1state=5;
       rollingstate=6;
       tig=true;

       anim=GetComponentInChildren<Animator>();
       avtar=GameObject.Find("Dude");
       character=GetComponent<CharacterController>();
       myTransform=transform;
       rayDistance=200;
      avtar.transform.rotation=Quaternion.identity;
       anim.SetBool("Run",true);
       // countDown first fires after 1 s, then every second. The pause handlers set Time.timeScale
       // to 0, which halts it.
       InvokeRepeating("countDown", 1.0f, 1.0f);
      
      // Sound preference: a stored value of 1 plays the music at full volume and any other value
      // mutes it.
      if(PlayerPrefs.GetInt("SoundButton")==1){
    	audio.volume=1;
    }
    else
    {
    	audio.volume=0;
    }
      audio.clip=gameplaybgsound;
      audio.Play();
       audio.loop=true ;

          // Calls a Java method on the Android activity class's static "ctx" object. The using
          // blocks dispose the JNI references once the call returns.
          using(AndroidJavaClass jclass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
          {
       using(AndroidJavaObject jobject = jclass.GetStatic<AndroidJavaObject>("ctx"))
       {
       jobject.Call("hideplusOneButton", true);
       }
          }

      
	}
	/// <summary>
	/// Ticks once a second. When time is already 0 it flags game over, loads GameOver and bumps the
	/// shared counter, so a 220 s level ends on the 221st call.
	/// </summary>
	void countDown() {
  	  if (time >0) {
        time--;
      }
      else
      {
      	isGamOver=true;
      	Application.LoadLevel("GameOver");
        gamelogic_engine.show_fulladscounter++;
      }
	}
  void Update()
  {
     // Keeps the follow object 2 units above the player every frame.
     follow.transform.position=new Vector3(transform.position.x,transform.position.y+2f,transform.position.z);

       Input.multiTouchEnabled = true;
       // Fall check: in the run state, leaving the ground starts a timer, and more than 0.5 s
       // airborne ends the game. Jumps and other actions use other state codes, so they do not
       // trip it. Being grounded or sliding resets the timer.
       if(!character.isGrounded && switchstate==runstate)
       {
       if(!startcount){
       	startcount=true; 
       	starttime=Time.time;
       }
        if(Time.time-starttime>.5 && switchstate==runstate)
        {
        	 	isGamOver=true;
          	Application.LoadLevel("GameOver");
          	 gamelogic_engine.show_fulladscounter++;

        }
      }
      else if(character.isGrounded || switchstate==slidestate)
      {
      		starttime=0;
      		startcount=false;
      }
     // state1 is refreshed here and again inside ShiftState. jumping reads it to see which clip is
     // playing.
     state1 = anim.GetCurrentAnimatorStateInfo(0);
        ShiftState();
        

    getposition();

    // Sphere cast straight down from the capsule's centre, with radius half the capsule height and
    // range 50. If it misses, a ray down from just above contactPoint fills hit instead. The
    // result chooses the slide branch below.
    Vector3 rayOrigin = transform.position + character.center;
    if(Physics.SphereCast(rayOrigin,character.height/2,-transform.up,out hit,50f)){
    }
     else{
            Physics.Raycast(contactPoint + Vector3.up, -Vector3.up, out hit);
            if(Vector3.Angle(hit.normal,Vector3.up) > slideLimit){
            }
    }
       // && binds tighter than ||. The branch runs when the hit collider is tagged "SlidingOb", or
       // whenever the sliding flag is set.
       if(hit.collider!=null && hit.collider.tag=="SlidingOb" || sliding)
       {
       	 	// The normal is copied first because the touch raycasts below overwrite hit.
       	 	Vector3 hitNormal = hit.normal;
       	   	switchstate=slidestate;
       	   anim.SetBool("SimpleJump",false);
       	  
       	
       	  anim.SetBool("Slide", true);
       	  int touchesNumber = Input.touchCount;
          if(Input.touchCount==0)
          {
                  localspeed=0;
          }
      	  // Each touch is cast from the HUD camera against the on-screen button colliders. Jump
      	  // sets the jump flag, and left or right records the current x as the start of a 3-unit
      	  // shift.
      	  for (int i = 0; i < touchesNumber; i++) {
              Touch touch = Input.GetTouch(i);
              Ray ray = customcamera.camera.ScreenPointToRay(touch.position);
             
               
                if(Physics.Raycast(ray,out hit,20f))
                {
                    
                    if(hit.collider.gameObject.name=="jumpbutton")
                    {
                      jump=true;
                    }
                    if (hit.collider.gameObject.name == "rightbutton") {
                        
                        characstate=1;
                        chslideinitialpos=transform.position.x;
                    } else if (hit.collider.gameObject.name == "leftbutton") {
                        
                        characstate=2;
                       
                        chslideinitialpos=transform.position.x;
                    }
                }
      	  }
          // Keyboard or joystick lane shift. Only axis values beyond ±0.5 count, and they restart
          // the shift from the current x just as the buttons do.
          float horizontalMove=Input.GetAxis("Horizontal");
          if(horizontalMove>0.5)
          {
                  characstate=1;
       			chslideinitialpos=transform.position.x;
          }else if(horizontalMove<-0.5)
          {
                  characstate=2;
                  chslideinitialpos=transform.position.x;
          }
      // Lerp with factor 2*deltaTime covers about 3.3% of the remaining gap per frame at 60 fps.
      // It approaches the target without reaching it exactly, so the equality test seldom stops
      // it.
      if(characstate==1)
                     { if(!transform.position.x.Equals(chslideinitialpos+3f))
                    transform.position=Vector3.Lerp(transform.position, new Vector3(chslideinitialpos+3f,transform.position.y,transform.position.z), 2f*Time.deltaTime);

                }
                else if(characstate==2)
                {
                     if(!transform.position.x.Equals(chslideinitialpos-3f))
                    transform.position=Vector3.Lerp(transform.position, new Vector3(chslideinitialpos-3f,transform.position.y,transform.position.z), 2f*Time.deltaTime);
                }
         
        // Slide pose, reapplied every frame: the body rotation is cleared, and the avatar is
        // dropped 1 unit and tilted to fixed Euler angles.
        character.transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
      avtar.transform.localPosition=new Vector3(avtar.transform.localPosition.x,-1f,avtar.transform.localPosition.z);
        avtar.transform.rotation=Quaternion.Euler(new Vector3(333,333,0));
        gravity=400f;
        	// OrthoNormalize normalises hitNormal and turns moveDirection into a unit vector
        	// perpendicular to it. The forward factor and gravity therefore set only the
        	// direction, and the player moves at 9 units per second along the surface.
        	moveDirection = transform.forward*5;
  		    moveDirection*=1;
      moveDirection.y -= gravity * Time.deltaTime;
      Vector3.OrthoNormalize (ref hitNormal, ref moveDirection);
  		    
      character.Move(moveDirection*9*Time.deltaTime);
       }
       else if(switchstate==slidestate)
       {
       	  // Leaving the slide puts the avatar's offset and rotation back and returns to the run
       	  // state.
       	  anim.SetBool("Slide", false);
       	   switchstate=runstate;
       		avtar.transform.localPosition=new Vector3(avtar.transform.localPosition.x,-0f,avtar.transform.localPosition.z);
       	
        avtar.transform.localRotation=Quaternion.identity;
       }

       
       // Escape pauses when the resume panel is showing. If the game is already paused, it goes to
       // the main menu instead.
       if(Input.GetKeyDown(KeyCode.Escape))
	{
		if(NGUITools.GetActive(resumepanel))
        {
         //show panel
         Time.timeScale=0;
         jumpbutton.SetActive(false);
         leftbutton.SetActive(false);

         NGUITools.SetActive(resumepanel,false);
         NGUITools.SetActive(pausepanel,true);
        }else
        {
			Application.LoadLevel("MainMenu");
		}
	}
  }
    void OnGUI()
    {
   
    // time never goes below 0, so integer division and remainder split it directly. For example,
    // 370 gives 6 and 10, shown as "06:10".
    int minutes= Mathf.Abs((time/60));
    int seconds=(time%60) ;

    String s=minutes.ToString("00")+":"+seconds.ToString("00");

 showTimelabel.GetComponent<UILabel>().text=s;
 showScorelabel.GetComponent<UILabel>().text=score.ToString ();
       // Rectangles are sized as fractions of the screen. For example, on a screen 960 pixels wide
       // the score texture starts at x = 960*380/480 = 760.
       GUI.DrawTexture(new Rect ((Screen.width *380)/480, (Screen.height * 20) / 800, (Screen.width *89)/800,(Screen.height *44)/480),scorelabel);

       GUI.DrawTexture(new Rect ((Screen.width * 10) / 480, (Screen.height * 20) / 800, (Screen.width *89)/800,(Screen.height *44)/480),Timelabel);
       
    }
  void ShiftState()
  {
    // Only one action method runs per frame. Case 2 is absent because Update handles sliding
    // itself, and case 6 only refreshes state1.
    switch(switchstate)
     {
     	case 0:
        state1 = anim.GetCurrentAnimatorStateInfo(0);
     		running();
     		break;
      case 1:
        state1 = anim.GetCurrentAnimatorStateInfo(0);
     		jumping();
     		break;
        case 3:
         state1 = anim.GetCurrentAnimatorStateInfo(0);
     		jumpgrabing();
     		break;
     		case 4:
         state1 = anim.GetCurrentAnimatorStateInfo(0);
     		joging();
     		break;
     		 case 5:
         state1 = anim.GetCurrentAnimatorStateInfo(0);
     		joging2();
     		break;
     		 case 6:
         state1 = anim.GetCurrentAnimatorStateInfo(0);
     		break;
     }
  }
  void joging2()
  {
  	  // The avatar was unparented when this action began, so the player transform tracks it while
  	  // root motion drives the jump.
  	  transform.position=avtar.transform.position;
  	  	 AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo(0);
          if (state.IsName("Base Layer.Obstaclejump"))
        {
            anim.applyRootMotion = true;
	            anim.speed=1.5f;
	            anim.SetBool("RunJumptoleft",false);
            // While the "Obstaclejump" clip plays, root motion is on at 1.5x speed. MatchTarget
            // steers the left hand onto LeftHand's position over the first 55% of the clip, with
            // full position weight and no rotation weight.
            anim.MatchTarget(LeftHand.position, Quaternion.identity, AvatarTarget.LeftHand, new MatchTargetWeightMask(new Vector3(1, 1, 1), 0), 0, 0.55f);
       hasJumped=true;
        }

        // Past 91% of the clip, the saved height is restored and the avatar is re-parented with
        // its rotations cleared. The player then returns to running.
        if (hasJumped && state.normalizedTime > 0.91f)
        {
        	anim.speed=1f;
        	
        	avtar.transform.position = new Vector3(avtar.transform.position.x,storePositionforjog, avtar.transform.position.z);
        	transform.position=new Vector3(avtar.transform.position.x,storePositionforjog, avtar.transform.position.z);
        	avtar.transform.parent=transform;
        	rotationnew=Quaternion.Euler(0,0,0);
            transform.rotation=Quaternion.Euler(0,0,0);
                avtar.transform.rotation=Quaternion.Euler(0,0,0);
           
            anim.applyRootMotion = false;
            hasJumped = false;
             switchstate=runstate;
              anim.SetBool("RunJumptoleftexit",true);
              anyobstacle=0;
        } 
  }
   void running()
   {
   // On Android, movement comes from touched on-screen buttons. Other platforms use the Vertical
   // and Horizontal axes and the Space key in the else branch.
   if(Application.platform==RuntimePlatform.Android)
   {
    int touchesNumber = Input.touchCount;
                    if(Input.touchCount==0)
                    {
                            localspeed=0;
                    }
                    for (int i = 0; i < touchesNumber; i++) {
                        Touch touch = Input.GetTouch(i);
                        Ray ray = customcamera.camera.ScreenPointToRay(touch.position);
                       
                         
                        if(Physics.Raycast(ray,out hit,20f))
                        {
                            
                            if(hit.collider.gameObject.name=="jumpbutton")
                            {
                                jump=true;
                            }
                            // Up, down, right and left set target headings of 0°, 180°, 90° and
                            // 270°. Each also raises localspeed, and right or left start a
                            // sideways shift.
                            if (hit.collider.gameObject.name == "upbutton") {
                                if(localspeed<1)
                                    localspeed+=0.2f;
                                rotationnew=Quaternion.Euler(new Vector3(transform.eulerAngles.x,0,transform.eulerAngles.z));
                            } else if (hit.collider.gameObject.name == "downbutton") {
                                if(localspeed<1)
                                    localspeed+=0.2f;
                                rotationnew=Quaternion.Euler(new Vector3(transform.eulerAngles.x,180,transform.eulerAngles.z));
                            }else if (hit.collider.gameObject.name == "rightbutton") {
                                characstate=1;
                                chslideinitialpos=transform.position.x;
                                if(localspeed<1)
                                    localspeed+=0.2f;
                                rotationnew=Quaternion.Euler(new Vector3(transform.eulerAngles.x,90,transform.eulerAngles.z));
                            } else if (hit.collider.gameObject.name == "leftbutton") {
                                characstate=2;
                                chslideinitialpos=transform.position.x;
                                       if(localspeed<1)
                                    localspeed+=0.2f;
                                rotationnew=Quaternion.Euler(new Vector3(transform.eulerAngles.x,270,transform.eulerAngles.z));
                              
                            } else
                            {
                                rot=0f;
                            }
                        }
                    }
                    // rotationnew.y is the quaternion's y component, not an angle. It is 0 for a
                    // 0° heading and nonzero for 90°, 180° or 270°, so camera rotation is allowed
                    // only when facing 0°.
                    if(rotationnew.y==0)
                    {
                         smoothfo.preventrotation=false;
                    }
                    else
                    {
                        smoothfo.preventrotation=true;
                    }
                    if(transform.rotation!=rotationnew)
                    {
                     // Turns toward the chosen heading by a 10*deltaTime fraction per frame, about
                     // 17% per frame at 60 fps.
                     transform.rotation=Quaternion.Lerp(transform.rotation,rotationnew,10f*Time.deltaTime);
                    }
                    
                    if(localspeed!=0)
                    {
                        anim.SetFloat("Speed",1f);
                    }
                    else
                    {
                            anim.SetFloat("Speed",0);
                       
                    }
                    
                anim.applyRootMotion=false;

                   gravity=400f;
               // Moves with the previous frame's vector scaled by 3*deltaTime. All three branches
               // below compute the same forward*localspeed.
               character.Move(moveDirection*3*Time.deltaTime);
                if (localspeed>0)
                    {
                      
                        moveDirection = transform.forward *localspeed;
                    }
                    else if (localspeed<0)
                    {
                        moveDirection = transform.forward *localspeed;
                    }
                    else
                    {
                         moveDirection = transform.forward*localspeed;
                       
                    }
        
               
                
      
     // At 60 fps gravity removes about 6.7 from y each frame. With the 3*deltaTime scale, that
     // pulls the player down about 0.33 units per frame.
     moveDirection.y -= gravity * Time.deltaTime;
                    
              // A jump request is used only on the ground and is cleared here. A ray 4 units ahead
              // from half the capsule's centre offset picks the obstacle action.
              if(jump && character.isGrounded)
      {
          
          jump=false;
          Vector3 rayOrigin = transform.position + character.center/2;
          if(Physics.Raycast(rayOrigin,transform.forward,out hit,4))
          
        {

                // Each jumpgrab tag accepts the grab only when the heading is in a band:
                // "jumpgrab" near 0° (below 35 or above 330), "jumpgrab2" 250–295, "jumpgrab1"
                // 65–125, and "jumpgrab3" any heading. The hand target is moved onto the player's
                // x or z so the grab lines up with where the player stands.
                if (hit.collider.gameObject.tag == "jumpgrab")
                {
                   if(transform.eulerAngles.y<35 || transform.eulerAngles.y>330)
                   {
                        RightHand = hit.collider.gameObject.transform.Find("righthandtrans").transform;
                        RightHand.position = new Vector3(transform.position.x, RightHand.position.y, RightHand.position.z);
                        anyobstacle = 1;
                       transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
                       rotationnew=Quaternion.Euler(new Vector3(0,0,0));
                   }
                }
                else if (hit.collider.tag == "jumpgrab2")
                {
                	if(transform.eulerAngles.y>250)
                   {
                   	if(transform.eulerAngles.y<295)
                   	{
                        RightHand = hit.collider.gameObject.transform.Find("righthandtrans").transform;


                        RightHand.position = new Vector3(RightHand.position.x, RightHand.position.y, transform.position.z);
                        anyobstacle = 1;
                   }
               }
                }else if (hit.collider.tag == "jumpgrab1")
                {
                	if(transform.eulerAngles.y>65)
                   {
                   	if(transform.eulerAngles.y<125)
                   	{
                        RightHand = hit.collider.gameObject.transform.Find("righthandtrans").transform;


                        RightHand.position = new Vector3(RightHand.position.x, RightHand.position.y, transform.position.z);
                        anyobstacle = 1;
                    }
                  }
                }else if (hit.collider.tag == "jumpgrab3")
                {
                        RightHand = hit.collider.gameObject.transform.Find("righthandtrans").transform;


                        RightHand.position = new Vector3(RightHand.position.x, RightHand.position.y, RightHand.position.z);
                        anyobstacle = 1;
                } else if (hit.collider.tag == "joging")
                {
                     
                        LeftHand = hit.collider.gameObject.transform.Find("jogposition").transform;
                        // Hit distance picks the jog variant: more than 3 units ahead gives code
                        // 3, and 3 or less gives code 2.
                        if (hit.distance > 3)
                        {
                            anyobstacle = 3;
                            LeftHand.position = new Vector3(transform.position.x, LeftHand.position.y, LeftHand.position.z);
                        }
                        else
                        {
                            anyobstacle = 2;
                            LeftHand.position = new Vector3(transform.position.x, LeftHand.position.y, LeftHand.position.z);
                        }
                   		transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
                        avtar.transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
                   rotationnew=Quaternion.Euler(new Vector3(0,0,0));
                }else if (hit.collider.tag == "Rolljump")
                {
                    
                    anyobstacle = 4;
                    LeftFoot = hit.collider.gameObject.transform.Find("footposition").transform;
                     LeftFoot.position = new Vector3(transform.position.x, LeftFoot.position.y, LeftFoot.position.z);

                }
        }
        
                    // Starting a grab while riding a platform hides the player's current parent
                    // object. The player and camera are then unparented so the grab's root motion
                    // moves them freely.
                    if (anyobstacle == 1)
                    {	
                    	
                   		if(cam.transform.parent!=null)
                   		{
                   			transform.parent.gameObject.SetActive(false);
                   			transform.parent=null;
                   			cam.transform.parent=null;
                   			quadmoving=false;
                   		}
                   		 anim.speed=1.2f;
                         anim.SetBool("JumpExit", false);
                        switchstate=grabstate;
                        anim.SetBool("Jump", true);
                        // The avatar is unparented and the player is snapped to it. jumpgrabing
                        // then keeps the player on the avatar while the animation moves it.
                        avtar.transform.parent=null;
                        transform.position=avtar.transform.position;
                        anyobstacle = 0;
                        

                    }
                    else if (anyobstacle == 2)
                    {
                        anim.SetBool("JogExit", false);
                        switchstate=jogingstate;
                        anim.SetBool("Jog", true);
                          avtar.transform.parent=null;
                          	storePositionforjog=transform.position.y;
                        transform.position=avtar.transform.position;
                        anyobstacle = 0;
                        
                    }else if (anyobstacle == 3)
                    {
                        anim.SetBool("RunJumptoleftexit", false);
                        switchstate=joging1state;
                        anim.SetBool("RunJumptoleft", true);
                          avtar.transform.parent=null;
                          storePositionforjog=transform.position.y;
                        transform.position=avtar.transform.position;
                        anyobstacle = 0;
                        
                        
                    }else if (anyobstacle == 4)
                    {
                        anim.SetBool("Rolldownexit", false);
                        switchstate=rollingstate;
                        anim.SetBool("Rolldown", true);
                         anim.applyRootMotion = false;
                        anyobstacle = 0;
                        
                        
                    }
                    else
                    {
                        // No usable obstacle was found, so a plain jump runs through jumping().
                        anim.SetBool("SimpleJump",true);    
                         switchstate=jumpstate;
                    }
            
      }
   }
   else
   {
  // Desktop path: the vertical axis only sets the animator's Speed parameter to 1 or 0, and the
  // horizontal axis turns the body.
  float axis=Input.GetAxis("Vertical");
               	if(axis!=0)
                {
                    anim.SetFloat("Speed",1f);
                }
                else
                {
                        anim.SetFloat("Speed",0);
                   
                }
               //move forward
                anim.applyRootMotion=false;

                   gravity=400f;
               character.Move(moveDirection*3*Time.deltaTime);
                // Forward input moves at axis*2. With negative axis, -transform.forward*axis*2
                // points along transform.forward, so −1 gives forward*2. That branch applies only
                // when storecollider is 1; otherwise the previous vector is kept.
                if (axis>=0)
                    {
                      
                        moveDirection = transform.forward *axis*2;
                    }
                    else if (axis<0 && storecollider==1)
                    {
                        moveDirection = -transform.forward *axis*2;
                    }
      moveDirection.y -= gravity * Time.deltaTime;
      // Jump on Space release while grounded. Here the ray range is 3, and matching grabs also
      // snap the body to the band's heading.
      if(Input.GetKeyUp(KeyCode.Space) && character.isGrounded)
      {
          Vector3 rayOrigin = transform.position + character.center/2;
          if(Physics.Raycast(rayOrigin,transform.forward,out hit,3))
        {

                if (hit.collider.gameObject.tag == "jumpgrab")
                {
                   if(transform.eulerAngles.y<35 || transform.eulerAngles.y>330)
                   {
                        RightHand = hit.collider.gameObject.transform.Find("righthandtrans").transform;
                        RightHand.position = new Vector3(transform.position.x, RightHand.position.y, RightHand.position.z);
                        anyobstacle = 1;
                       transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
                   }
                }
                else if (hit.collider.tag == "jumpgrab2")
                {
                	if(transform.eulerAngles.y>240)
                   {
                   	if(transform.eulerAngles.y<300)
                   	{
                        RightHand = hit.collider.gameObject.transform.Find("righthandtrans").transform;


                        RightHand.position = new Vector3(RightHand.position.x, RightHand.position.y, transform.position.z);
                        anyobstacle = 1;
                   		 transform.rotation=Quaternion.Euler(new Vector3(0,270,0));
               
                   }
               }
                }else if (hit.collider.tag == "jumpgrab1")
                {
                	if(transform.eulerAngles.y>60)
                   {
                   	if(transform.eulerAngles.y<120)
                   	{
                        RightHand = hit.collider.gameObject.transform.Find("righthandtrans").transform;


                        RightHand.position = new Vector3(RightHand.position.x, RightHand.position.y, transform.position.z);
                        anyobstacle = 1;
                       transform.rotation=Quaternion.Euler(new Vector3(0,90,0));

                    }
                  }
                }else if (hit.collider.tag == "jumpgrab3")
                {
                        RightHand = hit.collider.gameObject.transform.Find("righthandtrans").transform;


                        RightHand.position = new Vector3(RightHand.position.x, RightHand.position.y, RightHand.position.z);
                        anyobstacle = 1;
                   		 transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
                  
                } else if (hit.collider.tag == "joging")
                {
                     

                        LeftHand = hit.collider.gameObject.transform.Find("jogposition").transform;
                        if (hit.distance > 3)
                        {
                            anyobstacle = 3;
                            LeftHand.position = new Vector3(transform.position.x, LeftHand.position.y, LeftHand.position.z);
                        }
                        else
                        {
                            anyobstacle = 2;
                            LeftHand.position = new Vector3(transform.position.x, LeftHand.position.y, LeftHand.position.z);
                        }
                   		 transform.rotation=Quaternion.Euler(new Vector3(0,0,0));
                   
                }else if (hit.collider.tag == "Rolljump")
                {
                    
                    anyobstacle = 4;
                    LeftFoot = hit.collider.gameObject.transform.Find("footposition").transform;
                     LeftFoot.position = new Vector3(transform.position.x, LeftFoot.position.y, LeftFoot.position.z);

                }
        }
        
                    if (anyobstacle == 1)
                    {	
                    	if(cam.transform.parent!=null)
                   		{
                   			transform.parent.gameObject.SetActive(false);
                   			transform.parent=null;
                   			cam.transform.parent=null;
                   			quadmoving=false;
                   		}
                   		 // Animation speed follows the vertical input: 1.5 at full forward, 1 with
                   		 // no input.
                   		 anim.speed=1+axis/2;
                         anim.SetBool("JumpExit", false);
                        switchstate=grabstate;
                        anim.SetBool("Jump", true);
                        avtar.transform.parent=null;
                        transform.position=avtar.transform.position;
                        anyobstacle = 0;
                        

                    }
                    else if (anyobstacle == 2)
                    {
                        anim.SetBool("JogExit", false);
                        switchstate=jogingstate;
                        anim.SetBool("Jog", true);
                          avtar.transform.parent=null;
                          	storePositionforjog=transform.position.y;
                        transform.position=avtar.transform.position;
                        anyobstacle = 0;
                        
                    }else if (anyobstacle == 3)
                    {
                        anim.SetBool("RunJumptoleftexit", false);
                        switchstate=joging1state;
                        anim.SetBool("RunJumptoleft", true);
                          avtar.transform.parent=null;
                          storePositionforjog=transform.position.y;
                        transform.position=avtar.transform.position;
                        anyobstacle = 0;
                        
                        
                    }else if (anyobstacle == 4)
                    {
                        anim.SetBool("Rolldownexit", false);
                        switchstate=rollingstate;
                        anim.SetBool("Rolldown", true);
                         anim.applyRootMotion = false;
                        anyobstacle = 0;
                        
                        
                    }
                    else
                    {
                        anim.SetBool("SimpleJump",true);    
                         switchstate=jumpstate;
                    }
            
      }
      float horizontalInput=Input.GetAxis("Horizontal");
      // Turns at 100 degrees per second at full horizontal input.
      transform.Rotate(transform.up * horizontalInput*100*Time.deltaTime);
   }
  }
  void jumping()
  {
  // Android jump: constant forward speed 3, lifted by localspeed*10*deltaTime and moved at twice
  // that vector per second.
  if(Application.platform==RuntimePlatform.Android)
  {
  	moveDirection = transform.forward *2*1.5f;
    moveDirection.y +=localspeed*10*Time.deltaTime;
   character.Move(moveDirection*1*2*Time.deltaTime);
  }
  else
  {
  	float axis=Input.GetAxis("Vertical");
  // Desktop jump speed scales with the vertical axis twice: axis 1 gives forward*4 moved at
  // 2*deltaTime, or 8 units/s, while axis 0 gives no movement.
  moveDirection = transform.forward *(axis+1)*2;
    moveDirection.y +=axis*40*Time.deltaTime;
   character.Move(moveDirection*axis*2*Time.deltaTime);
  }
   gravity=200f;

	   	moveDirection.y -= gravity * Time.deltaTime;
	      	// state1 was read in ShiftState this frame. Once the "Jump" clip has started, the jump
	      	// ends at half its length and control goes back to running.
	      	if (state1.IsName("Base Layer.Jump"))
	               {
		    			
		               		hasJumped=true;
		               	
		            }
		            if (hasJumped && state1.normalizedTime >.5)
		   			  {
		   			  	jump=false;
		   			  	anim.SetBool("SimpleJump",false);
		   			 	
		   			 	hasJumped=false;
               			switchstate=runstate;
		             }
            
  
  }
  void jumpgrabing()
  {
  	// Player follows the unparented avatar while root motion carries it up the ledge.
  	transform.position=avtar.transform.position;
  	
      AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo(0);
          if (state.IsName("Base Layer.JumpUp"))
        {
            anim.applyRootMotion = true;
            anim.SetBool("Jump", false);
            // During "JumpUp", MatchTarget places the right hand on RightHand's position between
            // 20% and 30% of the clip.
            anim.MatchTarget(RightHand.position, Quaternion.identity, AvatarTarget.RightHand, new MatchTargetWeightMask(new Vector3(1, 1, 1), 0), 0.2f, 0.3f);
       hasJumped=true;
        }

        if (hasJumped && state.normalizedTime > 0.91f)
        {
        	anim.speed=1f;
            
          avtar.transform.parent=transform;
             rotationnew=Quaternion.Euler(0,0,0);
            transform.rotation=Quaternion.Euler(0,0,0);
                avtar.transform.rotation=Quaternion.Euler(0,0,0);
            anim.applyRootMotion = false;
            hasJumped = false;
            anim.SetBool("JumpExit", true);
            // At the end, the player is set to the hand target's height so it lands on the ledge
            // top.
            if(transform.position.y!=RightHand.position.y)
            {
            	transform.position=new Vector3(transform.position.x,RightHand.position.y,transform.position.z);
            }
            switchstate=runstate;
             jump=false;
            anyobstacle = 0;
            // A grab that began on a lift marker attaches the player and camera to the lift. It
            // saves the lift's local position for the exit handlers and enables its quadmovement2
            // component.
            if(quadmoving)
            {
            	transform.parent=liftgameobject;
            	initialliftposition=liftgameobject.localPosition;
            	cam.transform.parent=transform;
            	liftgameobject.GetComponent<quadmovement2>().enabled=true;
            }
        }
  }
  void joging()
  {

  	transform.position=avtar.transform.position;
  	AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo(0);
         if (state.IsName("Base Layer.JogJump"))
        {
            anim.applyRootMotion = true;
            anim.SetBool("Jog", false);
            // During "JogJump", MatchTarget moves the left hand onto LeftHand's position over the
            // first 40% of the clip.
            anim.MatchTarget(LeftHand.position, Quaternion.identity, AvatarTarget.LeftHand, new MatchTargetWeightMask(new Vector3(1, 1, 1), 0), 0, 0.4f);
       hasJumped=true;
        }

        if (hasJumped && state.normalizedTime > 0.91f)
        {jump=false;
        	anim.speed=1f;
        	
        	// Restores the height saved when the jog started, then re-parents the avatar and
        	// returns to running.
        	avtar.transform.position = new Vector3(avtar.transform.position.x,storePositionforjog, avtar.transform.position.z);
        	transform.position=new Vector3(avtar.transform.position.x,storePositionforjog, avtar.transform.position.z);
        	rotationnew=Quaternion.Euler(0,0,0);
            transform.rotation=Quaternion.Euler(0,0,0);
                avtar.transform.rotation=Quaternion.Euler(0,0,0);
            avtar.transform.parent=transform;
            anim.applyRootMotion = false;
            hasJumped = false;
            switchstate=runstate;
            anim.SetBool("JogExit", true);
            anyobstacle = 0;

        }
  }
    void OnTriggerEnter(Collider other) {
    	if(other.gameObject.tag=="MoveTrigerEnter" )
    	{
    		// Riding a moving object: the player becomes a child of the trigger's parent, and the
    		// camera a child of the player, so both move with it.
    		transform.parent=other.gameObject.transform.parent;
    		cam.transform.parent=transform;
    		starttime=0f;
    	}
    	if(other.gameObject.tag=="MoveTrigerEnterver" )
    	 {

     			liftgameobject=other.gameObject.transform.parent;
                quadmoving=true;
         }
    	if(other.gameObject.tag=="MoveTrigerExit" )
    	{
    		transform.parent=null;
    		cam.transform.parent=null;
    	}
    	  if(other.gameObject.tag=="MoveTrigerExitver" )
        {
        	// Ends a lift ride only while still attached. It puts the lift back at its saved local
        	// position and disables its movement component.
        	if(quadmoving && cam.transform.parent!=null)
        	{
            transform.parent=null;
            cam.transform.parent=null;
            quadmoving=false;
            liftgameobject.localPosition=initialliftposition;
         	 liftgameobject.GetComponent<quadmovement2>().enabled=false;
            liftgameobject=null;
        	}
        }
         // isGameComplete makes the finish trigger count once. The levelno<15 check keeps the
         // write inside the 15-element array; for example, level 3 sets element 3 before GameOver
         // loads.
         if(other.gameObject.tag=="generate" && !isGameComplete)
      {
      	gamelogic_engine.show_fulladscounter++;
                 isGameComplete=true;
                 int[] lastUnlocked=PlayerPrefsX.GetIntArray("GH");
                 if(levelno<15)
                 {
                    lastUnlocked[levelno]=1;
                 }
                 PlayerPrefsX.SetIntArray("GH",lastUnlocked);
                 Application.LoadLevel("GameOver");
     }
      if(other.gameObject.tag=="SlideEnter" )
      {
      	sliding=true;
      }
      if(other.gameObject.tag=="SlideExit" )
    	{
    		sliding=false;
    	}

    }

    /// <summary>
    /// Reapplies the enter logic on every physics step spent inside these triggers. Parenting
    /// cleared elsewhere, for example when a grab starts, is restored while the overlap lasts.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if(other.gameObject.tag=="MoveTrigerEnterver" )
         {

                liftgameobject=other.gameObject.transform.parent;
                quadmoving=true;
         }
         if(other.gameObject.tag=="MoveTrigerEnter" )
        {
            starttime=0f;
            transform.parent=other.gameObject.transform.parent;
            cam.transform.parent=transform;
        }
    }
    void OnTriggerExit(Collider other) {
        // Leaving an obstacle's trigger clears any pending obstacle code. Leaving a "joging"
        // trigger also reloads its jog target.
        if(other.gameObject.tag=="jumpgrabexit")
        {
            anyobstacle = 0;
        }
        if(other.gameObject.tag=="jumpgrab")
        {
            anyobstacle = 0;
        }
        if(other.gameObject.tag=="joging")
        {
            anyobstacle = 0;
         LeftHand = other.gameObject.transform.Find("jogposition").transform;
            
        }
        if(other.gameObject.tag=="MoveTrigerEnter" )
        {
            transform.parent=null;
            cam.transform.parent=null;
        }
         if(other.gameObject.tag=="MoveTrigerEnterver" )
         {

                if(quadmoving && cam.transform.parent!=null)
          {
                transform.parent=null;
            cam.transform.parent=null;
            quadmoving=false;
            liftgameobject.localPosition=initialliftposition;
            liftgameobject.GetComponent<quadmovement2>().enabled=false;
            liftgameobject=null;
        }
            
         }
    }
   void getposition()
   {
   	  // Steps the lane on an arrow press. From 0, right goes to 2 and then left returns to 0. A
   	  // second left goes to 1, and a further left at 1 matches no case and stays put.
   	  switch(getvalue())
   	  {
   	  	case leftvalue:
   	  		if(characterpos==0)
   	  		{
   	  			characterpos=1;
   	  		}else if(characterpos==2)
   	  		{

   	  			characterpos=0;
   	  		}
   	  		break;
   	  	case rightvalue:
   	  		if(characterpos==0)
   	  		{
   	  			characterpos=2;
   	  		}else if(characterpos==1)
   	  		{
   	  			characterpos=0;
   	  		}
   	  		break;

   	  }
   }
   byte getvalue()
   {
   	// If both arrows go down in the same frame, left wins because it is tested first.
   	if(Input.GetKeyDown(KeyCode.LeftArrow))
   	 {
   	 	return leftvalue;
   	 }
   	if(Input.GetKeyDown(KeyCode.RightArrow))
   	 {
   	 	return rightvalue;
   	 	
   	 }
   	
   	return 0;
   }
   void TimeCalculation()
   {
   
   }
   void OnControllerColliderHit(ControllerColliderHit hit) {
      // Every contact during a Move overwrites the value, so it reflects the last collider
      // touched.
      if (hit.collider.tag == "building")
        {
            storecollider = 1;
        }
        else
        {
        storecollider = 0;
        }
      }
      
       /// <summary>
       /// Pausing freezes scaled time, which also stops countDown and physics movement, and swaps
       /// the resume panel for the pause panel.
       /// </summary>
       void OnPauseClick()
      { 
       
         //show panel
         leftbutton.SetActive(false);
         jumpbutton.SetActive(false);
         audio.PlayOneShot(buttonsound);
         Time.timeScale=0;
        
         NGUITools.SetActive(resumepanel,false);
         NGUITools.SetActive(pausepanel,true);
         Debug.Log("show_fulladscounter"+gamelogic_engine.show_fulladscounter);
      }
      void OnResumeClick()
      {
      	// Calls a Java method on the Android activity's static context before the game resumes.
      	using(AndroidJavaClass jclass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
      	{
		using(AndroidJavaObject jobject = jclass.GetStatic<AndroidJavaObject>("ctx"))
		{
		jobject.Call("hideStickeez");
		}
      	}
		leftbutton.SetActive(true);
       jumpbutton.SetActive(true);
         
         
       
         	// The click sound plays through PlayOneShot before scaled time is restored. Pause,
         	// resume and Escape all read the swapped panels to tell the paused state apart.
         	audio.PlayOneShot(buttonsound);	Time.timeScale=1;
         NGUITools.SetActive(resumepanel,true);
         NGUITools.SetActive(pausepanel,false);
      }

       void OnReplayClick()
      {
      	using(AndroidJavaClass jclass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
      	{
		using(AndroidJavaObject jobject = jclass.GetStatic<AndroidJavaObject>("ctx"))
		{
		jobject.Call("hideStickeez");
		}
      	}
         audio.PlayOneShot(buttonsound);
         Time.timeScale=1;
      // Reloads the current scene by index, and Start runs again. The static flags and the timer
      // are reset there.
      Application.LoadLevel(Application.loadedLevel);

      }
       void OnMainMenuClick()
      { 
      	using(AndroidJavaClass jclass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
      	{
		using(AndroidJavaObject jobject = jclass.GetStatic<AndroidJavaObject>("ctx"))
		{
		jobject.Call("hideStickeez");
		}
      	}
      	Time.timeScale=1;
         audio.PlayOneShot(buttonsound);
        Application.LoadLevel("MainMenu");
      }
      void OnDestroy() {
      	// When this component is destroyed, for example on a scene change, unused assets are
      	// unloaded and a garbage collection is forced.
      	Resources.UnloadUnusedAssets();
      	System.GC.Collect();
      }
}
