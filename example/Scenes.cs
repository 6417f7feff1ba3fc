// The scenes, built in code as Unity's scene files would hold them: the objects, their components
// and the fields that the Inspector sets. Program and the tests load them from here.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Z;

/// <summary>
/// Each scene builder calls Engine.Clear first, so the previous scene's objects get no more frame
/// messages; every GameObject made afterwards joins the engine's list through its constructor and
/// is reached by the next Engine.Frame.
/// </summary>
public static class Scenes
{
	public static T Add<T> (string name) where T : Component, new()
	{
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// An inactive object is skipped by Engine.Frame, so its scripts get no Awake or Start until it
	/// is activated and a frame runs.
	/// </summary>
	public static GameObject Hidden (string name)
	{
		GameObject o = new GameObject (name);
		o.SetActive (false);
		return o;
	}

	/// <summary>Build scene 0.</summary>
	public static rotateimage Splash ()
	{
		Engine.Clear ();
		return Add<rotateimage> ("Splash image");
	}

	/// <summary>Build scene 2: the two car models to browse and the car buttons.</summary>
	public static levelselection CarSelection ()
	{
		Engine.Clear ();
		Add<UICarSelection> ("Car buttons");
		levelselection selection = Add<levelselection> ("Car selection");
		// The models are bare objects, and their order in the array is the car index the browser
		// saves.
		selection._car = new[] { new GameObject ("Rally car model"), new GameObject ("Police car model") };
		return selection;
	}

	/// <summary>Loads the scene that the scripts last asked for: the splash, car selection or Gameplay.</summary>
	public static object LoadRequested ()
	{
		// Clearing the request first means each request loads at most once; a build index arrives
		// as text, since LoadScene(int) turns 2 into "2".
		string scene = SceneManager.requested;
		SceneManager.requested = null;
		switch (scene) {
		case "0":
			return Splash ();
		case "2":
			return CarSelection ();
		case "Gameplay":
			return new Gameplay ();
		}
		// Any other request, or none, gives null.
		return null;
	}
}

/// <summary>The Gameplay scene.</summary>
public class Gameplay
{
	/// <summary>
	/// One tag serves both the spots and each WheelHitCheck's tagForHit, so changing it here keeps
	/// the two matched.
	/// </summary>
	public const string ParkingTag = "Parking";

	public GameTime time;
	public LevelManager levels;
	public ScoreManager score;
	public CarManager cars;
	public VehicalManager vehicles;
	public EnaleSelectedVehical selected;
	public UIHelper ui;
	public PowerUP powerUp;
	public Vehicle_RCK[] car = new Vehicle_RCK[2];

	/// <summary>
	/// Chained assignments give several scripts the same instance, as the Inspector would: one
	/// GameTime, LevelManager, ScoreManager and CarManager, each shared by every script that refers
	/// to it.
	/// </summary>
	public Gameplay ()
	{
		Engine.Clear ();
		ui = Scenes.Add<UIHelper> ("UI");
		GamePlayManager gamePlay = Scenes.Add<GamePlayManager> ("GamePlayManager");
		time = ui._Gametime = Scenes.Add<GameTime> ("Timer");
		time.gameObject.AddComponent<Text> ();
		time.timeBar = Scenes.Add<Image> ("Time bar");
		time._gamePlayManager = gamePlay;
		time._timeusedText = Scenes.Add<Text> ("Time used");
		time._Currentscore = Scenes.Add<Text> ("Time used score");
		time._Maxscore = Scenes.Add<Text> ("Time used best score");
		time._Currentscorefail = Scenes.Add<Text> ("Fail score");
		time._Maxscorefail = Scenes.Add<Text> ("Fail best score");
		time.ObjectTime = Scenes.Add<Text> ("Objective time");
		time._timeusedDailogBox = Scenes.Hidden ("Time used dialog");

		levels = ui._levelManager = time._levelManager = Scenes.Add<LevelManager> ("LevelManager");
		levels._gameTime = time;
		levels._GamePlayManager = gamePlay;
		levels.objective = Scenes.Hidden ("Objective dialog");
		levels.failDialouge = Scenes.Hidden ("Fail dialog");
		levels.SuccessDialouge = Scenes.Hidden ("Success dialog");
		// Ten spots start hidden; each has a Collider for wheels to stand on, and
		// WheelCollider.GetGroundHit reports a spot only while it is active.
		levels.levels = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			levels.levels [i] = Scenes.Hidden ("Parking " + (i + 1));
			levels.levels [i].tag = ParkingTag;
			levels.levels [i].AddComponent<Collider> ();
		}

