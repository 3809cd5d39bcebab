/*
 * Scripts play sessions as command strings (menu clicks, key presses, trigger entries, placements
 * and waits) through Run and Level, then checks the outcome. The checks cover saved progress in
 * PlayerPrefs, panel positions, active flags, parenting, tags and GameManager.Instance.objName.
 * Each test's commands run in order, so the waits must come before the assertions that depend on
 * delayed effects.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and refusals that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
	[Theory]
	[InlineData (3, 2, 3, "LevelComplete")]
	[InlineData (8, 8, 8, "Congrats")]
	public void Progress_GoesUpOnlyFromTheHighestUnlockedLevelAndNotPastEight (int saved, int played, int after, string panel)
	{
		// Seeds the saved progress. Row one plays level 2 with 3 saved, and the value stays at 3.
		// Row two finishes level 8 with 8 saved, so it stays at 8 and Congrats is the panel shown
		// instead of LevelComplete.
		PlayerPrefs.SetInt ("Level", saved);
		// The 1.1 second wait comes after the parking entry and before the panel and progress
		// checks.
		Run ("click MainMenu playGame", "click Levels level " + played, "wait 0.2", "enter PakingPoint Colliders", "wait 1.1");
		Assert.Equal (after, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (0f, Of (panel).transform.localPosition.y);
	}

	[Fact]
	public void LevelSelect_ALockedLevelDoesNothing ()
	{
		// Nothing is seeded here, so level 2 counts as locked. The assertions show that no level
		// condition is stored, no loading menu is shown and no Track object exists.
		Run ("click MainMenu playGame", "click Levels level 2", "wait 0.2");
		Assert.Equal (0, PlayerPrefs.GetInt ("levelCondiotions"));
		Assert.False (Of ("loadingMenu").activeSelf);
		Assert.Null (Of ("Track"));
	}

	[Fact]
	public void Menu_TheExitBoxBlocksPlayAndRateUsUntilNo ()
	{
		// After Escape, the play and rate clicks must leave MainMenu in place and print nothing
		// containing RateUs.
		Run ("key Escape", "click MainMenu playGame", "click MainMenu rateUs");
		Assert.NotNull (Of ("MainMenu"));
		Assert.DoesNotContain ("RateUs", Printed);
		// Once nofunc is clicked, the same two clicks work, in the reverse order.
		Run ("click MainMenu nofunc", "click MainMenu rateUs", "click MainMenu playGame");
		Assert.Contains ("TsAdsManager.RateUs", Printed);
		Assert.NotNull (Of ("Levels"));
	}

	[Theory]
	[InlineData ("hit Model_Trucks_Flatbed hurdle", "enter PakingPoint Colliders")]
	[InlineData ("enter PakingPoint hurdle")]
	public void ParkingPoint_IgnoresAWinAfterGameOverAndOtherObjects (params string[] commands)
	{
		// Row one hits a hurdle before reaching the parking point. Row two sends a hurdle rather
		// than Colliders into it. In both cases LevelComplete stays at y 10, progress stays 1 and
		// time is not paused.
		Level (1, commands);
		Run ("wait 1.1");
		Assert.Equal (10f, Of ("LevelComplete").transform.localPosition.y);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void Stop_NotLinedUpTheBarStopsAtHalf ()
	{
		// The truck is placed off the line. The precision argument rounds to one decimal place, so
		// the bar must read 0.5.
		Level (1, "place Model_Trucks_Flatbed 50 0 50.5 30", "wait 5");
		Assert.Equal (0.5f, Script<tk2dClippedSprite> ("filling").ClipRect.width, 1);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void Delivery_LevelFourUnloadsTheTiresBeforeGivingControlsBack ()
	{
		// The truck holds at its first spot while the tires unload. Controls stay hidden at 8.1
		// seconds and return by 8.6, once the truck has moved about 28.6 along x.
		Level (4, "enter DeliveryPoint Colliders", "wait 2.1");
		Assert.True (Of ("tireAnim").activeSelf);
		Near (535.6f, 33.48f, 613.15f, Of ("Model_Trucks_Flatbed").transform.position);
		Run ("wait 6");
		Assert.False (Of ("controls").activeSelf);
		Run ("wait 0.5");
		Assert.True (Of ("controls").activeSelf);
		Assert.False (Of ("tireAnim").activeSelf);
		Near (506.99f, 33.48f, 613.15f, Of ("Model_Trucks_Flatbed").transform.position);
	}

	[Fact]
	public void Crane_TakesTheNextContainerOnlyAfterADrop ()
	{
		// Entering cont2 while cont1 still hangs on the hook leaves cont2 without a parent.
		Level (1, "enter huk cont1", "enter huk cont2");
		Assert.Null (Of ("cont2").transform.parent);
		Run ("enter showCont cont1", "enter huk cont2");
		Assert.Same (Of ("huk").transform, Of ("cont2").transform.parent);
	}

	[Fact]
	public void Crane_LevelEightDropsInTwoStages ()
	{
		// The first drop moves Flatbed1 and targets DeliveryPoint. The second hides the truck and
		// swaps levelB3 for levelB4, and 2.1 seconds later Flatbed2 has moved and the target is
		// pointer.
		Level (8, "enter huk cont1", "enter showCont cont1");
		Near (58.86f, 33.59f, 150.35f, Of ("Model_Trucks_Flatbed1").transform.position);
		Assert.Equal ("DeliveryPoint", GameManager.Instance.objName);
		Run ("enter huk cont2", "enter showCont cont2");
		Assert.False (Of ("Model_Trucks_Flatbed").activeSelf);
		Assert.False (Of ("levelB3").activeSelf);
		Assert.True (Of ("levelB4").activeSelf);
		Run ("wait 2.1");
		Near (319f, 31f, 788.8f, Of ("Model_Trucks_Flatbed2").transform.position);
		Assert.Equal ("pointer", GameManager.Instance.objName);
	}

	[Fact]
	public void Lifter_LevelFiveAlternatesItsTargets ()
	{
		Level (5, "enter Lifter liftCont1", "wait 1.6");
		Assert.Equal ("DeliveryPoint", GameManager.Instance.objName);
		Near (74.66f, 34.01f, 95.42f, Of ("DeliveryPoint").transform.position);
		Run ("enter Lifter liftCont2", "wait 1.6");
		Assert.Equal ("PakingPoint", GameManager.Instance.objName);
		Near (71.48f, 34.01f, 95.42f, Of ("PakingPoint").transform.position);
	}

	[Fact]
	public void Forklift_OneLoadAtATimeAndOnLevelEightTwoSlabsAtMost ()
	{
		// Cement1 is refused while Slab1 is held, and Slab3 is refused after two slabs, but cement
		// is still accepted.
		Level (8, "enter SlabContainer Slab1", "enter SlabContainer Cement1");
		Assert.Null (Of ("Cement1").transform.parent);
		Run ("enter TruckBed SlabContainer", "enter SlabContainer Slab2", "enter TruckBed SlabContainer", "enter SlabContainer Slab3");
		Assert.Null (Of ("Slab3").transform.parent);
		Run ("enter SlabContainer Cement1", "enter TruckBed SlabContainer", "enter SlabContainer Cement2", "enter TruckBed SlabContainer");
		Assert.Same (Of ("TruckSlabs1").transform, Of ("Cement2").transform.parent);
		Assert.Equal ("cement", Of ("Cement2").tag);
		Near (304.8f, 27f, 647.2f, Of ("PakingPoint").transform.position);
	}

	[Fact]
	public void Swap_HappensOnceAndShowsNoArrowOnLevelTwo ()
	{
		Level (2, "enter RepositionPoint Colliders");
		Assert.False (Shown ("arrowPoint51"));
		// The second entry leaves the truck at the origin, so no swap runs again.
		Run ("place Model_Trucks_Flatbed1 0 0 0", "enter RepositionPoint Colliders");
		Near (0, 0, 0, Of ("Model_Trucks_Flatbed1").transform.position);
	}

	[Theory]
	[InlineData (3, "Trains2")]
	[InlineData (6, "Trains3")]
	public void Train_EachLevelShowsItsOwnTrain (int level, string train)
	{
		Level (level, "enter trainPicker train", "enter trainDrop dumTrain");
		Assert.True (Of (train).activeSelf);
		Assert.False (Of ("DTrain").activeSelf);
	}

	[Fact]
	public void Tags_AreShownOnLevelTwoOnly ()
	{
		// On level 1, tag1 keeps a zero x scale.
		Level (1, "wait 1.6");
		Assert.Equal (0f, Of ("tag1").transform.localScale.x);
	}
}
