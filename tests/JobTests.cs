/*
 * Each test plays the game in the console host's command language, with clicks, keys, trigger
 * entries, hits, placements and waits, and then checks object states, script fields, saved
 * PlayerPrefs and what was printed. At the host's 0.02 seconds a frame, a wait of 1.1 is 55
 * frames, and a check right after a click or entry sees the state one frame later. Expected
 * positions and names come from the objects and inspector values Host builds for each scene, so a
 * change there shows up here.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, from the start as the example plays it.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void MenuOpensAndPlayPulses ()
	{
		// Four seconds are 200 frames; Play was built at y -3 and is expected to have risen to
		// -1.6 with x kept.
		Run ("wait 4");
		Assert.Equal (45, Application.targetFrameRate);
		Assert.Equal (0, QualitySettings.vSyncCount);
		Assert.False (AudioListener.pause);
		Near (-1.64f, -1.6f, 0, Of ("Play").transform.position);
		Near (1.61f, -1.6f, 0, Of ("RateUs").transform.position);
		float before = Of ("Play").transform.localScale.x;
		// Twelve more frames must change the pulsing scale but keep it between 0.98 and 1.1.
		Run ("wait 0.24");
		float after = Of ("Play").transform.localScale.x;
		Assert.NotEqual (before, after);
		Assert.InRange (after, 0.98f, 1.1f);
	}

	[Fact]
	public void PlayLoadsTheLevelSelect ()
	{
		Run ("click MainMenu playGame");
		Assert.NotNull (Of ("Levels"));
	}

	[Fact]
	public void RateUsAsksTheStore ()
	{
		Run ("click MainMenu rateUs");
		Assert.Contains ("TsAdsManager.RateUs", Printed);
	}

	[Fact]
	public void ExitBoxComesAndGoes ()
	{
		// Escape is held for one frame; two seconds later MainBox, built at y 10, is expected at
		// -0.11 to three decimals and both buttons shrunk to zero.
		Run ("key Escape", "wait 2");
		Assert.Equal (-0.11f, Of ("MainBox").transform.position.y, 3);
		Assert.Equal (0f, Of ("Play").transform.localScale.x);
		Assert.Equal (0f, Of ("RateUs").transform.localScale.x);
		Run ("click MainMenu nofunc", "wait 2");
		Assert.Equal (10f, Of ("MainBox").transform.position.y);
		Assert.Equal (1f, Of ("RateUs").transform.localScale.x);
		// yesfunc ends the session through Application.Quit, which sets Player.quit.
		Run ("click MainMenu yesfunc");
		Assert.True (Player.quit);
	}

	[Fact]
	public void LevelSelectOpens ()
	{
		Run ("click MainMenu playGame", "wait 3");
		// The select screen is expected to store Level 1: lock1 hidden, lock2 still shown.
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.False (Of ("lock1").activeSelf);
		Assert.True (Of ("lock2").activeSelf);
		Near (-2.36f, 0, 0, Of ("level1").transform.position);
		Near (2.42f, -0.88f, 0, Of ("level8").transform.position);
	}

	[Fact]
	public void ChoosingALevelLoadsIt ()
	{
		// Saved before the menu so level 3 is unlocked; the fourth word of the click reaches the
		// level message as the int 3.
		PlayerPrefs.SetInt ("Level", 3);
		Run ("click MainMenu playGame", "click Levels level 3");
		Assert.Equal (3, PlayerPrefs.GetInt ("levelCondiotions"));
		Assert.True (Of ("loadingMenu").activeSelf);
		Assert.Contains ("TsAdsManager.ShowAdmobInterstitial", Printed);
		Assert.Equal (0f, Of ("level8").transform.localScale.x);
		Run ("wait 0.02");
		// The host's load progress rises by 0.25 a frame, and the bar is expected to show that
		// first step.
		Assert.Equal (0.25f, Script<tk2dClippedSprite> ("barInner").ClipRect.width);
		// Five more frames take the progress past 1, so the gameplay scene is built and Track
		// exists.
		Run ("wait 0.1");
		Assert.NotNull (Of ("Track"));
	}

	[Fact]
	public void EscapeLeavesTheLevelSelect ()
	{
		Run ("click MainMenu playGame", "key Escape");
		Assert.NotNull (Of ("MainMenu"));
	}

	[Fact]
	public void TheTimerRunsOutToGameOver ()
	{
		Level (2);
		trackGameObjects track = Script<trackGameObjects> ("Track");
		Assert.True (Of ("levelB2").activeSelf);
		Assert.False (Of ("levelB1").activeSelf);
		// The countdown starts below five minutes, so the text begins "04:5"; 301 seconds, 15050
		// frames, runs it past zero.
		Assert.StartsWith ("04:5", Script<Text> ("timetxt").text);
		Run ("wait 301");
		Assert.True (track.timeOver);
		Assert.True (track.gameOver);
		Assert.Equal ("00:00", Script<Text> ("timetxt").text);
		Assert.Equal (0f, Of ("GameOver").transform.localPosition.y);
		Assert.False (Of ("controls").activeSelf);
		// The water does nothing once time is over.
		Run ("enter water Colliders");
		Assert.DoesNotContain ("Handheld.Vibrate", Printed);
	}

	[Fact]
	public void TheParkingPointWinsTheLevel ()
	{
		// Fifty-five frames after entering the parking point the win is expected to have run; its
		// timeScale of 0 also freezes Time.time for any later wait.
		Level (1, "enter PakingPoint Colliders", "wait 1.1");
		Assert.True (Kinematic ("Model_Trucks_Flatbed"));
		Assert.False (Of ("bar").activeSelf);
		Assert.False (Script<trackGameObjects> ("Track").starttime);
		Assert.False (Of ("controls").activeSelf);
		Assert.Equal (10f, Of ("Timer").transform.position.y);
		Assert.Equal (0f, Script<Text> ("timetxt").color.a);
		Assert.Equal (0f, Of ("LevelComplete").transform.localPosition.y);
		Assert.Equal (10f, Of ("Congrats").transform.localPosition.y);
		Assert.Contains ("TsAdsManager.ShowChartboost", Printed);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void LiningUpAtStopFillsTheBarAndWins ()
	{
		// Stop is built at (50, 0, 50), so the truck stands half a unit away facing yaw 0.
		Level (1, "place Model_Trucks_Flatbed 50 0 50.5 0", "wait 0.5");
		Assert.True (Of ("barBox").activeSelf);
		Assert.True (Script<tk2dClippedSprite> ("filling").ClipRect.width > 0);
		Run ("place Model_Trucks_Flatbed 0 0 0");
		Assert.False (Of ("barBox").activeSelf);
		// A yaw of 2 degrees is expected still to count as lined up, and five seconds to fill the
		// bar to width 1.
		Run ("place Model_Trucks_Flatbed 50 0 50.5 2", "wait 5");
		Assert.True (Script<tk2dClippedSprite> ("filling").ClipRect.width >= 1);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
	}

	[Theory]
	[InlineData ("hit Model_Trucks_Flatbed hurdle")]
	[InlineData ("hit Model_Trucks_Flatbed terrain")]
	[InlineData ("enter water Colliders")]
	public void ACrashEndsTheRunOnce (string crash)
	{
		// The crash is sent twice, 55 frames apart, yet Handheld.Vibrate must print only once.
		Level (1, crash, "wait 1.1", crash);
		trackGameObjects track = Script<trackGameObjects> ("Track");
		Assert.True (track.crashed);
		Assert.True (track.gameOver);
		Assert.Equal (0f, Of ("GameOver").transform.localPosition.y);
		Assert.Equal (1, Count (Printed, "Handheld.Vibrate"));
	}

	[Fact]
	public void TheDeliveryPointSetsUpTheCraneStage ()
	{
		Level (3, "enter DeliveryPoint Colliders", "wait 1");
		trackGameObjects track = Script<trackGameObjects> ("Track");
		Assert.True (Kinematic ("Model_Trucks_Flatbed"));
		Assert.False (Of ("controls").activeSelf);
		Assert.InRange (track.tranparancy, 0.4f, 0.6f);
		Run ("wait 1.6");
		// After 2.6 seconds in all the truck and crane are expected at the crane stage's fixed
		// spots.
		Near (105f, 33.48f, 167f, Of ("Model_Trucks_Flatbed").transform.position);
		Near (684.6f, 30.78f, 512.3f, Of ("CraneMachine").transform.position);
		Assert.Same (Of ("CraneMachine"), Script<KGFMapSystem> ("map").target);
		Assert.True (Of ("Trains2").activeSelf);
		Assert.True (Of ("controls").activeSelf);
		Assert.True (track.starttime);
		Run ("wait 1");
		// One second more is expected to finish the fade back to alpha 0.
		Assert.Equal (0f, Script<Renderer> ("fade").material.color.a);
	}

	[Fact]
	public void DiggingFadesAndGivesControlsBack ()
	{
		Level (1, "enter DigPoint Colliders");
		Assert.True (Kinematic ("Model_Trucks_Flatbed"));
		Assert.False (Of ("controls").activeSelf);
		Run ("wait 2.1");
		Assert.True (Of ("controls").activeSelf);
		Assert.Equal (21f, Of ("Hand").transform.localEulerAngles.y, 3);
		Assert.Equal (7f, Of ("Hand2").transform.localEulerAngles.y, 3);
		Run ("wait 2");
		Assert.Null (Of ("DigPoint"));
	}

	[Fact]
	public void TheHookPicksOneContainer ()
	{
		Level (1, "enter huk cont1");
		Assert.Same (Of ("huk").transform, Of ("cont1").transform.parent);
		// The host made cont1 at the origin; once hooked it is a child of huk at local x -0.16.
		Assert.Equal (-0.16f, Of ("cont1").transform.localPosition.x);
		Assert.True (Of ("craneArrows").activeSelf);
	}

	[Fact]
	public void DroppingTheContainerCompletesLevelOne ()
	{
		Level (1, "place Excavator1 0 0 0 90", "enter huk cont1", "enter showCont cont1", "wait 1.1");
		Assert.Null (Of ("cont1"));
		Assert.True (Of ("Container1").activeSelf);
		Assert.True (Of ("Container2").activeSelf);
		Assert.Equal (0f, Of ("LevelComplete").transform.localPosition.y);
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (1, PlayerPrefs.GetInt ("indi2"));
	}

	[Fact]
	public void TheLifterTakesAContainer ()
	{
		Level (4, "enter Lifter liftCont1", "wait 1");
		// One second in, liftCont1 still has no parent; by 1.6 seconds it hangs under Lifter at
		// (0, 1.5, 0.5), the offset at which the host built dumCont from Lifter, (60, 1.5, 90.5)
		// minus (60, 0, 90).
		Assert.Null (Of ("liftCont1").transform.parent);
		Run ("wait 0.6");
		Assert.Same (Of ("Lifter").transform, Of ("liftCont1").transform.parent);
		Near (0, 1.5f, 0.5f, Of ("liftCont1").transform.localPosition);
		Near (65.8f, 34.01f, 95.42f, Of ("PakingPoint").transform.position);
		Assert.Equal ("PakingPoint", GameManager.Instance.objName);
	}

	[Fact]
	public void TheForkliftPicksALoad ()
	{
		Level (3, "enter SlabContainer Cement1");
		Assert.Same (Of ("Slabs").transform, Of ("Cement1").transform.parent);
		// (20, 1, 2) is where the host put tempSlab, so the load is expected to go to the holder.
		Near (20f, 1f, 2f, Of ("Cement1").transform.position);
		Assert.True (Shown ("arrowPoint51"));
	}

	[Theory]
	[InlineData (1, "TruckSlabs")]
	[InlineData (2, "Path3")]
	public void TwoSlabsOnTheTruckShowTheDestination (int level, string bed)
	{
		// Each slab is picked up and then set down by sending the forklift into the bed; level 1
		// uses TruckSlabs and level 2 Path3 as the parent.
		Level (level, "enter SlabContainer Slab1", "enter TruckBed SlabContainer", "enter SlabContainer Slab2", "enter TruckBed SlabContainer", "wait 1.1");
		Assert.Same (Of (bed).transform, Of ("Slab1").transform.parent);
		Assert.Same (Of (bed).transform, Of ("Slab2").transform.parent);
		// slot1 and slot2 were built at x 11 and 12, y 2.
		Near (11f, 2f, 0, Of ("Slab1").transform.position);
		Near (12f, 2f, 0, Of ("Slab2").transform.position);
		Assert.Equal ("slab", Of ("Slab2").tag);
		Assert.Equal (8f, Of ("button5").transform.localPosition.x);
		Assert.False (Kinematic ("Model_Trucks_Flatbed1"));
		Assert.True (Kinematic ("Model_Misc_Buggy"));
		Assert.False (Shown ("arrowPoint51"));
		Assert.Equal (90f, Of ("PakingPoint").transform.eulerAngles.x, 3);
	}

	[Fact]
	public void ABrickTurnsAsTheHolderThenAsItsSlot ()
	{
		// The holder is turned to yaw 30 and slot1 to yaw 90 first, so each step of the brick can
		// be read from its yaw.
		Level (4, "place tempSlab 20 1 2 30", "place slot1 11 2 0 90", "enter SlabContainer Brick1");
		Assert.Equal (30f, Of ("Brick1").transform.eulerAngles.y, 3);
		Run ("enter TruckBed SlabContainer");
		Assert.Equal (90f, Of ("Brick1").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TheVehicleSwap ()
	{
		Level (1, "enter RepositionPoint Colliders", "wait 1.1");
		// (30, 0, 5) and yaw 90 are the Pos and rot the host gave repositionVehicle.
		Near (30f, 0, 5f, Of ("Model_Trucks_Flatbed1").transform.position);
		Assert.Equal (90f, Of ("Model_Trucks_Flatbed1").transform.eulerAngles.y, 3);
		Assert.True (Kinematic ("Model_Trucks_Flatbed1"));
		Assert.False (Kinematic ("Model_Misc_Buggy"));
		Assert.Equal (4f, Of ("button5").transform.localPosition.x);
		Assert.True (Shown ("arrowPoint51"));
	}

	[Fact]
	public void TheTrainIsCarriedToItsDrop ()
	{
		Level (2, "enter trainPicker train");
		Assert.Null (Of ("train"));
		Assert.True (Of ("dumTrain").activeSelf);
		Run ("enter trainDrop dumTrain", "wait 1.1");
		Assert.False (Of ("dumTrain").activeSelf);
		Assert.True (Of ("DTrain").activeSelf);
		Assert.Equal (0f, Of ("LevelComplete").transform.localPosition.y);
	}

	[Fact]
	public void TrafficMovesToItsMarks ()
	{
		Level (1, "enter pathcollider2 Colliders", "enter pathcollider3 Colliders", "enter pathcollider4 Colliders",
			"enter pathcollider5 Colliders", "enter pathcollider6 Colliders", "wait 4");
		// Four seconds after all five path triggers the traffic is expected at exact marks,
		// compared without tolerance.
		Assert.Equal (-680.1f, Of ("truck2").transform.localPosition.x);
		Assert.Equal (-647.1f, Of ("car6").transform.localPosition.x);
		Assert.Equal (-747.5f, Of ("car7").transform.localPosition.x);
		Assert.Equal (-638f, Of ("car8").transform.localPosition.x);
		Assert.Equal (-718f, Of ("truck3").transform.localPosition.x);
		Assert.Equal (339f, Of ("car11").transform.localPosition.z);
		Assert.Equal (266f, Of ("car12").transform.localPosition.z);
	}

	[Fact]
	public void TheDestinationMarkerShowsForAWhile ()
	{
		Level (1, "click DestButton ShowDest", "wait 4.5");
		// At 4.5 seconds the marker, built at scale zero, is expected shown; by 6.5 seconds hidden
		// again.
		Assert.Equal (1f, Of ("destPoint").transform.localScale.x);
		Run ("wait 2");
		Assert.Equal (0f, Of ("destPoint").transform.localScale.x);
	}

	[Fact]
	public void LevelTwoShowsItsTagsOnce ()
	{
		Level (2, "wait 1.6");
		Assert.Equal (1f, Of ("tag1").transform.localScale.x);
		Assert.Equal (1f, Of ("tag5").transform.localScale.x);
		Run ("wait 5.1");
		Assert.Equal (0f, Of ("tag1").transform.localScale.x);
		Run ("wait 2");
		// After the tags hide, two more seconds must not show them again.
		Assert.Equal (0f, Of ("tag1").transform.localScale.x);
	}

	[Fact]
	public void TheTutorialArrows ()
	{
		Level (1, "enter tutorial Colliders");
		Assert.False (Shown ("btnArrow4"));
		Assert.True (Shown ("btnArrow1"));
		// After 2.5 seconds the arrow is expected hidden and the tutorial trigger gone.
		Run ("wait 2.5");
		Assert.False (Shown ("btnArrow1"));
		Assert.Null (Of ("tutorial"));
	}

	[Fact]
	public void DecorationsMove ()
	{
		Level (1, "wait 0.5");
		Assert.NotEqual (0f, Of ("LoopRotate").transform.eulerAngles.y);
		Assert.NotEqual (0f, Of ("Stop 3D").transform.eulerAngles.y);
		Assert.NotEqual (0.02f, Of ("scaleArrow").transform.localScale.x);
		Assert.True (Of ("pointArrow").transform.localPosition.y < 0);
		// The host gave repeattex a scroll speed of 0.5, so the offset is expected to equal
		// Time.time times 0.5 to three decimals.
		Assert.Equal (Time.time * 0.5f, Script<Renderer> ("road").material.mainTextureOffset.y, 3);
	}
}
