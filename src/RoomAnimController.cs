/*
 * Animates the room's decorative effects: short lights sliding along the four walls, long lights
 * travelling through the room's depth, a shockwave that moves away and fades in a loop, and a mesh
 * of random laser lines. In Start, RoomAnimController builds one CrossLight per
 * "RoomLineLightCross" object and one LongLight per "RoomLineLightLong" object. SetRoomProperties
 * then chooses which effects show and how the long lights move. Each frame while the game state is
 * Running, the lights and shockwave advance by Time.deltaTime only when the game is unpaused, and
 * the laser show draws even while paused.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrossLight
{

	private GameObject 		obj;
	/// <summary>
	/// Update adds 2 per second, so one slide lasts half a second at normal speed; UpdatePosition
	/// maps it onto the wall span.
	/// </summary>
	private float			progress;			// progress from top to bottom
	private WallSide 		side;				// what wall?
	private float			z;
	private Vector3 		position = new Vector3(0,0,0);
	/// <summary>
	/// Seconds left before the next slide: while it is 0 or more the light counts down, and once it
	/// drops below zero a slide runs.
	/// </summary>
	private float			startDelay;
	private bool			directionIsPositive;
	private bool			isVisible 		= true;			// should we show the object?
	private LogicController logic;

	public CrossLight(string ObjectName){
		// Each light waits its own random 0 to 3 seconds first, which staggers the five lights.
		startDelay	= Random.Range(0,3.0f);
		obj 		= GameObject.Find(ObjectName);
		logic		= GameObject.Find("GameLogic").GetComponent<LogicController>();
	}

	public bool visible{
		get{
			return isVisible;
		}
		set{
			obj.SetActive(value); 
		}
	}


	public void Update(bool slowmo){


		// Once progress passes 1, a new wait of 0 to 1 second sends the following frames back to
		// the countdown branch, and ScaleAll is called with 0; UpdatePosition sets the scale again
		// when the next slide starts.
		if (startDelay < 0){

			float inc		= Time.deltaTime * 2.0f;
			if (slowmo) inc *= con.slowMotionSpeed;

			progress 	+= inc;
			UpdatePosition();

			if (progress > 1.0f){
				startDelay 	= Random.Range(0.0f,1.0f);
				tset.ScaleAll(obj, 0);
			} 


		} else {
			startDelay		-= Time.deltaTime;
			// ReTrigger runs in the same frame the wait ends, so side, direction and depth are set
			// before the slide's first UpdatePosition.
			if (startDelay < 0) ReTrigger();
		}
	}

	private void ReTrigger(){
		// random values
		side					= (WallSide)Random.Range(0,4);
		directionIsPositive		= Random.Range(0.0f,1.0f) < 0.5f;
		progress				= 0;
		
		// Ten rolls of 0 to 9 sum to 0..90 and gather around 45, so after subtracting 50 and
		// taking the absolute value rc lies in 0..50 and is mostly small. Example: a sum of 44
		// gives |−6| = 6 and z = 13; a sum of 0 gives the largest z, 101.
		int rc 					= 0;
		for(int i = 0 ; i < 10 ; i++){
			rc += Random.Range(0,10);
		}
		rc = rc - 50;
		rc = Mathf.Abs(rc);
		z 			= rc * 2.0f + 1.0f;

	}

	private void UpdatePosition(){

		position.z 		= z;


		switch(side){
			
		case WallSide.Top:
			position.y 		= 5;
			// Lerp clamps progress to 0..1, so the last frame, where progress passes 1, still
			// lands at the end. Example: progress 0.25 gives x = -4, or 4 in the negative
			// direction.
			position.x 		= Mathf.Lerp(-8,8,progress);
			if (!directionIsPositive) position.x = -position.x;
			// The scale is three times longer along x, the direction of travel, than across it.
			tset.ScaleAll(obj, con.wallLineParticleSize * 3 , con.wallLineParticleSize , 1);
			break;
			
		case WallSide.Bottom:
			position.y 		= -5.0f;
			position.x 	= Mathf.Lerp(-8,8,progress);
			if (!directionIsPositive) position.x = -position.x;
			tset.ScaleAll(obj, con.wallLineParticleSize * 3 , con.wallLineParticleSize , 1);
			break;
			
		case WallSide.Left:
			position.x 		= -8;
			position.y 	= Mathf.Lerp(-5,5,progress);
			if (!directionIsPositive) position.y = -position.y;
			// Side walls move along y from -5 to 5 and stretch the scale along y instead.
			tset.ScaleAll(obj, con.wallLineParticleSize , con.wallLineParticleSize * 3, 1 );
			break;
			
		case WallSide.Right:
			position.x 		= 8;
			position.y 	= Mathf.Lerp(-5,5,progress);
			if (!directionIsPositive) position.y = -position.y;
			tset.ScaleAll(obj, con.wallLineParticleSize , con.wallLineParticleSize * 3, 1 );
			break;
		}

		obj.transform.position 	= position;
	}


	public void SetColor(Color col){
		// Unity's material property gives this renderer its own copy, so the color affects only
		// this light.
		obj.GetComponent<Renderer>().material.SetColor("_Color",col);
	}
}



public class LongLight
{

	private GameObject 		obj;
	private float			progress;			// progress from top to bottom
	private WallSide 		side;				// what wall?
	/// <summary>
	/// Set by ReTrigger: x on the top and bottom walls, y on the side walls.
	/// </summary>
	private float 			horizontalOffset;					// horizontal offset
	private Vector3 		position = new Vector3(0,0,0);
	private float			startDelay;
	private Color			activeCol;
	private bool			directionIsPositive;
	
	private float			rate = 1.0f;
	/// <summary>
	/// isLarge lengthens the line and its travel depth; isSlow slows it and randomizes rate.
	/// SetRoomProperties sets both before RandomizeProgress.
	/// </summary>
	public bool				isLarge;
	public bool				isSlow;
	
	private bool			isVisible 		= true;			// should we show the object?
	
	public LongLight(string ObjectName){
		
		RandomizeStart(false);
		obj 		= GameObject.Find(ObjectName);
	}
	
	public bool visible{
		get{
			return isVisible;
		}
		set{
			obj.SetActive(value); 
		}
	}
	
	public void RandomizeStart(bool Slow){
		// A delay of exactly 0 is not negative, so the first Update counts down one frame and
		// calls ReTrigger before any movement.
		startDelay		= 0; 
	}
	
	
	public void RandomizeProgress(){
		ReTrigger();
		// A random progress places the light partway along its path, spreading the forty lights
		// through the room at once.
		progress = Random.Range(0,1.0f);
	}
	
	public void Update(bool slowmo){
		
		
		if (startDelay < 0){
			
			// Progress grows by 2 * rate per second, times con.slowMotionSpeed when isSlow is set;
			// the slowmo argument is not read.
			float inc	= Time.deltaTime * 2.0f;
			
			// slow down
			if (isSlow) inc *= con.slowMotionSpeed;
			
			progress 	+= inc * rate;
			UpdatePosition();
			
			if (progress > 1.0f){
				startDelay 	= Random.Range(0.0f,1.0f);
				tset.ScaleAll(obj, 0);
			} 
			
			
		} else {
			startDelay		-= Time.deltaTime;
			if (startDelay < 0) ReTrigger();
		}
	}
	
	private void ReTrigger(){
		// random values
		side					= (WallSide)Random.Range(0,4);
		directionIsPositive		= Random.Range(0.0f,1.0f) < 0.5f;
		progress				= 0;
		
		int rc = 0;
		// Top and bottom lines get even offsets, rc * 2; side lines get rc * 2.02 + 1.01, so rc =
		// 1 gives 3.03.
		if ((side == WallSide.Bottom) || (side == WallSide.Top)){
			rc 						= Random.Range(4,-4);
			horizontalOffset 		= rc * 2;
		} else {
			rc 						= Random.Range(2,-3);
			horizontalOffset 		= rc * 2.02f + 1.01f;
		}

		
		// In slow mode a roll above 0.9 gives a fast rate of 1.5 to 5, otherwise 0.5 to 1.5.
		// Example: rate 3 makes progress grow by 6 * slowMotionSpeed per second.
		if (isSlow){
			if (Random.Range(0,1.0f) > 0.9f){
				rate = Random.Range(1.5f,5.0f);
			} else {
				rate = Random.Range(0.5f,1.5f);
			}
		} else {
			rate = 1;
		}
		
		
	}
	
	private void UpdatePosition(){
		
		// z runs from -10 to 90 for large lines and -10 to 60 otherwise, reversed for the negative
		// direction. Example: progress 0.25 on a small line gives z = 7.5, or 42.5 reversed.
		float useSize = isLarge ? 100 : 70;
		
		if (directionIsPositive){
			position.z 		= (progress * useSize) - 10;
		} else {
			position.z 		= ((1 - progress) * useSize) - 10;
		}
		
		
		// Length is wallLineParticleSize * 12 * lengthMulti: 144 times the base size for large
		// lines, 36 for small.
		float lengthMulti = isLarge ? 12 : 3;
		float thickMulti	= isLarge ? 1.8f : 1.5f;

		switch(side){
			
		case WallSide.Top:
			position.y 		= 5;
			position.x 		= horizontalOffset;
			tset.ScaleAll(obj, con.wallLineParticleSize * 12 * lengthMulti, con.wallLineParticleSize * thickMulti , 1);
			obj.transform.eulerAngles = new Vector3(-90,90,0);
			break;
			
		case WallSide.Bottom:
			position.y 		= -5;
			position.x 		= horizontalOffset;
			tset.ScaleAll(obj, con.wallLineParticleSize * 12 * lengthMulti, con.wallLineParticleSize * thickMulti , 1);
			obj.transform.eulerAngles = new Vector3(90,90,0);
			break;
			
		case WallSide.Left:
			position.x 		= -8;
			position.y 		= horizontalOffset;
			tset.ScaleAll(obj, con.wallLineParticleSize * thickMulti, con.wallLineParticleSize * 12 * lengthMulti, 1 );
			obj.transform.eulerAngles = new Vector3(0,-90,90);
			break;
			
		case WallSide.Right:
			position.x 		= 8;
			position.y 		= horizontalOffset;
			tset.ScaleAll(obj, con.wallLineParticleSize * thickMulti, con.wallLineParticleSize * 12 * lengthMulti, 1 );
			obj.transform.eulerAngles = new Vector3(0,90,90);
			break;
		}
		
		obj.transform.position 	= position;
	}
	
	
	
	public void SetColor(Color col){
		activeCol 				= col;
		// Unity's sharedMaterial changes the material asset itself, so every renderer using it
		// takes this color.
		obj.GetComponent<Renderer>().sharedMaterial.SetColor("_Color",col);
		
	}
}




/// <summary>
/// mainObj moves from z 0 to 100 while eight quads fade, in a five-second loop; scene lookups wait
/// until SetVisible or Update first runs.
/// </summary>
public class FlatShockwave{
	
	public event System.EventHandler PlayerHit;	
	
	private GameObject 		mainObj;
	private GameObject[] 	quadObj;
	private float			progress;
	
	private bool			visible = true;
	
	// functions
	public FlatShockwave(){
	}
	
	
	/// <summary>
	/// Toggles the quads' renderers and raises PlayerHit on every call, whether showing or hiding.
	/// </summary>
	public void SetVisible(bool isVisible){
		
		if (mainObj == null){
			GetObjectRefs();
		}
		
		visible = isVisible;
		
		// activate quads
		foreach (GameObject quad in quadObj){
			quad.GetComponent<Renderer>().enabled = isVisible;
		}
		
		// send event
		if (PlayerHit!=null){
			PlayerHit(this, new System.EventArgs());
		}
		
	}
	
	/// <summary>
	/// Slots 0-1 are bottom, 2-3 top, 4-5 left, 6-7 right. GameObject.Find only returns active
	/// objects.
	/// </summary>
	private void GetObjectRefs(){
		
		
		mainObj		= GameObject.Find("FlatShock");
		
		
		quadObj		= new GameObject[8];
		
		quadObj[0]	= GameObject.Find("FlatShockBottom0");
		quadObj[1]	= GameObject.Find("FlatShockBottom1");
		quadObj[2]	= GameObject.Find("FlatShockTop0");
		quadObj[3]	= GameObject.Find("FlatShockTop1");
		quadObj[4]	= GameObject.Find("FlatShockLeft0");
		quadObj[5]	= GameObject.Find("FlatShockLeft1");
		quadObj[6]	= GameObject.Find("FlatShockRight0");
		quadObj[7]	= GameObject.Find("FlatShockRight1");
	}
	public void Update(bool slowmo, PlayState state){
		
		if (mainObj == null){
			GetObjectRefs();
		}
		
		// Position and fade use progress before it advances: progress 0.4 gives z = 40 and alpha
		// 0.6.
		tset.PosZ(mainObj, progress * 100);
		
		foreach (GameObject quad in quadObj){
			quad.GetComponent<Renderer>().material.SetColor("_Color",new Color(1,1,1,1-progress));
		}
		
		
		// At 0.2 per second a cycle lasts five seconds; subtracting 1 keeps the overshoot, so 1.03
		// becomes 0.03.
		float inc	= Time.deltaTime * 0.2f;
		if (slowmo) inc *= con.slowMotionSpeed;
		progress 	+= inc;
		
		if (progress > 1.0f){
			progress --;
		}
		
		// Hiding sets visible to false, so this and its PlayerHit event happen once until
		// SetVisible(true) is called.
		if (state == PlayState.InPlay){
			if (visible) 	SetVisible(false);
		}
	}
}






/// <summary>
/// Draws one to four thin random laser quads as a single mesh, rebuilt each frame while active and
/// unpaused, redrawn unchanged while paused.
/// </summary>
public class LaserShow{
	
	public	bool			active;
	public	bool			paused;
	
	private Material 		mat;
	private Mesh			mesh;
	
	/// <summary>
	/// First vertex of the quad being added, which offsets its triangle indices.
	/// </summary>
	private int				vertexCount;
	private List<Vector3> 	vPos	= new List<Vector3>();
	private List<Color> 	vCol	= new List<Color>();
	private List<Vector2> 	vUV		= new List<Vector2>();
	private List<int> 		ind		= new List<int>();
	
	public LaserShow(Material laserMaterial){
		mat = laserMaterial;
		mesh = new Mesh();
	}
	
	public void Update(){
		
		if ((!paused) && (active)){
			// Each frame places new lasers, so the buffers start empty.
			vPos.Clear();
			vCol.Clear();
			vUV.Clear();
			ind.Clear();
			vertexCount = 0;
			int laserCount = UnityEngine.Random.Range(1,5);
			for(int i = 0; i < laserCount; i++){
				
				float x1;
				float x2;
				float y1;
				float y2;
				
				// The roll rounds to 10..100, then is doubled and offset by 1, giving odd depths
				// from 21 to 201.
				float zOff = Mathf.Round(UnityEngine.Random.Range(10.0f,100.0f)) * 2.0f + 1;
				
				// One laser in ten runs from a side wall to the top or bottom wall; the rest cross
				// the whole room.
				if (UnityEngine.Random.Range(0.0f,1.0f) > 0.9f){
					x1 = UnityEngine.Random.Range(0.0f,1.0f) > 0.5f ? -8 : 8;
					y1 = UnityEngine.Random.Range(-5.0f,5.0f);
					x2 = UnityEngine.Random.Range(-8.0f,8.0f);
					y2 = UnityEngine.Random.Range(0.0f,1.0f) > 0.5f ? -5 : 5;
				} else {
					// horizontal or vertical?
					if (UnityEngine.Random.Range(0.0f,1.0f) > 0.5f){
						x1 = -8;
						x2 = 8;
						y1 = UnityEngine.Random.Range(-5.0f,5.0f);
						y2 = UnityEngine.Random.Range(-5.0f,5.0f);

						} else{
						x1 = UnityEngine.Random.Range(-8.0f,8.0f);
						x2 = UnityEngine.Random.Range(-8.0f,8.0f);
						
						y1 = -5;
						y2 = 5;
					}
					
				}
				// Debug.DrawLine only shows in the editor Scene view; the mesh gets a thin quad
				// across the room at zOff, widened at right angles to the laser.
				Debug.DrawLine(new Vector3(x1,y1,zOff),new Vector3(x2,y2,zOff));
				// (y1 - y2, x2 - x1) is the laser direction turned 90 degrees; normalized and
				// scaled by 0.1, it makes a band 0.2 units wide.
				Vector3 side = new Vector3(y1-y2, x2-x1, 0);
				side.Normalize();
				side = side * 0.1f;
				vPos.Add(new Vector3(x1,y1,zOff) - side);
				vPos.Add(new Vector3(x2,y2,zOff) - side);
				vPos.Add(new Vector3(x1,y1,zOff) + side);
				vPos.Add(new Vector3(x2,y2,zOff) + side);
				for(int v = 0; v < 4; v++){
					vCol.Add(Color.white);
					// UVs (0,0), (1,0), (0,1), (1,1) put u along the laser and v across it.
					vUV.Add(new Vector2(v % 2, v / 2));
				}
				// Two triangles, 2-1-0 and 3-1-2, as the wall lines are wound.
				ind.Add(vertexCount + 2);
				ind.Add(vertexCount + 1);
				ind.Add(vertexCount);
				ind.Add(vertexCount + 3);
				ind.Add(vertexCount + 1);
				ind.Add(vertexCount + 2);
				vertexCount += 4;
			}
			// Clearing first keeps old triangle indices from referring past the end of a shorter
			// vertex array.
			mesh.Clear();
			mesh.vertices = vPos.ToArray();
			mesh.colors = vCol.ToArray();
			mesh.uv = vUV.ToArray();
			mesh.triangles = ind.ToArray();
		}
		if (active){
			Graphics.DrawMesh(mesh, Vector3.zero, Quaternion.identity, mat,0);
		}
	}
}








public class RoomAnimController : MonoBehaviour {
	
	// game objects
	GameObject 			warpParticles;
	
	// controllers
	private LogicController logic;
	private BallController ball;
	
	// object groups
	GameObject			crosslineFlickerGroup;
	
	// materials
	public Material laserMaterial;
	
	// effects
	private LaserShow	laserShow;
	
	// active effect handling
	
	bool crossLightsOn;
	bool longLightsOn;
	
	// object handling
	CrossLight[] crossLight = new CrossLight[5];
	LongLight[] longLight = new LongLight[40];
	FlatShockwave flatShock = new FlatShockwave();
	CrosslineFlickerController[] crosslineFlicker 	= new CrosslineFlickerController[10];
	
	
	
	void Start () {
		
		logic 		= GameObject.Find ("GameLogic").GetComponent<LogicController>();
		ball 		= GameObject.Find ("Ball").GetComponent<BallController>();
		
		
		// Names carry the index, so the scene needs RoomLineLightCross0-4, RoomLineLightLong0-39
		// and CrosslineFlick0-9.
		for(int i = 0 ; i < crossLight.Length ; i++) {
			crossLight[i] = new CrossLight("RoomLineLightCross"+i);
		}
		
		for(int i = 0 ; i < longLight.Length ; i++) {
			longLight[i] = new LongLight("RoomLineLightLong"+i);
		}
		
		
		warpParticles 	= GameObject.Find ("Warp");
		
		crosslineFlickerGroup = GameObject.Find ("CrosslineFlickers");
		for (int i = 0 ; i < crosslineFlicker.Length ; i ++){
			crosslineFlicker[i] = GameObject.Find("CrosslineFlick"+i).GetComponent<CrosslineFlickerController>();
		}
		// Found before their group is deactivated, since GameObject.Find skips inactive objects.
		crosslineFlickerGroup.SetActive(false);
		
		
		
		
		laserShow		= new LaserShow(laserMaterial);
		
	}
	
	
	void Update () {
		
		if ((logic.gameState == GameState.Running) && (!logic.paused)){
			PlayState ballState 		= ball.gameState;
			// slowmo stays false, so cross lights, shockwave and warp particles run at normal
			// speed.
			bool slowmo				= false;
			
			if (crossLightsOn){
				for(int i = 0 ; i < crossLight.Length ; i++) {
					crossLight[i].Update(slowmo);
				}
			}
			
			flatShock.Update(slowmo, ballState);
				
			if (longLightsOn){
				for(int i = 0 ; i < longLight.Length ; i++) {
					longLight[i].Update(true);
				}
			}
			
			warpParticles.GetComponent<ParticleSystem>().playbackSpeed = slowmo ? con.slowMotionSpeed : 1;
			
		}
		// The laser show keeps drawing while paused, with its lasers held still.
		if (logic.gameState == GameState.Running){
			laserShow.paused = logic.paused;
			laserShow.Update();
		}
	}
	
	
	
	
	
	// coloring
	public void SetColor(Color primary, Color secondary){
		// Applies primary to all 5 cross lights, 40 long lights and 10 flicker controllers.
		for(int i = 0 ; i < crossLight.Length ; i++) {
			crossLight[i].SetColor(primary);
		}
		
		for(int i = 0 ; i < longLight.Length ; i++) {
			longLight[i].SetColor(primary);
		}
		
		for (int i = 0 ; i < crosslineFlicker.Length ; i ++){
			crosslineFlicker[i].SetColor(primary);
		}
		
	}
	
	
	
	// handle visibility
	public void SetRoomProperties(bool longLights, bool crossLights, bool isSlowMo, bool staticStars, bool warpStars, bool slowLongLights, bool crosslineFlicker, bool laserShowOn){
		
		// line lights
		foreach (LongLight longLightTmp in longLight) {
			longLightTmp.visible		= longLights;
			longLightTmp.isLarge		= slowLongLights;
			longLightTmp.isSlow 		= isSlowMo;
			// Must follow setting isSlow, because ReTrigger reads it to pick each light's rate.
			longLightTmp.RandomizeProgress();
		}
		
		foreach (CrossLight crossLightTmp in crossLight) {
			crossLightTmp.visible		= crossLights;
		}
		
		// Always hides the shockwave, which also raises its PlayerHit event.
		flatShock.SetVisible(false);
		
		warpParticles.SetActive(warpStars);
		
		crosslineFlickerGroup.SetActive(crosslineFlicker);
		
		laserShow.active	= laserShowOn;
		
		// These flags decide whether Update advances each light group at all.
		longLightsOn		= longLights;
		crossLightsOn		= crossLights;
	}
	
	
	public void Pause(){
		// Pause(true) and Play(true) include child particle systems.
		warpParticles.GetComponent<ParticleSystem>().Pause(true);
	}
	
	public void UnPause(){
		warpParticles.GetComponent<ParticleSystem>().Play(true);
	}
	
}
