/*
 * xUnit checks of the gameplay scripts on the engine in stubs: each test builds a scene with
 * Scenes, runs it with Host.Frame while setting Input, and asserts on transforms, flags,
 * PlayerPrefs and GameConstants. xUnit makes a new instance for each test, so the constructor
 * calls Scene.Reset and builds a stopped train before every test. Moving an object into a
 * checkpoint's box takes effect on the next Host.Frame, whose contact pass sends OnTriggerEnter.
 */
using System;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	Collider ground;

	public GameplayTests ()
	{
		Scene.Reset ();
		// Speed 0 keeps the wagons where Train puts them, wagon 4 at z -24 under the checkpoints
		// placed there.
		Scenes.Train (0);
	}

	// A car root with its body, the collider two levels below the root.
	static GameObject Car ()
	{
		GameObject root = new GameObject ("car");
		root.AddComponent<Rigidbody> ();
		GameObject body = new GameObject ("body");
		body.transform.parent = root.transform;
		Collider collider = Scenes.Make<Collider> ("collider");
		collider.gameObject.tag = "Player";
		collider.transform.parent = body.transform;
		return root;
	}

	Gorrila Gorilla ()
	{
		ground = Scenes.Ground ();
		return Scenes.Gorilla (new Vector3 (20, 1, 0));
	}

	[Fact]
	public void CarIsLoadedOntoTheTrainThroughTheCheckpointChain ()
	{
		Trigger station = Scenes.Point ("station", new Vector3 (0, 0, 50), null, true, false);
		Trigger point = Scenes.Point ("point", new Vector3 (3, 0, -24), station.gameObject, true, false);
		point.triggerPoint = 4;
		Trigger start = Scenes.Point ("start", new Vector3 (20, 0, 0), point.gameObject, true, false);
		start.isStartPoint = true;
		GameObject car = Car ();
		// The first frame runs every Start; the start point hands itself to the car driver and is
		// destroyed at the frame's end.
		Host.Frame (0.1f);
		Assert.Same (start.transform, Scenes.cars.startPoint);
		Assert.DoesNotContain (start.gameObject, Host.objects);
		Host.Frame (0.1f);
		Assert.Same (Scenes.wagons [4].transform, point.transform.parent);
		Assert.Same (point.transform, Scenes.arrow.target);
		Assert.Same (point.car [2], Scenes.cars.car3);
		Assert.False (Scenes.animals.gameObject.activeSelf || Scenes.train.enabled);
		Assert.Equal (1, GameConstants.trigger);
		// Moving the root carries the body and its tagged collider into the point's box.
		car.transform.position = point.transform.position;
		Host.Frame (0.1f);
		Assert.Same (Scenes.wagons [4].transform, car.transform.parent);
		Assert.Equal (2, car.transform.position.y);
		Assert.True (car.rigidbody.isKinematic);
		Host.Frame (0.1f);
		Assert.Same (station.transform, Scenes.arrow.target);
		Assert.Equal (5, GameConstants.trigger);
		Assert.DoesNotContain (point.gameObject, Host.objects);
	}

	[Fact]
	public void GorillaWalksIntoAnAnimalPointAndIsLoadedOntoTheTrain ()
	{
		Trigger point = Scenes.Point ("point", new Vector3 (3, 1, -24), new GameObject ("next"), false, true);
		Gorrila gorilla = Gorilla ();
		// Seven units behind the point on z, facing +z, so full forward stick walks it into the
		// box.
		gorilla.transform.position = new Vector3 (3, 1, -31);
		Input.axes ["Vertical"] = 1;
		// The loop ends as soon as loading switches the gorilla's script off, at most 20 frames.
		for (int i = 0; i < 20 && gorilla.enabled; i++) Host.Frame (0.1f);
		Assert.False (gorilla.enabled || gorilla.GetComponent<CharacterController> ().enabled);
		Assert.True (gorilla.GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal ("idle", gorilla.GetComponent<Animation> ().playing);
		Assert.Same (Scenes.wagons [4].transform, gorilla.transform.parent);
		Assert.Equal (1.25f, gorilla.transform.position.y, 3);
		Assert.Equal (1, GameConstants.trigger);
		Assert.Same (point.animal [3], Scenes.animals.animal4);
		Assert.False (Scenes.cars.gameObject.activeSelf);
	}

	[Fact]
	public void EngineStopsTheWagonsAtATrainPointThenCompletesTheLevelAtTheLast ()
	{
		Trigger station = Scenes.Point ("station", new Vector3 (0, 0, 10), null, false, false);
		Scenes.Point ("stop", new Vector3 (0, 0, 10), station.gameObject, false, false);
		foreach (Movement wagon in Scenes.wagons) wagon.speed = 10;
		// Speed 10 over 0.1 s frames moves the engine 1 unit a frame; its 5-deep box first
		// overlaps the 6-deep stop box centred at z 10 when the gap between centres drops below
		// 5.5, at z 5 on the fifth frame.
		for (int i = 0; i < 20 && Scenes.wagons [0].speed > 0; i++) Host.Frame (0.1f);
		Assert.All (Scenes.wagons, wagon => Assert.Equal (0, wagon.speed));
		Assert.True (Scenes.train.enabled);
		Assert.False (Scenes.arrow.gameObject.activeSelf || Scenes.cars.gameObject.activeSelf || Scenes.animals.gameObject.activeSelf);
		// The station shares the stop point's spot, so once shown it finds the engine already
		// inside as a new contact on this frame.
		Host.Frame (0.1f);
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal ("Gameover", Application.loadedLevelName);
	}

	/// <summary>
	/// Like Scenes.Point for the second checkpoint kind, always a car point and without the wagons
	/// or animals.
	/// </summary>
	static trigger2 Point2 (Vector3 at, GameObject next)
	{
		trigger2 point = Scenes.Make<trigger2> ("point");
		Scenes.Box (point, at, next);
		point.nextPoint = next;
		point.arrow = Scenes.arrow;
		point.carScript = Scenes.cars;
		point.animalScript = Scenes.animals;
		point.trainScript = Scenes.train;
		point.isCar = true;
		point.car = Scenes.Objects ("car", 3);
		return point;
	}

	[Fact]
	public void SecondCheckpointKindSetsTenAndStopsThePlayersBody ()
	{
		trigger2 last = Point2 (new Vector3 (0, 0, 30), null);
		trigger2 point = Point2 (new Vector3 (0, 0, 10), last.gameObject);
		trigger2 start = Point2 (new Vector3 (0, 0, -30), point.gameObject);
		start.isStartPoint = true;
		GameObject car = Car ();
		Host.Frame (0.1f);
		Assert.Same (start.transform, Scenes.cars.startPoint);
		car.transform.position = point.transform.position;
		Host.Frame (0.1f);
		Assert.Equal (10, GameConstants.trigger);
		Assert.True (car.rigidbody.isKinematic);
		Assert.True (last.gameObject.activeSelf);
		Assert.DoesNotContain (point.gameObject, Host.objects);
		car.transform.position = last.transform.position;
		Host.Frame (0.1f);
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal ("Gameover", Application.loadedLevelName);
	}

	[Fact]
	public void EndLineCountsOnlyPlayers ()
	{
		// Set beforehand so the first assert shows that a frame with no player on the line leaves
		// it false.
		EndingPosition.checkCar = true;
		EndingPosition end = Scenes.Make<EndingPosition> ("end line");
		end.gameObject.AddComponent<Collider> ().isTrigger = true;
		end.transform.position = new Vector3 (0, 0, 50);
		Host.Frame (0.1f);
		Assert.False (EndingPosition.checkCar);
		// The counter is static and keeps its value between tests, so the test compares against
		// the count it read.
		int counted = EndingPosition.CarCounter;
		// An untagged collider on the line must not count; the car's collider, tagged Player,
		// does.
		Scenes.Make<Collider> ("enemy").transform.position = end.transform.position;
		Host.Frame (0.1f);
		Assert.Equal (counted, EndingPosition.CarCounter);
		Assert.False (EndingPosition.checkCar);
		Car ().transform.position = end.transform.position;
		Host.Frame (0.1f);
		Assert.Equal (counted + 1, EndingPosition.CarCounter);
		Assert.True (EndingPosition.checkCar);
	}

	[Fact]
	public void StickDrivesAndTurnsTheGorilla ()
	{
		Gorrila gorilla = Gorilla ();
		Input.axes ["Vertical"] = -0.8f;
		Input.axes ["Horizontal"] = 0.3f;
		Host.Frame (0.1f);
		Assert.Equal (-0.4f, gorilla.transform.position.z, 3);
		Vector3 forward = gorilla.transform.forward;
		Assert.Equal (0.6, Math.Atan2 (forward.x, forward.z) * 180 / Math.PI, 3);
		Assert.Equal ("walk", gorilla.GetComponent<Animation> ().playing);
		Input.axes.Clear ();
		Host.Frame (0.1f);
		Assert.Equal ("idle", gorilla.GetComponent<Animation> ().playing);
	}

	[Fact]
	public void JumpLiftsThrowsUpAndAttacksOnlyWhileTheStickIsOn ()
	{
		Gorrila gorilla = Gorilla ();
		Host.Frame (0.1f);
		AudioSource audio = gorilla.camera.GetComponent<AudioSource> ();
		Rigidbody body = gorilla.GetComponent<Rigidbody> ();
		gorilla.moveJoystickObject.GetComponent<JoyStick> ().joystickEnabled = false;
		gorilla.JumbButton_OnClick (null);
		Assert.Null (audio.played);
		Assert.Equal (0, body.force.y);
		gorilla.moveJoystickObject.GetComponent<JoyStick> ().joystickEnabled = true;
		gorilla.JumbButton_OnClick (null);
		Assert.Same (gorilla.clickSound, audio.played);
		Assert.Equal (5000, body.force.y);
		Host.Frame (0.02f);
		Assert.True (gorilla.transform.position.y > 1);
		Assert.Equal ("Attack Head Left", gorilla.GetComponent<Animation> ().playing);
		Input.buttonsDown.Add ("Jump");
		Host.Frame (0.02f);
		// The stub's Rigidbody only sums forces, so 10000 means the Jump button added a second
		// 5000 push.
		Assert.Equal (10000, body.force.y);
	}

	[Fact]
	public void WaterSlowsTimeWhichRecoversByStepsOffIt ()
	{
		Gorrila gorilla = Gorilla ();
		ground.gameObject.tag = "water";
		Host.Frame (0.1f);
		Assert.Equal ("Walk Back", gorilla.GetComponent<Animation> ().playing);
		Assert.Equal (0.9f, Time.timeScale);
		Input.axes ["Vertical"] = 0.2f;
		Host.Frame (0.1f);
		Assert.Equal ("walk", gorilla.GetComponent<Animation> ().playing);
		Assert.Equal (0.93f, Time.timeScale, 3);
		Input.axes ["Vertical"] = 0.5f;
		Host.Frame (0.1f);
		Assert.Equal ("idle", gorilla.GetComponent<Animation> ().playing);
		Assert.Equal (0.9f, Time.timeScale);
	}

	[Fact]
	public void ObstacleAheadIsAttacked ()
	{
		Gorrila gorilla = Gorilla ();
		// Nothing is in the way yet, so the check must fail before the hurdle exists.
		Assert.False (gorilla.CheckRaycasting ());
		Collider hurdle = Scenes.Make<Collider> ("hurdle");
		hurdle.gameObject.tag = "Hurdle";
		hurdle.transform.position = new Vector3 (15, 3, 4);
		Assert.True (gorilla.CheckRaycasting ());
		Assert.Equal ("Attack Head Left", gorilla.GetComponent<Animation> ().playing);
	}
}
