/*
 * Runs a touch-driven shooter HUD for one player with two weapons, a machine gun and a rocket
 * launcher, plus the pause and game-over panels and ad requests sent to a GameObject named
 * "Admob". OnGUI is the hub: each pass it draws the crosshair, health bar and buttons, checks
 * touches inside rectFire and starts the CameraJerk coroutine, which spawns projectiles and starts
 * checkHit. checkHit casts a ray from the screen centre into the static hit field and picks an
 * effect by the hit collider's tag; for helicopter tags under the gun it calls a heliNNHit method
 * that counts down one gunheliPower entry. SelWeapon, counterRL, rlGunBurst, isPause and hit are
 * shared by these paths. Start has to run before OnGUI, since the layout sizes and textures used
 * there are set up in Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerRotation : MonoBehaviour
{

	public GameObject prefebFireEffect;
	/// <summary>
	/// Steers which ad message the pause panel sends. Each paused OnGUI pass adds 1, and an even
	/// result is pulled back by 2, so from 0 it goes 1, then 2→0, then 1. The parity on the first
	/// paused pass decides the message, and isAdsPause stops any later one.
	/// </summary>
	public int counters;
	/// <summary>
	/// True while the game-over ad is still due. OnGUI clears it after ShowAdd, and the Restart and
	/// Menu buttons set it back.
	/// </summary>
	public bool isdeath = true;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	public GameObject rlRocket;
	public GameObject prefebRLPartical;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlamePos2;
	public GameObject gunFireFlame;
	private GameObject prefebRL;
	public GameObject prefabExplosion;
	public GameObject enemyFirePos;
	public GameObject gunBullet;
	private GameObject prefebgunBullet;
	private GameObject prefebgunBullet2;
	private GameObject explosion;
	public GameObject wayPoint;
	public bool isaddpause = true;
	private Vector2 touchDeltaPosition;
	private object y;
	private object x;
	public float speed = 0.8f;
	/// <summary>
	/// Written by the Physics.Raycast in checkHit and read by every heliNNHit method. Those methods
	/// act on whatever collider the last raycast stored.
	/// </summary>
	public static RaycastHit hit;
	private int playerGunBurst = 30;
	private int DplayerGunBurst = 8 ;
	/// <summary>
	/// Rockets in the current load. At 1, every rocket shot empties it, so CameraJerk takes its
	/// reload path after each shot.
	/// </summary>
	private int rlGunBurst = 1 ;
	private int timeReload = 0;
	private int DtimeReload = 0;
	private int countReload = 90;
	/// <summary>
	/// Rockets left in total, starting at 2. CameraJerk takes one per shot. The RL button only
	/// selects the launcher while this is above 0, and at 0 the fire button plays EmptyBurstSound
	/// instead.
	/// </summary>
	private int counterRL = 2;
	/// <summary>
	/// Earliest Time.time at which the launcher may act again, truncated to whole seconds. If
	/// Time.time is 3.7, it becomes (int)4.7 = 4 and the wait is only 0.3 s. If Time.time is 3.1,
	/// it also becomes 4 and the wait is 0.9 s.
	/// </summary>
	private int DFireTime = 0;
	/// <summary>
	/// Static, so the value is shared by every instance. checkHit sets it to 10 when a rocket hits
	/// a helicopter tag.
	/// </summary>
	public static int heliPower = 25;
	public static float rotationSpeed = 130f;
	
	/// <summary>
	/// One hit counter per helicopter tag, in the order Heli11, Heli21, Heli22, Heli31 … Heli55, at
	/// indexes 0 to 14. It needs at least 15 entries. A target explodes only when its entry reaches
	/// exactly 0. Later hits push the entry below 0 and do nothing more.
	/// </summary>
	public int[] gunheliPower;
	
	/// <summary>
	/// Set by the Escape key in Update. While it is true, OnGUI draws the Escape pause panel
	/// whatever isPause holds.
	/// </summary>
	private bool ispauseesc =  false;
	/// <summary>
	/// While true, Update stops right after its Escape check, and OnGUI draws neither the weapon
	/// buttons nor the fire button.
	/// </summary>
	public bool isPause = false;
	private bool isRL = false;
	public static bool isRocketFire = false;
	/// <summary>
	/// False only for the OnGUI pass in which a touch was inside rectFire. That pass draws the
	/// larger pressed texture and then sets this back to true.
	/// </summary>
	private bool istexFire = true;
	
	/// <summary>
	/// Lets each pause show at most one ad. The Resume and Restart buttons of the pause panel set
	/// it back to true.
	/// </summary>
	private bool isAdsPause = true;
		
    public GUIText uiText;
	
	public PlayerProperties SPlayerProperties;
		
	public AudioClip ReloadSound;
    public AudioClip FireSound;
    public AudioClip TTFireSound;
    public AudioClip EmptyBurstSound;
    public AudioClip RLFireSound;
    public AudioClip woodSound;
    public AudioClip metalSound;
    public AudioClip Bomb;

    /// <summary>
    /// These are captured once in Start. A later screen size or orientation
    /// change is not reflected in any layout that uses them.
    /// </summary>
    private float SW; 
    private float SH;
    
    public GUISkin guiSkin;
    public GUIStyle texPause;
    private Texture texFire;
    private Texture texFire1;
    public GUIStyle texRL;
    public GUIStyle texSecGun;
    private Texture targetPointer;
    private Texture clockBG;
    private Texture clockFG;
    public GUIStyle texResume;
    public GUIStyle texRestart;
    public GUIStyle texMenu;
    private Texture texBG;
    private Texture texBGPause;
    private Texture texBGOver;
    public float clockFGMaxWidth;
    public float currentHealth;
    private object startTime;

    /// <summary>
    /// The health bar rectangle. Start fills these four values from Screen.height only, so the bar
    /// keeps its proportions on screens of any width.
    /// </summary>
    private int btnHealthX = 0;
    private int btnHealthY = 0;
    private int btnHealthWidth = 0;
    private int btnHealthHeight = 0;
       
    public GameObject cameraPos;
    public Vector3 cameraVec;
    /// <summary>
    /// SelWeapon compares against these values. Update sets 0 on death, which matches neither, so
    /// changeWeapon then hides both weapons.
    /// </summary>
    public int WEAPON_GUN = 1;
    public int WEAPON_RL = 2;
    public int SelWeapon = 2;
    /// <summary>
    /// Touch area of the fire button. Input.GetTouch positions count up from the bottom-left, while
    /// GUI Rects count down from the top-left. This rect is therefore given in touch space and
    /// lines up only roughly with the texture drawn in OnGUI.
    /// </summary>
    private Rect rectFire;

    public CharacterController character;
    /// <summary>
    /// Set once ShowAdd has sent a message, so later calls send nothing until a pause-panel button
    /// clears it.
    /// </summary>
    public bool forHeyzAds; 

    /// <summary>
    /// Sends "RequestInterstitial" first. GameObject.Find returns null when no object is named
    /// "Admob", so the SendMessage call would throw. guiSkin.customStyles needs at least three
    /// entries.
    /// </summary>
    public void Start()
    {
    GameObject.Find("Admob").SendMessage("RequestInterstitial");
    SW = Screen.width;
    SH = Screen.height;
    SelWeapon = WEAPON_GUN;
	// With SW=1280 and SH=720 this is x≈1109, y=72, with a side of ≈155.5, so touches 72 to ≈227.5
	// px up from the bottom count. The drawn button spans ≈96.5 to 252 px up from the bottom.
	rectFire = new Rect(SW - SH * 0.237f, SH - SH * 0.90f, SH * 0.216f, SH * 0.216f);
    cameraVec = cameraPos.transform.position;
    loadResources();
    startTime = 10.0f;
    
    // Needs clockFG, which is why loadResources runs first.
    clockFGMaxWidth = clockFG.width;
    currentHealth = 100;

    // With SH=720: width (int)239.04 = 239, height (int)30.96 = 30, and x = y = (int)14.4 = 14.
    btnHealthWidth = (int)(Screen.height * 0.332f);
    btnHealthHeight = (int)(Screen.height * 0.043f);
    btnHealthX = (int)(Screen.height * 0.02f);
    btnHealthY = (int)(Screen.height * 0.02f);

    // Fonts scale with the screen. Styles 0 and 1 follow the height, and style 2 follows the
    // width.
    guiSkin.customStyles[0].fontSize = (int)(Screen.height * 0.035f);
    guiSkin.customStyles[1].fontSize = (int)(Screen.height * 0.055f);
    guiSkin.customStyles[2].fontSize = (int)(Screen.width * 0.05f);
    }
    
    /// <summary>
    /// Loads every HUD texture by name from a Resources folder. Resources.Load returns null for a
    /// missing asset, and the "as Texture2D" cast yields null on a type mismatch. Each button style
    /// uses its "1" texture for both the hover and the active state.
    /// </summary>
    public void loadResources(){
    texPause.normal.background = Resources.Load("texPause") as Texture2D;
    texPause.hover.background = Resources.Load("texPause1") as Texture2D;
    texPause.active.background = Resources.Load("texPause1") as Texture2D;
    texFire = (Texture)Resources.Load("texFire", typeof(Texture));
    texFire1 = (Texture)Resources.Load("texFire1", typeof(Texture));
    texRL.normal.background = Resources.Load("texRL") as Texture2D;
    texRL.hover.background = Resources.Load("texRL1") as Texture2D;
    texRL.active.background = Resources.Load("texRL1") as Texture2D;
    texSecGun.normal.background = Resources.Load("texSecGun") as Texture2D;
    texSecGun.hover.background = Resources.Load("texSecGun1") as Texture2D;
    texSecGun.active.background = Resources.Load("texSecGun1") as Texture2D;
    targetPointer = (Texture)Resources.Load("targetPointer", typeof(Texture));
    clockBG = (Texture)Resources.Load("clockBG", typeof(Texture));
    clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));
    texResume.normal.background = Resources.Load("texResume") as Texture2D;
    texResume.hover.background = Resources.Load("texResume1") as Texture2D;
    texResume.active.background = Resources.Load("texResume1") as Texture2D;
    texRestart.normal.background = Resources.Load("texRestart") as Texture2D;
    texRestart.hover.background = Resources.Load("texRestart1") as Texture2D;
    texRestart.active.background = Resources.Load("texRestart1") as Texture2D;
    texMenu.normal.background = Resources.Load("texMenu") as Texture2D;
    texMenu.hover.background = Resources.Load("texMenu1") as Texture2D;
    texMenu.active.background = Resources.Load("texMenu1") as Texture2D;
    texBG = (Texture)Resources.Load("texBG", typeof(Texture));
    texBGPause = (Texture)Resources.Load("game-paused-bg", typeof(Texture));
    texBGOver = (Texture)Resources.Load("game-over-bg", typeof(Texture));
    }
   
//________________________________________________________________
//________________________OnUPDATE________________________________________
//________________________________________________________________	
  public void Update(){
  	Transform aslDir = GameObject.Find("Main Camera").transform;
    	// Escape is checked before the isPause early return, so it works while paused and sends
    	// "adds" on every press.
    	if (Input.GetKeyDown(KeyCode.Escape)){
			GameObject.Find("Admob").SendMessage("adds");			
			ispauseesc = true;
		if (wayPoint.activeSelf) wayPoint.SetActive(false);
		};
	 
		if (isPause) return; 
		if (!SPlayerProperties.AKGun.animation.isPlaying && SelWeapon == WEAPON_GUN){
		    Vector3 characterPos = character.transform.position;
		    characterPos.y = character.transform.position.y;
		    character.transform.position = characterPos;
		    }
    		// On death, SelWeapon 0 makes changeWeapon hide both weapons. Setting isPause stops
    		// Update's later checks and hides the in-game controls, while OnGUI draws the
    		// game-over panel from playerHealth.
    		if (SPlayerProperties.playerHealth <= 0){
			if (wayPoint.activeSelf) wayPoint.SetActive(false);
			SelWeapon=0;
			changeWeapon();
			isPause = true;
			}
  }

//________________________________________________________________
//________________________ShowAdd________________________________________
//________________________________________________________________	  
  public void ShowAdd(){
int randomvalue = Random.Range(0,2);
	Debug.Log("Curent add: " + randomvalue);
	if (randomvalue == 0 &&  forHeyzAds == false ) 
	{
  	GameObject.Find("Admob").SendMessage("ShowInterstitial");
  	forHeyzAds = true;
  	Debug.Log("Curent add: " + randomvalue);
  	}
  	if (randomvalue == 1 &&  forHeyzAds == false ) 
  	{
  	GameObject.Find("Admob").SendMessage("heyz");
  	forHeyzAds = true;
  	Debug.Log("Curent add: " + randomvalue);
  	}
  	if (randomvalue == 2 &&  forHeyzAds == false ) 
  	{
  	GameObject.Find("Admob").SendMessage("heyz");
  	forHeyzAds = true;
  	Debug.Log("Curent add: " + randomvalue);
  	} 
  
  }

//________________________________________________________________
//________________________GUI________________________________________
//________________________________________________________________ 

    public void OnGUI()
    {
    GUI.skin = guiSkin;

    // Crosshair drawn at half the texture size, offset from the screen centre by width/3.7 and
    // height/3.4. With a 128 px texture that is a 64 px square starting ≈34.6 px left of and ≈37.6
    // px above the centre.
    if (SPlayerProperties.playerHealth > 0) GUI.DrawTexture(new Rect(SW/2-targetPointer.width/3.7f, SH/2-targetPointer.height/3.4f, targetPointer.width/2, targetPointer.height/2), targetPointer);
    if (SPlayerProperties.playerHealth <= 0) {
    // isdeath makes ShowAdd run only on the first OnGUI pass after death, not on every repaint.
    if(isdeath){
  	ShowAdd();
  	isdeath = false;
  	}
        GUI.DrawTexture(new Rect(SW*0.2f, SH*0.2f, SW*0.6f, SH*0.6f), texBGOver); 
        // Level 1 restarts and level 0 is the menu. Load shows the activity indicator first, and
        // the statements after LoadLevel still run within this call.
        if (GUI.Button(new Rect(SW*0.30f, SH*0.50f, SW*0.13f, SH*0.15f), string.Empty, texRestart)){
        StartCoroutine(Load());
       	isdeath = true;
        Application.LoadLevel(1);
        PlayerPrefs.SetInt("HideBanner",1);
      }
         if (GUI.Button(new Rect(SW*0.57f, SH*0.50f, SW*0.13f, SH*0.15f), string.Empty, texMenu)){
       	isdeath = true;
       	StartCoroutine(Load());
        Application.LoadLevel(0);
      }
    }
    
    if (!isPause){
    // Re-enables the AudioSource on "Apache(Clone)" whenever the game is not paused. Each
    // GameObject.Find here searches the scene again.
    if (GameObject.Find("Apache(Clone)") && !GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled ) GameObject.Find("Apache(Clone)").GetComponent<AudioSource>().enabled = true;
      // The RL button does nothing once counterRL is 0, so the launcher can't be reselected
      // without rockets.
      if (GUI.Button(new Rect(SW*0.02f, SH*0.44f, SW*0.11f, SH*0.10f), string.Empty, texRL)) 
        if (counterRL > 0){
      		SelWeapon = WEAPON_RL;
      		changeWeapon();
      	}
      if (GUI.Button(new Rect(SW*0.02f, SH*0.32f, SW*0.11f, SH*0.10f), string.Empty, texSecGun)) {
      	SelWeapon = WEAPON_GUN;
      	changeWeapon();
      }

      

      // Every touch inside rectFire runs the firing code. A later touch outside it sets istexFire
      // back to true, so the last touch decides whether the pressed texture shows.
      for (int i = 0 ; i < Input.touchCount;i++){
	        if(rectFire.Contains(Input.GetTouch(i).position)){
	        if(Input.touchCount>0){
	        istexFire=false;
	      	// CameraJerk plays AKGun's "Fire" animation, and the gun only fires while no AKGun
	      	// animation is playing, so the animation's length sets the gun's rate of fire.
	      	if(SelWeapon==WEAPON_GUN && Time.time > timeReload && !SPlayerProperties.AKGun.animation.isPlaying ){    	
	        		// Two muzzle flashes, one at each muzzle point, removed after 0.1 s.
	        		GameObject g = (GameObject)Instantiate(gunFireFlame, gunFireFlamePos.transform.position, gunFireFlamePos.transform.rotation);
							GameObject g2 = (GameObject)Instantiate(gunFireFlame, gunFireFlamePos2.transform.position, gunFireFlamePos.transform.rotation);
							Destroy(g, 0.1f);
							Destroy(g2, 0.1f);
							StartCoroutine(CameraJerk());
					}
					// The else-if runs only when rockets remain and DFireTime has passed. Both
					// branches push DFireTime forward, and neither runs before it.
					if (SelWeapon==WEAPON_RL)
					if (counterRL <= 0 && Time.time > DFireTime){
							DFireTime = (int)(Time.time + 1);				
							// Sound plays only when the "SoundOn" PlayerPrefs string is exactly
							// "True". A missing key or any other value mutes it.
							if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(EmptyBurstSound, this.transform.position);
					}									
					else if (Time.time > DFireTime) {
							DFireTime = (int)(Time.time + 1);		
							StartCoroutine(CameraJerk());
					}				  
	        }
	        }
	        else istexFire=true;
	        }  

		      if (istexFire==false){
		        istexFire=true;
		        // The pressed texture is 0.02·SH larger and shifted 5 px up and left, so it grows
		        // around the same spot. With SH=720 it is ≈170 px against ≈155.5 px.
		        GUI.DrawTexture(new Rect(SW-SH*0.245f-5, SH*0.65f-5, SH*0.236f, SH*0.236f), texFire1);
		      }
		      else
		      GUI.DrawTexture(new Rect(SW-SH*0.245f, SH*0.65f, SH*0.216f, SH*0.216f), texFire);
    }
    
    
    if (SPlayerProperties.playerHealth > 0)
    if (!isPause){
      // The pause button is offered only while the player is alive and the game is not paused. It
      // also hides the waypoint.
      if (GUI.Button(new Rect(SW-SH*0.119f, SH*0.02f, SH*0.108f, SH*0.108f), string.Empty, texPause)){
        isPause = true;
        wayPoint.SetActive(false);
      }
    }
	
	  float healthNow;
		// At exactly 1000, the bar is full. For example, with SH=720, btnHealthWidth is 239, which
		// gives 239/1.2 ≈ 199 px.
		if (SPlayerProperties.playerHealth == 1000) healthNow = SPlayerProperties.playerHealth/1000f*btnHealthWidth/1.2f; 
		else {
		// Below 1000 the divisor is 1.23 instead of 1.2. With health 500 and a width of 239, that
		// gives 500/1000·239/1.23 ≈ 97 px.
		currentHealth = SPlayerProperties.playerHealth;
		healthNow = currentHealth/1000*btnHealthWidth/1.23f; }
		// With SH=720, y = 14 + 14·1.8 = 39.2 and height = 30 − 48 = −18. clockBG is drawn after
		// this, and GUI draws in call order.
		GUI.DrawTexture(new Rect(SW*0.038f, btnHealthY+btnHealthY*1.8f, healthNow, btnHealthHeight-btnHealthHeight*1.6f), clockFG);
    GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
    
    
    // The Escape panel's buttons: Resume clears both pause flags and shows the waypoint, Restart
    // clears only ispauseesc, and Menu changes no flags.
    if (ispauseesc){
    GUI.DrawTexture(new Rect(SW*0.2f, SH*0.2f, SW*0.6f, SH*0.6f), texBGPause); 	
    	if (GUI.Button(new Rect(SW*0.37f, SH*0.40f, SW*0.28f, SH*0.16f), string.Empty, texResume)){
	        isPause = false;
	        ispauseesc = false;
	        wayPoint.SetActive(true);
      	}
      	if (GUI.Button(new Rect(SW*0.30f, SH*0.58f, SW*0.13f, SH*0.15f), string.Empty, texRestart)){
	        StartCoroutine(Load());
      		ispauseesc = false;
	        Application.LoadLevel(1);
      	}
      	if (GUI.Button(new Rect(SW*0.57f, SH*0.58f, SW*0.13f, SH*0.15f), string.Empty, texMenu)){
	       	StartCoroutine(Load());
	        Application.LoadLevel(0);
      	}
    
    }
    
	// The pause panel is drawn only while alive, and it is skipped while HeliInstantiate.isNextBox
	// is true.
	if (isPause&&SPlayerProperties.playerHealth > 0){
	if(!HeliInstantiate.isNextBox){
	counters++;
	if (counters%2==0) {
	counters-=2;
  	if (isAdsPause == true)
  	{
  	GameObject.Find("Admob").SendMessage("ShowInterstitial");
  	isAdsPause = false;
  	}
  	}
  	// Runs after the even branch. When counters was 2 it is already back to 0 here, so on that
  	// pass only "ShowInterstitial" can be sent.
  	if (counters%2==1  && isAdsPause == true){
  	GameObject.Find("Admob").SendMessage("adds");
  	isAdsPause = false;
  	}
    GUI.DrawTexture(new Rect(SW*0.2f, SH*0.2f, SW*0.6f, SH*0.6f), texBGPause); 
    if (GUI.Button(new Rect(SW*0.37f, SH*0.40f, SW*0.28f, SH*0.16f), string.Empty, texResume)){
        // Resume re-arms both ad flags so the next pause or death can send an ad again.
        isPause = false;
        isAdsPause = true;
        forHeyzAds = false;
        wayPoint.SetActive(true);
      }
      if (GUI.Button(new Rect(SW*0.30f, SH*0.58f, SW*0.13f, SH*0.15f), string.Empty, texRestart)){
        StartCoroutine(Load());
        forHeyzAds = false;
        Application.LoadLevel(1);
        isAdsPause = true;
      }
      if (GUI.Button(new Rect(SW*0.57f, SH*0.58f, SW*0.13f, SH*0.15f), string.Empty, texMenu)){
       	StartCoroutine(Load());
        forHeyzAds = false;
        Application.LoadLevel(0);
      }
  	}
    }
}
//________________________________________________________________
//________________________OnGUI END____________________________________
//________________________________________________________________ 
	
	public IEnumerator CameraJerk() {
		if (SelWeapon == WEAPON_GUN) {
			// Both bullets are pushed with 20000 along this transform's forward axis through
			// TransformDirection, and each is removed after 1 s.
			prefebgunBullet = (GameObject)Instantiate(gunBullet, gunFireFlamePos.transform.position, Quaternion.identity);
			prefebgunBullet2 = (GameObject)Instantiate(gunBullet, gunFireFlamePos2.transform.position, Quaternion.identity);
			prefebgunBullet.rigidbody.AddForce(transform.TransformDirection(new Vector3(0,0,20000)));
			prefebgunBullet2.rigidbody.AddForce(transform.TransformDirection(new Vector3(0,0,20000)));
			Destroy(prefebgunBullet, 1);
			Destroy(prefebgunBullet2, 1);
			SPlayerProperties.AKGun.animation.Play("Fire");
			if (PlayerPrefs.GetString("SoundOn") == "True") {
			audio.clip = FireSound;
			audio.Play();
			}
			// checkHit runs synchronously up to its first yield, so the gun's hit result is
			// handled before the player is nudged.
			StartCoroutine(checkHit());
			Vector3 gunCharacterPos = character.transform.position;
			// Each shot sets the character's height to 0.05 above this transform, not to its own
			// height plus 0.05.
			gunCharacterPos.y = transform.position.y + 0.05f;
			character.transform.position = gunCharacterPos;
		}

		if (SelWeapon == WEAPON_RL) {
		prefebRLPartical.gameObject.SetActive(true);
		// Clones the rocket model at its own pose. The clone needs a Rigidbody for AddForce.
		// prefebRL keeps only the newest clone, which is the one checkHit later destroys.
		prefebRL = (GameObject)Instantiate(rlRocket, rlRocket.transform.position, rlRocket.transform.rotation);
		prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(0,0,5000)));

		Destroy(prefebRL, 4);			
			if (rlGunBurst > 0){
			StartCoroutine(checkHit());
			if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(RLFireSound, this.transform.position);
			Vector3 rlCharacterPos = character.transform.position;
			rlCharacterPos.y = transform.position.y + 0.05f;
			character.transform.position = rlCharacterPos;
			rlGunBurst--;
			counterRL--;
			}
			// With one rocket per load, this reload path follows every shot. ReloadWeapon refills
			// rlGunBurst to 1 before the 1 s wait, and the model is hidden during the wait.
			if (rlGunBurst <= 0){
			rlRocket.gameObject.SetActive(false);
			ReloadWeapon();
			yield return new WaitForSeconds(1);
			rlRocket.gameObject.SetActive(true);
			}
		if (counterRL == 0) rlRocket.gameObject.SetActive(false);
		}


	}//_CameraJerk
	
	/// <summary>
	/// Acts only while the launcher is selected. It hides the launch particle and refills the
	/// single-rocket load.
	/// </summary>
	public void ReloadWeapon(){
		if (SelWeapon == WEAPON_RL) {
			prefebRLPartical.gameObject.SetActive(false);
			rlGunBurst = 1;
		}
	}

	/// <summary>
	/// Casts an unbounded ray through the centre of Camera.main's viewport, near where the
	/// crosshair is drawn. What it strikes is decided at the moment of firing, so the rocket's
	/// actual flight has no effect on the result.
	/// </summary>
	public IEnumerator checkHit() {

		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		// hit is static, so every instance and every running checkHit coroutine share it. The
		// rocket branches below wait before they use the hit, so they keep their own copy.
		if (Physics.Raycast(ray, out hit)) {
			RaycastHit rocketHit = hit;
			// The whole else-if chain down to Heli55 is the single statement under this if, so it
			// runs only for the gun.
			if (SelWeapon == WEAPON_GUN)
			if (hit.collider.tag == "Container" ){
			GameObject metalEffect = (GameObject)Instantiate(prefebMetal, hit.point, this.transform.rotation);
			AudioSource.PlayClipAtPoint(metalSound, this.transform.position);
			Destroy(metalEffect, 0.25f);
			}
			else
			if (hit.collider.tag == "Health"){
			// A health pickup disappears and sets playerHealth to 1000, the value the health bar
			// draws as full.
			hit.collider.gameObject.SetActive(false);
			SPlayerProperties.playerHealth = 1000;
			}
			else
			if (hit.collider.tag == "Tower" || hit.collider.tag == "HouseObject") {
			GameObject woodEffect = (GameObject)Instantiate(prefebWood, hit.point, this.transform.rotation);
			Destroy(woodEffect, 0.75f);
			}
			else
			if (hit.collider.tag == "Terrain" || hit.collider.tag == "Untagged"  ){
			GameObject terrainEffect = (GameObject)Instantiate(prefebTerrain, hit.point, this.transform.rotation);
			Destroy(terrainEffect, 0.75f);
			}
			else
			if (hit.collider.tag == "Heli11"){
				// Each helicopter tag maps to its own method, and each method uses its own
				// gunheliPower index.
				heli11Hit();
			}
			else
			if (hit.collider.tag == "Heli21"){
				heli21Hit();
			}
			else
			if (hit.collider.tag == "Heli22"){
				heli22Hit();
			}
			else
			if (hit.collider.tag == "Heli31"){
				heli31Hit();
			}
			else
			if (hit.collider.tag == "Heli32"){
				heli32Hit();
			}
			else
			if (hit.collider.tag == "Heli33"){
				heli33Hit();
			}
			else
			if (hit.collider.tag == "Heli41"){
				heli41Hit();
			}
			else
			if (hit.collider.tag == "Heli42"){
				heli42Hit();
			}
			else
			if (hit.collider.tag == "Heli43"){
				heli43Hit();
			}
			else
			if (hit.collider.tag == "Heli44"){
				heli44Hit();
			}
			else
			if (hit.collider.tag == "Heli51"){
				heli51Hit();
			}
			else
			if (hit.collider.tag == "Heli52"){
				heli52Hit();
			}
			else
			if (hit.collider.tag == "Heli53"){
				heli53Hit();
			}
			else
			if (hit.collider.tag == "Heli54"){
				heli54Hit();
			}
			else
			if (hit.collider.tag == "Heli55"){
				heli55Hit();
			}


	//END WeaponGun

		if (SelWeapon == WEAPON_RL)
		if (hit.collider.tag == "Heli11" || hit.collider.tag == "Heli21" || hit.collider.tag == "Heli22" || hit.collider.tag == "Heli31" || hit.collider.tag == "Heli32" || hit.collider.tag == "Heli33" || hit.collider.tag == "Heli41" || hit.collider.tag == "Heli42" || hit.collider.tag == "Heli43" || hit.collider.tag == "Heli44" || hit.collider.tag == "Heli51" || hit.collider.tag == "Heli52" || hit.collider.tag == "Heli53" || hit.collider.tag == "Heli54" || hit.collider.tag == "Heli55")
		{
		yield return new WaitForSeconds(0.5f);
		explosion = (GameObject)Instantiate(prefabExplosion, rocketHit.point, this.transform.rotation);
		Destroy(explosion, 2);
		Destroy(prefebRL, 1);
    	// Deactivates the GameObject that owns the hit collider, taken from the local copy in case
    	// hit was overwritten during the wait.
    	rocketHit.collider.gameObject.SetActive(false);
    	heliPower = 10;
    	if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
		}
		else
		if (hit.collider.tag == "Container"){
		yield return new WaitForSeconds(1);
		// A rocket hitting a Container waits 1 s, and the explosion is placed 10 units along world
		// z from the hit point.
		explosion = (GameObject)Instantiate(prefabExplosion, rocketHit.point+new Vector3(0,0,10), this.transform.rotation);
		Destroy(explosion, 2);
		Destroy(prefebRL, 1);
		}
		else
		if (hit.collider.tag == "Tower" || hit.collider.tag == "Terrain"){
		yield return new WaitForSeconds(0.5f);
		explosion = (GameObject)Instantiate(prefabExplosion, rocketHit.point, this.transform.rotation);
		Destroy(explosion, 2);
		Destroy(prefebRL, 1);
		}


		} //IF RAYHIT
	}//CHECKHIT
	
	/// <summary>
	/// Hides both weapons and then shows only the selected one, so any other SelWeapon value leaves
	/// both hidden. isRL mirrors the choice. The gun is shown only once Time.time is past
	/// timeReload.
	/// </summary>
	public void changeWeapon(){
		SPlayerProperties.RL.SetActive(false);
		SPlayerProperties.GunMachine.SetActive(false);
		isRL = false;
		if (SelWeapon == WEAPON_RL){
		isRL = true;
		SPlayerProperties.RL.SetActive(true);
		}
		if (SelWeapon == WEAPON_GUN && Time.time > timeReload) SPlayerProperties.GunMachine.SetActive(true);
	}//END OF CHANGE WEAPON
	
	/// <summary>
	/// Starts the large handheld activity indicator and then waits one frame. Callers start it
	/// right before Application.LoadLevel so the indicator covers the load.
	/// </summary>
	public IEnumerator Load(){
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	Handheld.StartActivityIndicator();
	yield return new WaitForSeconds(0);
	    }
	    
//______________________HIT-Heli11_______________________//	
	public void heli11Hit(){
	gunheliPower[0]=gunheliPower[0]-1;
		if (gunheliPower[0] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
   		}
//______________________HIT-Heli21_______________________//	
   		public void heli21Hit(){
   		gunheliPower[1]=gunheliPower[1]-1;
		if (gunheliPower[1] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli22_______________________//	
		public void heli22Hit(){
   		gunheliPower[2]=gunheliPower[2]-1;
		if (gunheliPower[2] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli31_______________________//		
		public void heli31Hit(){
   		gunheliPower[3]=gunheliPower[3]-1;
		if (gunheliPower[3] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli32_______________________//	
		public void heli32Hit(){
   		gunheliPower[4]=gunheliPower[4]-1;
		if (gunheliPower[4] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli33_______________________//	
		public void heli33Hit(){
   		gunheliPower[5]=gunheliPower[5]-1;
		if (gunheliPower[5] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli41_______________________//		
		public void heli41Hit(){
   		gunheliPower[6]=gunheliPower[6]-1;
		if (gunheliPower[6] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli42_______________________//	
		public void heli42Hit(){
   		gunheliPower[7]=gunheliPower[7]-1;
		if (gunheliPower[7] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli43_______________________//	
		public void heli43Hit(){
   		gunheliPower[8]=gunheliPower[8]-1;
		if (gunheliPower[8] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli44_______________________//
		public void heli44Hit(){
   		gunheliPower[9]=gunheliPower[9]-1;
		if (gunheliPower[9] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
     		}
//______________________HIT-Heli51_______________________//
		public void heli51Hit(){
   		gunheliPower[10]=gunheliPower[10]-1;
		if (gunheliPower[10] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli52_______________________//
		public void heli52Hit(){
   		gunheliPower[11]=gunheliPower[11]-1;
		if (gunheliPower[11] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli53_______________________//
		public void heli53Hit(){
   		gunheliPower[12]=gunheliPower[12]-1;
		if (gunheliPower[12] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli54_______________________//
		public void heli54Hit(){
   		gunheliPower[13]=gunheliPower[13]-1;
		if (gunheliPower[13] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
		}
//______________________HIT-Heli55_______________________//
		public void heli55Hit(){
   		gunheliPower[14]=gunheliPower[14]-1;
		if (gunheliPower[14] == 0){
		explosion = (GameObject)Instantiate(prefabExplosion, hit.point, this.transform.rotation);
		Destroy(explosion, 2);
    		hit.collider.gameObject.SetActive(false);
    		if (PlayerPrefs.GetString("SoundOn") == "True") AudioSource.PlayClipAtPoint(Bomb, this.transform.position);
    		}
}
}