		score = time._scoreManager = Scenes.Add<ScoreManager> ("ScoreManager");
		score.scoreText = Scenes.Add<Text> ("Score");
		score.maxText = Scenes.Add<Text> ("Best score");

		cars = ui._carManager = time._carManager = Scenes.Add<CarManager> ("CarManager");
		cars.MainCam = Scenes.Add<VehicleCamera> ("Main Camera");
		cars.car = new VehicleControl[2];
		vehicles = levels.vmgr = Scenes.Add<VehicalManager> ("VehicalManager");
		// The manager holds the same array object as car, so the entries the loop below fills are
		// the ones it sees.
		vehicles.vehicals = car;
		selected = vehicles.gameObject.AddComponent<EnaleSelectedVehical> ();
		selected._vmgr = vehicles;
		for (int i = 0; i < 2; i++) {
			Vehicle_RCK v = car [i] = Scenes.Add<Vehicle_RCK> ("Car " + i);
			GameObject body = v.gameObject;
			body.AddComponent<Collider> ();
			cars.car [i] = v._VehicleControl = body.AddComponent<VehicleControl> ();
			v._VehicleCamera = Scenes.Add<VehicleCamera> ("Car camera " + i);
			// The switching test expects both this Camera and the VehicleCamera to be enabled on
			// the active car.
			v._VehicleCamera.gameObject.AddComponent<Camera> ();
			v._VehicleCamera.target = body.transform;
			v._VehicleUIObject = new GameObject ("Car controls " + i);
			v.VehicleObject = new GameObject ("Car model " + i);

			WheelHitCheck wheels = body.AddComponent<WheelHitCheck> ();
			wheels._LevelManager = wheels._levelManager = levels;
			wheels.tagForHit = ParkingTag;
			wheels._scoreManager = score;
			wheels._gameTime = time;
			wheels.FilledImageForTime = Scenes.Add<Image> ("Parking fill " + i);
			// The wheels are parented under the body so that GetComponentsInChildren, which
			// StandOn uses, finds all four.
			for (int w = 0; w < 4; w++)
				Scenes.Add<WheelCollider> ("Wheel " + w).transform.SetParent (body.transform);

			BodyCollision collision = body.AddComponent<BodyCollision> ();
			collision._health = body.AddComponent<Health> ();
			collision._car = body;
			collision._gameTime = time;
		}

		powerUp = Scenes.Add<PowerUP> ("Power-up");
		powerUp._gametime = time;
	}

	/// <summary>The player drives the car's four wheels onto the spot, or off every spot with null.</summary>
	public void StandOn (int carIndex, GameObject spot)
	{
		// A null spot clears every wheel's ground; otherwise each wheel stands on the spot's first
		// Collider.
		foreach (WheelCollider wheel in car [carIndex].GetComponentsInChildren<WheelCollider> ())
			wheel.ground = spot ? spot.GetComponent<Collider> () : null;
	}

	public void TakePowerUp (int carIndex)
	{
		// SendMessage calls OnTriggerEnter by reflection on each script of the power-up object,
		// passing the car body's Collider.
		powerUp.gameObject.SendMessage ("OnTriggerEnter", car [carIndex].GetComponent<Collider> ());
	}

	public void Crash (int carIndex, float speed)
	{
		// The whole speed goes in x, so the velocity's magnitude equals speed: 20 gives 20.
		car [carIndex].gameObject.SendMessage ("OnCollisionEnter", new Collision { relativeVelocity = new Vector3 (speed, 0, 0) });
	}
}
