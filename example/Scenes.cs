// The host's scenes: each builder makes the objects that a screen's scripts expect, as a scene would
// hold them, and sets their inspector fields. The example and the tests build with them; the game's
// logic stays in src/.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Set by Train and read by every later Point, so Train must run before Point; each Train call
	/// replaces them.
	/// </summary>
	public static Arrow arrow;
	public static MoveCar cars;
	public static MoveAnimal animals;
	public static MoveTrain train;
	public static Movement[] wagons;

	/// <summary>
	/// Builds a new object named name carrying one T, whose Awake runs inside AddComponent.
	/// </summary>
	public static T Make<T> (string name) where T : Component, new()
	{
		return new GameObject (name).AddComponent<T> ();
	}

	public static GameObject[] Objects (string name, int count)
	{
		GameObject[] objects = new GameObject [count];
		// Names count from 1: Objects("Car", 3) gives Car 1, Car 2 and Car 3.
		for (int i = 0; i < count; i++) objects [i] = new GameObject (name + " " + (i + 1));
		return objects;
	}

	static GameObject Hidden (string name)
	{
		GameObject panel = new GameObject (name);
		// Starts inactive; Program checks the locked panel's activeSelf to see whether a screen
		// script showed it.
		panel.SetActive (false);
		return panel;
	}

	static Sprite[] Sprites ()
	{
		Sprite[] sprites = new Sprite [10];
		for (int i = 0; i < 10; i++) sprites [i] = new Sprite ();
		return sprites;
	}

	public static UI_LevelManager_Templete1 LevelSelect ()
	{
		UI_LevelManager_Templete1 levels = Make<UI_LevelManager_Templete1> ("Level select");
		levels.NormalImages = Sprites ();
		levels.PressedImages = Sprites ();
		levels.LevelImages = Sprites ();
		levels.levelNumbers = Objects ("Level", 10);
		foreach (GameObject level in levels.levelNumbers) {
			level.AddComponent<Image> ();
			level.transform.parent = levels.transform;
			// As the only child, the Lock is child 0 of its level, which Program reads to list the
			// open levels.
			new GameObject ("Lock").transform.parent = level.transform;
		}
		levels.clip = new AudioClip ();
		levels.audioSource = Make<AudioSource> ("Audio");
		levels.img = Make<Image> ("Preview");
		levels.play = Make<Button> ("Play").gameObject;
		levels.back = Make<Button> ("Back").gameObject;
		levels.lockedPanel = Hidden ("Locked panel");
		levels.loadImg = Hidden ("Loading");
		return levels;
	}

	public static GameOver GameOverScreen ()
	{
		GameOver over = Make<GameOver> ("Game over");
		over.source = Make<AudioSource> ("Audio");
		over.clip1 = new AudioClip ();
		over.clip2 = new AudioClip ();
		over.dialog = new GameObject ("Rate us");
		over.mainmenuButton = Make<Button> ("Main menu").gameObject;
		over.restartButton = Make<Button> ("Restart").gameObject;
		over.nextButton = Make<Button> ("Next").gameObject;
		over.nextButton.transform.position = new Vector3 (100, 0, 0);
		over.levelComplete = Hidden ("Level complete");
		over.levelFail = Hidden ("Level failed");
		return over;
	}

	// The drivers, the arrow, and a train of five wagons rolling forward at speed, the first its engine.
	public static void Train (float speed)
	{
		arrow = Make<Arrow> ("Arrow");
		cars = Make<MoveCar> ("Cars");
		animals = Make<MoveAnimal> ("Animals");
		train = Make<MoveTrain> ("Train");
		wagons = new Movement [5];
		for (int i = 0; i < 5; i++) {
			wagons [i] = Make<Movement> (i == 0 ? "Engine" : "Wagon " + i);
			wagons [i].transform.parent = train.transform;
			// Wagons stand 6 units apart down the z axis from the engine at 0, so wagon 4 is at z
			// -24, where the loading points of Program and the tests sit.
			wagons [i].transform.position = new Vector3 (0, 0, -6 * i);
			wagons [i].speed = speed;
		}
		wagons [0].gameObject.tag = "Player2";
		// Only the engine gets a collider, a solid 2 by 2 by 5 box, and its Player2 tag; the other
		// wagons touch nothing.
		wagons [0].gameObject.AddComponent<Collider> ().size = new Vector3 (2, 2, 5);
	}

	public static void Box (Component point, Vector3 at, GameObject next)
	{
		Collider box = point.gameObject.AddComponent<Collider> ();
		// A trigger 4 wide, 2 high and 6 deep centred on at; hiding next means only the first
		// point of a chain built this way starts active, and a null next is allowed for the last.
		box.isTrigger = true;
		box.size = new Vector3 (4, 2, 6);
		point.transform.position = at;
		if (next != null) next.SetActive (false);
	}

	public static Trigger Point (string name, Vector3 at, GameObject next, bool isCar, bool isAnimal)
	{
		Trigger point = Make<Trigger> (name);
		Box (point, at, next);
		point.nextPoint = next;
		point.arrow = arrow;
		point.carScript = cars;
		point.animalScript = animals;
		point.trainScript = train;
		point.train = wagons;
		point.isCar = isCar;
		point.isAnimal = isAnimal;
		// A point that is neither a car nor an animal point counts as a train point.
		point.isTrain = !isCar && !isAnimal;
		point.car = Objects ("Car", 3);
		point.animal = Objects ("Animal", 4);
		point.pointAnimal = new GameObject ("Animal point").transform;
		return point;
	}

	public static Collider Ground ()
	{
		Collider ground = Make<Collider> ("Ground");
		ground.size = new Vector3 (200, 1, 200);
		// With height 1 centred at -0.5, the ground's top is at y 0.
		ground.transform.position = new Vector3 (0, -0.5f, 0);
		return ground;
	}

	public static Gorrila Gorilla (Vector3 at)
	{
		GameObject body = new GameObject ("Gorilla");
		body.tag = "Player1";
		body.transform.position = at;
		// A 2-high controller has half-height 1, so at y 1 its base rests on the ground's top at
		// 0.
		body.AddComponent<CharacterController> ().size = new Vector3 (1, 2, 1);
		body.AddComponent<Rigidbody> ();
		body.AddComponent<Animation> ();
		Gorrila gorilla = body.AddComponent<Gorrila> ();
		gorilla.GorrilaObject = body;
		gorilla.moveJoystickObject = Make<JoyStick> ("Stick").gameObject;
		// The camera object carries the AudioSource that the jump's click sound is played on, as
		// the tests read it there.
		gorilla.camera = Make<AudioSource> ("Camera").gameObject;
		gorilla.clickSound = new AudioClip ();
		return gorilla;
	}
}
