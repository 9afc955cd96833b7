/*
 * Runs a one-button bouncing game: each tap in Update pushes the body up with a force chosen by
 * its fall speed, and when a wall bounce reverses horizontal velocity, Update calls Flip. Flip
 * turns the fish, counts the bounce in choques, and schedules respawnSpikes and restoreSpikes.
 * respawnSpikes pushes random spikes out of the wall ahead and adds more, and more speed, as
 * choques grows; restoreSpikes pulls the wall left behind back in. OnTriggerEnter2D tracks two
 * health points and ends the game on the second "Finish" hit. OnGUI draws the start, score and
 * game-over screens, and Restart puts the run state back to its start values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class PlayerMovementScript : MonoBehaviour {

    /// <summary>
    /// Flip, respawnSpikes and restoreSpikes all branch on this flag, so Flip must toggle it before
    /// it schedules the other two.
    /// </summary>
    bool facingRight = true; // For determining which way the player is currently facing.
    public float speed = 5f;
    /// <summary>
    /// OnTriggerEnter2D handles only the values 2 and 1: a "Finish" hit at 2 drops it to 1, and a
    /// "Finish" hit at 1 ends the game; Restart sets it back to 2.
    /// </summary>
    public float playerHealth = 2;
    /// <summary>
    /// Bounce count: each Flip adds one, OnGUI shows it as the score, it is checked against the
    /// stored "record", and it sets the difficulty in respawnSpikes and the milestones in
    /// checkLogros.
    /// </summary>
    private int choques = 0;
	public GameObject pinchosIzq;
	public GameObject pinchosDrch;
	/// <summary>
	/// Counts non-Finish trigger touches while at one health: from 1 it climbs to 5, and the next
	/// touch restores health, so five touches heal the fish.
	/// </summary>
	public float boundsRestoreHealth = 1;
    public bool gameOver = false;
    /// <summary>
    /// Keeps ponRecord from spawning the "Record" object more than once per run; Restart clears it.
    /// </summary>
    bool recordShowed = false;
    /// <summary>
    /// Speed caps for the choques bands 21–24, 40–59 and 60+ in respawnSpikes; from the start value
    /// of 3, velocidad goes to 4 at 21 bounces, 5 at 40 and 6 at 60.
    /// </summary>
    int limit1 = 4;
    int limit2 = 5;
    int limit3 = 6;

	public GUIStyle estilo;
	/// <summary>
	/// Alpha of the CONTINUE button; Update raises it by 0.02 a frame to 1 and then drops it to 0,
	/// so the button fades in over about 50 frames and blinks.
	/// </summary>
	public float ContinueStyle = 0;

	/// <summary>
	/// Tap forces picked in Update from vertical speed; the faster the fish falls, the larger the
	/// push.
	/// </summary>
	float jump1 = 270;
	float jump2 = 200;
	float jump3 = 70;

	/// <summary>
	/// Horizontal speed that Flip sets, with its sign taken from facingRight; respawnSpikes raises
	/// it and Restart resets it to 3.
	/// </summary>
	float velocidad = 3;
	
	GameServicesScript gameService;
	
	/// <summary>
	/// Virtual resolution: OnGUI scales GUI.matrix by screen size divided by these values, so every
	/// Rect below is given in this space.
	/// </summary>
	float native_width = Constants.DEFAULT_NATIVE_WIDTH;
	float native_height = Constants.DEFAULT_NATIVE_HEIGHT;

    // Background music
    public AudioSource music;
    public AudioSource jump;
    public AudioSource fail;

    /// <summary>
    /// Counts game overs; on the third one it goes back to 0 and an offer wall or a banner is
    /// shown.
    /// </summary>
    public int inter = 0;

    public GameObject muroBot;
    AndroidJavaObject activity;
    public UDialog uDialog;
    AndroidJavaClass unityPlayer;
    AndroidJavaObject activitypush;
    AndroidJavaObject pushPlugin;

    static AndroidJavaClass gate = null;

    [DllImport("__Internal")]
    static extern void ShareDradevexApp();

    [DllImport("__Internal")]
    static extern void LoginFlurry();
  

    void Start()
    {
        if (PlayerPrefs.GetString("sonido") == "ON")
        {
            music.Play();
        }

        PlayerPrefs.SetInt("inter", 0);

         music.loop = true;

        // Gravity stays off until the first real tap sets it to 0.5, so the fish hangs still on
        // the start screen.
        rigidbody2D.gravityScale = 0;
        gameService = (GameServicesScript) gameObject.GetComponent(typeof(GameServicesScript));
		
		// Every non-trigger collider gets bounciness 1, so a wall hit sends the full horizontal
		// speed back. Toggling enabled re-registers the collider so the new material value takes
		// effect. Because sharedMaterial is shared, the game-over code must lower it again and
		// Restart must raise it back.
		Collider2D[] cols2 = gameObject.GetComponents<Collider2D>();
		foreach (Collider2D col in cols2)
		{
			if(!col.isTrigger)
			{
				col.sharedMaterial.bounciness = 1f;
				col.enabled = false;
				col.enabled = true;
			}
			
		}
        // Starts the bubble loop, which reschedules itself.
        showBubbles();

        // Gets the current Android activity, keeps it in activity for the later analytics, ad and
        // share calls, and starts the push-notification plugin.
        unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        activitypush = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        	
   		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        activitypush = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity = activitypush;
             pushPlugin = new AndroidJavaObject("com.dradevex.gcmunityplugin.GCMDradevex", activitypush);
             pushPlugin.Call("init", "YOUR_PUSH_APP_ID", "http://push.example/apps/push/keepRegistration.php");
       
    }
  
    /// <summary>
    /// Spawns a "Bubbles" object at a random x in [-2.5, 2.5], destroys it after 10 s and calls
    /// itself again after 9 s, so two bubble sets overlap for one second.
    /// </summary>
    void showBubbles() {
        
		GameObject o = (GameObject)Instantiate(Resources.Load("Bubbles"), new Vector3(Random.Range(-2.5f,2.5f),-3f,0), Quaternion.identity);
		o.transform.eulerAngles = new Vector3(270,0,0);
		SpriteRenderer bubblesRenderer = o.GetComponent<SpriteRenderer>();
		
		// Puts the particles on the same sorting layer and order as the bubble sprite, so they
		// draw in its place.
		o.particleSystem.renderer.sortingLayerID = bubblesRenderer.sortingLayerID;
		o.particleSystem.renderer.sortingOrder = bubblesRenderer.sortingOrder;
		
		Destroy(o,10);
		Invoke("showBubbles",9);
    }

    void Update () {
		
		if(ContinueStyle < 1)
			ContinueStyle+=0.02f;
		else
			ContinueStyle = 0;
		
		// Runs every frame; the record guard inside checkLogros keeps a milestone from being
		// reported again on later frames.
		checkLogros();

        // Keeps the music in step with the "sonido" flag that SoundScript writes, but only during
        // play, so the music stays stopped after a game over.
        if (!gameOver) {
            if (PlayerPrefs.GetString("sonido") == "ON") {
                if (!music.isPlaying)
                    music.Play();
            } else {
                if (PlayerPrefs.GetString("sonido") == "OFF")
                    if (music.isPlaying)
                        music.Stop();
            }
        }

        if (!gameOver &&  Input.GetMouseButtonDown(0)) {

            RaycastHit hit;
            // A 3D hit, such as on the sound button, means the tap was on a button and not a jump;
            // taps are also ignored while timeScale is not 1.
            bool isHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
            if (!isHit && Time.timeScale == 1)
            {
                // Zero horizontal speed means the run has not started yet, because Start and
                // Restart leave it at 0.
                if (rigidbody2D.velocity.x == 0) {
                    GameObject.Find("will").GetComponent<Animator>().SetTrigger("Start");

                    // On first launch this tap only marks the tutorial, and OnGUI shows the
                    // instructions; the next tap starts the run.
                    if (!Tutorial())
                    {
                        PlayerPrefs.SetString("FirstTime", "NO");
                        transform.position = new Vector3(0, transform.position.y, transform.position.z);
                        rigidbody2D.gravityScale = 0.5f;
                        rigidbody2D.velocity = new Vector2(velocidad, 0);
                        // Sends an analytics event for the game screen, tagged with the stored
                        // "company" value or "Organico".
                        AndroidJavaObject flurry = new AndroidJavaObject("com.dradevex.flurryunityclient.DradevexFlurryUnityClient", activity);
                        flurry.Call("sendEvent", "Pantalla_Juego", "Company", PlayerPrefs.GetString("company", "Organico"));
                    }
                            
                }

                // Push by vertical speed: vy = -3 uses jump1 (270), vy = -1 uses jump2 (200) and
                // vy = 0.5 uses jump3 (70); at exactly 0 no branch matches and no force is added.
                // The x part of the force is the current x velocity.
                if (rigidbody2D.velocity.y <= -2){
                    jump.Play();
                    rigidbody2D.AddForce(new Vector2(rigidbody2D.velocity.x, jump1));
                }
                else if (rigidbody2D.velocity.y < 0 && rigidbody2D.velocity.y > -2){
                    jump.Play();
                    rigidbody2D.AddForce(new Vector2(rigidbody2D.velocity.x, jump2));
                }
                else if (rigidbody2D.velocity.y > 0)
                {
                    jump.Play();
                    rigidbody2D.AddForce(new Vector2(rigidbody2D.velocity.x, jump3));
                }
            }            
        }
        // A wall bounce flips the sign of x velocity away from facingRight, so Flip runs; it then
        // sets velocity to ±velocidad, which makes the signs match again and stops it from running
        // twice.
        if (!gameOver) {
            if (rigidbody2D.velocity.x > 0 && facingRight == false)
            {
                // ... flip the player.
                Flip();
            }
           
            // Otherwise if the input is moving the player left and the player is facing right...
            else if (rigidbody2D.velocity.x < 0 && facingRight == true)
            {
                // ... flip the player.
                Flip();
            }
        }

        // On Android, the back key quits the app.
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
            return;
        }
     
	}
    /// <summary>
    /// The "FirstTime" flag goes from unset, to "ON" after this first call, to "NO" once a run
    /// starts; only the unset state returns true.
    /// </summary>
    bool Tutorial()
    {
        if (PlayerPrefs.GetString("FirstTime").Equals("ON") || PlayerPrefs.GetString("FirstTime").Equals("NO"))
            return false;
        else
        {
            PlayerPrefs.SetString("FirstTime", "ON");
            return true;
        }
    }
	
	public void SendMiniplayStat(string szName, int iValue) {
	}

    /// <summary>
    /// The branch is chosen by health and tag: a "Finish" hit at 1 health ends the game, a "Finish"
    /// hit at 2 costs one point, and any other trigger at 1 counts toward healing. Other triggers
    /// at 2 health do nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Finish" && !gameOver && playerHealth == 1)
        {
			
			gameObject.GetComponent<Animator>().SetBool("hurt", false);

			rigidbody2D.angularVelocity = 0;
			
			// The stored record is only ever raised, never lowered.
			if(PlayerPrefs.GetInt("record") < choques)
			{
				PlayerPrefs.SetInt("record", choques);
			}
			
			// Removes the marker that ponRecord spawned and swaps in the game-over eyes; child 1
			// must hold a SpriteRenderer.
			Destroy(GameObject.Find("Record"));
			transform.GetChild(1).transform.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Character/OJOS2");

			Collider2D[] cols2 = gameObject.GetComponents<Collider2D>();
			foreach (Collider2D col2 in cols2)
			{
				if(!col2.isTrigger)
				{
					// Low bounciness and full gravity let the body drop and settle instead of
					// bouncing off the walls.
					col2.sharedMaterial.bounciness = 0.1f;
					col2.enabled = false;
					col2.enabled = true;
				}
			}
			rigidbody2D.gravityScale = 1f;
            gameOver = true;
            music.Stop();
            // The bottom wall falls back to the default 2D physics material.
            muroBot.collider2D.sharedMaterial = null;
            if (PlayerPrefs.GetString("sonido") == "ON") {
                fail.Play();
            }

            // On the third game over, Random.Range(0, 2) returns 0 or 1: 0 opens the offer wall,
            // which must be posted to the Android UI thread, and 1 shows a centered banner.
            inter++;
            
              AndroidJavaObject flurry = new AndroidJavaObject("com.dradevex.flurryunityclient.DradevexFlurryUnityClient", activity);
              flurry.Call("sendEvent", "Pantalla_Menu", "Company", PlayerPrefs.GetString("company", "Organico"));
            
			switch (inter)
            {
                default:
                    break;
                case 3:
                  int option = UnityEngine.Random.Range(0, 2);
                    
                    inter = 0;
                    if (option == 0)
                    {
                        AndroidJavaClass gate = new AndroidJavaClass("com.dradevex.offerwall.DradevexOfferWallUnityBridge");

                      	activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                    	{
                            
                        gate.CallStatic("loadAndShowOfferWall", activity, "YOUR_OFFERWALL_APP_ID");
                    	}));
                    }
                    else {
                        
                        DradevexAdSDK.AdBanner("YOUR_BANNER_ZONE_ID", DradevexAdSDK.Centered);
                    }
                    break;
            }

            // Sends the final bounce count to the leaderboard through GameServicesScript.
            gameService.submitScore("YOUR_LEADERBOARD_ID", choques);

        }else if(playerHealth == 2 && col.gameObject.tag == "Finish" && !gameOver){
			
			// First hit: the hurt animation plays and the fish spins at 500 degrees per second
			// until it heals.
			gameObject.GetComponent<Animator>().SetBool("hurt", true);

			playerHealth--;
			
			rigidbody2D.angularVelocity = 500;
		}
		
		else if(playerHealth == 1 && col.gameObject.tag != "Finish"){
			
			if(boundsRestoreHealth < 5){
				boundsRestoreHealth++;
			}else
			{
				gameObject.GetComponent<Animator>().SetBool("hurt", false);

				playerHealth++;
				boundsRestoreHealth = 1;
				// Healing undoes the spin left over from the first hit.
				transform.rotation = Quaternion.identity;
				rigidbody2D.angularVelocity = 0;
			}
			
		}
    }

    /// <summary>
    /// Flip sets the x scale to ∓0.5, with a negative value for facing right; 0.1 s later
    /// respawnSpikes widens it to ∓0.7.
    /// </summary>
    void Flip()
    {
        // Switch the way the player is labelled as facing.
        facingRight = !facingRight;
        
        // Multiply the player's x local scale by -1.
        Vector3 theScale = transform.localScale;
        
        theScale.x *= -1;
        
        transform.localScale = theScale;
		choques++;
		
		// The marker appears only when a positive stored record is beaten, so on a first game
		// (record 0) none is shown.
		if(PlayerPrefs.GetInt("record") < choques && PlayerPrefs.GetInt("record") > 0)
		{
			ponRecord();
		}

		// Setting velocity here also zeroes vertical speed, so every wall bounce starts the fall
		// again from rest.
		if (facingRight == true)
		{
            //Sistema de colisiones para pinchos Izquierdos
            Vector3 theScaleLeft = transform.localScale;
                
            theScaleLeft.x = -0.5f;

            transform.localScale = theScaleLeft;
            
            
            rigidbody2D.velocity = new Vector2(velocidad, 0);
		}
		// Otherwise if the input is moving the player left...
		else if (facingRight == false)
		{
			
            //Sistema de colisiones para pinchos Derechos
            Vector3 theScaleRight = transform.localScale;
                
            theScaleRight.x = 0.5f;
                
            transform.localScale = theScaleRight;

            rigidbody2D.velocity = new Vector2(-velocidad, 0);
		}
		
		// Go Again
		Invoke("respawnSpikes",0.1f);
		// At 0.1 s, spikes come out of the wall the fish is now heading to; at 0.5 s, the wall it
		// just left is cleared.
		Invoke ("restoreSpikes",0.5f);
	}
	
	
	//-------------- Pinchos ---------------//
	void restoreSpikes(){
	
		// Moves every child of the wall behind the fish back to local x 0.
		if(facingRight == true){
			for(int i=0; i<pinchosIzq.transform.childCount; i++){
				pinchosIzq.transform.GetChild(i).transform.localPosition = new Vector3(0 ,pinchosIzq.transform.GetChild(i).transform.localPosition.y ,pinchosIzq.transform.GetChild(i).transform.localPosition.z);
			}
		}else if(facingRight == false){
			for(int i=0; i<pinchosDrch.transform.childCount; i++){
				pinchosDrch.transform.GetChild(i).transform.localPosition = new Vector3(0 ,pinchosDrch.transform.GetChild(i).transform.localPosition.y ,pinchosDrch.transform.GetChild(i).transform.localPosition.z);
			}
		}
	}
	
	/// <summary>
	/// Fills the wall ahead: when facing right this is pinchosDrch, pushed to x -0.8, and otherwise
	/// pinchosIzq, pushed to x 0.8.
	/// </summary>
	void respawnSpikes(){
	
		GameObject spikes = null;
		float spikesX = 1f;	
		int num = 0;

		if (facingRight == true)
		{
			
			Vector3 theScaleLeft = transform.localScale;
            theScaleLeft.x = -0.7f;
            transform.localScale = theScaleLeft;
            
			spikes = pinchosDrch;
			spikesX = -0.8f;

        }else if (facingRight == false)
		{
			Vector3 theScaleRight = transform.localScale;
            theScaleRight.x = 0.7f;
            transform.localScale = theScaleRight;
			spikes = pinchosIzq;
			spikesX = 0.8f;
        }
		
		
		// Number of spikes by bounces: for example, 10 bounces give 3, 30 give 6, and 60 or more
		// give 7. Speed goes up by 1 on each flip in the 21–24, 40–59 and 60+ bands until it
		// reaches that band's cap.
		if(choques < 4)
            num = 1;
        else if(choques >= 4 && choques < 7)
            num = 2;
        else if(choques >= 7 && choques < 12)
            num = 3;
        else if(choques >= 12 && choques < 17)
            num = 4;
        else if(choques >= 17 && choques < 21)
            num = 5;
        else if (choques >= 21 && choques < 25)
        {
            if (velocidad < limit1)
                velocidad += 1;

            num = 5;
        }
        else if (choques >= 25 && choques < 40)
            num = 6;

        else if (choques >= 40 && choques < 60) 
        {
            if (velocidad < limit2)
                velocidad += 1;
                num = 6;
        }
        else if(choques >= 60)
        {
            if (velocidad < limit3)
                velocidad += 1;

            num = 7;
        }

	
		// Picks num distinct children without replacement; if the wall has fewer children than
		// num, all of them come out.
		ArrayList lista = new ArrayList();
		for(int i=0; i<spikes.transform.childCount; i++){
			lista.Add(i);
		}
		
		for(int i=0; i<num && lista.Count > 0; i++){
			
			int numRdm = (int)lista[Random.Range(0, lista.Count)];
			spikes.transform.GetChild(numRdm).transform.localPosition = new Vector3(spikesX ,spikes.transform.GetChild(numRdm).transform.localPosition.y ,spikes.transform.GetChild(numRdm).transform.localPosition.z);
			// Random.Range(0, 3) returns 0, 1 or 2, so one of three fish sprites is picked.
			int fishType = Random.Range(0, 3);
			
			if(fishType == 0 || fishType == 3)
				spikes.transform.GetChild(numRdm).transform.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/PIRANA");
            else if (fishType == 1)
				spikes.transform.GetChild(numRdm).transform.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/PIRANA2");
            else if (fishType == 2)
				spikes.transform.GetChild(numRdm).transform.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/PIRANA3");
			// ArrayList.Remove removes the matching boxed value, not the item at that index, which
			// keeps the remaining choices distinct.
			lista.Remove(numRdm);
			
		}
			
	
	}
	
	//-------------- Pinchos ---------------//

    void OnGUI() {

		 // For example, a screen twice the native width gives rx = 2, so every GUI Rect is drawn
		 // twice as wide.
		 float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		
		// Start screen: shown while the fish is not moving and the game is not over.
		if(rigidbody2D.velocity.x == 0 && !gameOver){

			GUI.Label(new Rect(0, 120, native_width,100), "TAP TO START", estilo);
			Vector3 tapPosition = GameObject.Find("will").transform.GetChild(0).transform.position;

			// The extra labels wait until the first child of "will" has moved down to y -1.1 or
			// below.
			if(tapPosition.y <= -1.1f)
			{
				GUI.Label(new Rect(0, 850, native_width,100), "DEAL WITH IT!", estilo);
                if(PlayerPrefs.GetString("FirstTime").Equals("ON"))
				    GUI.Label(new Rect(0, 250, native_width, 600), "TAP ON THE SCREEN TO MAKE THE FISH JUMP.\n \n AVOID TOUCH SHARK TEETH AND OTHER FISH\n \nTHAT APPEAR ON THE SIDES OF THE SCREEN.\n \n \n \nIF YOU TOUCH AN ENEMY TWO TIMES...\n \nYOU WILL LOST!", estilo);
			}
			
		}
		
		if (gameOver)
		{
		
			GUI.Label(new Rect(0, 150, native_width,100), "GAME OVER", estilo);
			GUI.Label(new Rect(0, 250, native_width,100), "Current :" + choques + " bounces", estilo);
			GUI.Label(new Rect(0, 300, native_width,100), "  Best  :" + PlayerPrefs.GetInt("record") + " bounces", estilo);
		
			// Only the CONTINUE button uses the blinking alpha; full opacity is restored right
			// after it.
			GUI.color = new Color(1,1,1,ContinueStyle);
			if(GUI.Button(new Rect(300, 375, native_width - 600,50), "CONTINUE", estilo))
			{
				uDialog.showDialogContinue();
			}
			
			GUI.color = new Color(1,1,1,1);
			
			if(GUI.Button(new Rect(300, 450, native_width - 600,100), "RESTART", estilo))
			{
				// Restart takes the starting bounce count; RESTART passes 0.
				Restart(0);
			}
			
			if(GUI.Button(new Rect(300, 600, native_width - 600,100), "ACHIEVEMENTS", estilo))
		    {
			  Social.ShowAchievementsUI();
			}
			
			if(GUI.Button(new Rect(300, 700, native_width - 600,100), "LEADERBOARD", estilo))
		    {
			    gameService.showLeaderBoard("YOUR_LEADERBOARD_ID");
			}

            if (GUI.Button(new Rect(300, 800, native_width - 600, 100), "SHARE", estilo))
            {
              // The share sheet is opened through an Android plugin on the UI thread, with fixed
              // share text.
              unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
          AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

          AndroidJavaClass gate = new AndroidJavaClass("com.dradevex.sharepluginunity.SharePluginUnity");

          activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                  gate.CallStatic("share", activity, "Share your highscore with...", "WTF:Will the Fish! for Android", "Play Will the Fish and get the high score with this fabulous aquatic survival arcade \nhttps://play.google.com/store/apps/details?id=com.dradevex.bouncingfish");
             }));
            }

		}
		else if (rigidbody2D.velocity.x != 0)
		{
			// The running bounce count, shown while the fish is moving.
			GUI.Label(new Rect(0, 250, native_width,100), choques + string.Empty, estilo);
		}
		

    }
	
	/// <summary>
	/// Spawns the "Record" marker the first time the record is beaten in a run.
	/// </summary>
	void ponRecord(){
		
		if(!recordShowed)
		{
		
			recordShowed = true;
			Instantiate(Resources.Load("Record"),new Vector3(0.3f,2.27f,0),Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Resets health, forces, speed, spikes, eye sprite, physics and position. The x scale is left
	/// negative to match facingRight = true. choques is set to rebounds before respawnSpikes runs,
	/// so a higher start count brings out more spikes on the right wall at once. inter and the
	/// speed caps are not reset.
	/// </summary>
	public void Restart(int rebounds)
	{
		playerHealth = 2;
		boundsRestoreHealth = 1;
		
		jump1 = 270;
		jump2 = 200;
		jump3 = 70;
		
		velocidad = 3;
		
		for(int i=0; i<pinchosIzq.transform.childCount; i++){
			pinchosIzq.transform.GetChild(i).transform.localPosition = new Vector3(0 ,pinchosIzq.transform.GetChild(i).transform.localPosition.y ,pinchosIzq.transform.GetChild(i).transform.localPosition.z);
		}
		for(int i=0; i<pinchosDrch.transform.childCount; i++){
			pinchosDrch.transform.GetChild(i).transform.localPosition = new Vector3(0 ,pinchosDrch.transform.GetChild(i).transform.localPosition.y ,pinchosDrch.transform.GetChild(i).transform.localPosition.z);
		}
		
		transform.GetChild(1).transform.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Character/OJOS1");

		rigidbody2D.velocity = new Vector2(0, 0);
		rigidbody2D.gravityScale = 0;
		rigidbody2D.angularVelocity = 0;
		transform.localEulerAngles = new Vector3(0, 0, 0);
		transform.position = new Vector3(0,1.15f,-1);
		
		Vector3 theScale = transform.localScale;
		
        if (theScale.x > 0) {
			theScale.x *= -1;
			
			transform.localScale = theScale;
		}
		
		facingRight = true;
		
		choques = rebounds;
        gameOver = false;
        recordShowed = false;
        if (PlayerPrefs.GetString("sonido") == "ON") {
            music.Play();
        }

        if (fail.isPlaying) {
            fail.Stop();
        }

		Collider2D[] cols2 = GetComponents<Collider2D>();
			foreach (Collider2D col2 in cols2)
			{
				if(!col2.isTrigger)
				{
					col2.sharedMaterial.bounciness = 1f;
					col2.enabled = false;
					col2.enabled = true;
				}
			}
		
		respawnSpikes();
		
	}

	/// <summary>
	/// At each milestone bounce count, if the stored record is below it, the record is raised to it
	/// and the achievement is reported as fully complete; the callback's result is ignored.
	/// </summary>
	void checkLogros()
	{

        switch (choques)
        {
            default:
                break;

            case 12:
                if(PlayerPrefs.GetInt("record")<12)
                {
					PlayerPrefs.SetInt("record",choques);
                	Social.ReportProgress("YOUR_ACHIEVEMENT_ID_12", 100.0, success => { });

                }
                break;
            
            case 18:
                if(PlayerPrefs.GetInt("record")<18)
                {
					PlayerPrefs.SetInt("record",choques);
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_18", 100.0, success => { });
                }
                break;
            
            case 28:
                   if(PlayerPrefs.GetInt("record")<28)
                {
					PlayerPrefs.SetInt("record",choques);
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_28", 100.0, success => { });
                }
                break;
            
            case 36:
                if(PlayerPrefs.GetInt("record")<36)
                {
					PlayerPrefs.SetInt("record",choques);
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_36", 100.0, success => { });
                }
                break;
            
            case 48:
                if(PlayerPrefs.GetInt("record")<48)
                {
					PlayerPrefs.SetInt("record",choques);
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_48", 100.0, success => { });
                }
                break;
            
            case 60:
               if(PlayerPrefs.GetInt("record")<60)
                {
					PlayerPrefs.SetInt("record", choques);
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_60", 100.0, success => { });
                }
                break;
            
            case 80:
                if(PlayerPrefs.GetInt("record")<80)
                {
					PlayerPrefs.SetInt("record",choques);
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_80", 100.0, success => { });
                }
                break;
            
            case 100:
                if(PlayerPrefs.GetInt("record")<100)
                {
					PlayerPrefs.SetInt("record",choques);
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_100", 100.0, success => { });
                }
                break;

		}


}
	
	/// <summary>
	/// Returns the current bounce count.
	/// </summary>
	public int getRebounds()
	{
		return choques;
	}

    void OnApplicationPause(bool pauseStatus) {
    }
  
    void OnApplicationFocus(bool focusStatus)
    {
        
        // Each time the app regains focus, reclaimRewards is called on the incentive SDK.
        if (focusStatus)
        {
            DradevexIncentSDK.reclaimRewards("YOUR_INCENT_APP_ID");
        }
    }
}
