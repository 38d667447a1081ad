/*
 * These tests drive the host with command scripts and then check either the printed output or the
 * scene state left behind. Each Run resets the static scene and builds a new one, so each call
 * starts fresh. Because objects stay in the static scene list after the run, later assertions read
 * the final state of the most recent run. Helpers group the checks for walking, driving and flying
 * so that each journey test can assert a whole mode at once.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;

// All in one class, so the tests run one at a time: the engine's stand-in is static.
public class JobTests {
	/// <summary>
	/// Printed before any command is read: the host loads level 0, and then the second line comes
	/// from a script's Start call.
	/// </summary>
	const string Start = "loaded level 0 \"scene 0\"\nloaded level 1 \"scene 1\"\n";
	const string Store = "https://play.google.com/store/apps/";

	// Runs the host on a fresh scene and gives what it printed.
	static string Run(string commands, params string[] args) {
		StringWriter output = new StringWriter();
		// Console output is redirected because the host and every stub report what a player would
		// see by printing to the console.
		System.Console.SetOut(output);
		Host.Run(args, new StringReader(commands));
		return output.ToString();
	}

	static T Get<T>(string name) where T : Component {
		return Host.Obj(name).GetComponent<T>();
	}

	/// <summary>
	/// Counts the adverts in the output; the stub's Show(ShowOptions) prints the same line, so both
	/// ways of showing an advert are counted.
	/// </summary>
	static int Adverts(string output) {
		return Regex.Matches(output, "advert shown").Count;
	}

	[Fact]
	public void MenuLoadsLevelsReloadsWithoutAdvertAndQuits() {
		// Although an advert is ready, none appears in the output; the final startGame prints
		// nothing because exitGame has already stopped the read loop.
		string output = Run("ads ready\nsend But startGame\nsend But pilot\nsend But rlod1\nsend But exitGame\nsend But startGame");
		Assert.Equal(Start + "loaded level 1 \"scene 1\"\nloaded level 3 \"scene 3\"\nloaded level 3 \"scene 3\"\nquit\n", output);
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses() {
		string output = Run("send But Moregames\nsend But extreme\nsend But RateUs\nsend But JetCar\nsend But Highway\nsend Share RateUs\nsend Share Moregame\nsend Share Lollipop\nsend Share extrm2");
		Assert.Equal(Start + string.Concat(new[] {
			"developer?id=Sample+Studio+Works", "details?id=com.gartevia.excarrace", "details?id=com.gartevia.grandtheauto",
			"details?id=com.gartevia.jetcarextremejumping", "details?id=com.samplestudio.autotrafficracer",
			"details?id=com.gartevia.excarrace", "developer?id=demo+studio", "details?id=com.gartevia.jetcarextremejumping",
			"details?id=com.gartevia.excarrace2" }.Select(a => "opened URL " + Store + a + "\n")), output);
	}

	[Fact]
	public void LevelResetShowsTheAdvertThenLoads() {
		// The stub's advert finishes inside Show, so each load line comes straight after its
		// advert line.
		string output = Run("ads ready\nsend LevelReset reload\nsend LevelReset menu");
		Assert.Equal(Start + "advert shown\nloaded level 1 \"scene 1\"\nadvert shown\nloaded level 0 \"scene 0\"\n", output);
	}

	[Fact]
	public void LoadingEffectAndStartaerLoadSceneOne() {
		Assert.Equal(Start + "loaded level 1 \"scene 1\"\n", Run("send startaer load"));
	}

	[Fact]
	public void ShareStartsASendIntentOnTheDeviceOnly() {
		Assert.Contains("started activity: action android.intent.action.SEND, type text/plain, extras android.intent.extra.TEXT="
			+ Store + "details?id=com.gartevia.grandtheauto, android.intent.extra.SUBJECT=Extreme Car Driving\n", Run("send Share ShareTo"));
		// With --editor, Application.isEditor is true, and the output is only the startup lines,
		// so no activity is started.
		Assert.Equal(Start, Run("send Share ShareTo", "--editor"));
	}

	[Fact]
	public void EscapeShowsTheAdvertAndQuits() {
		// The Escape key is handled in the Update of the same frame, and the quit means "send But
		// pilot" is never read.
		string output = Run("ads ready\nsend But startGame\nkey Escape\nsend But pilot");
		Assert.Equal(Start + "loaded level 1 \"scene 1\"\nadvert shown\nquit\n", output);
	}

	/// <summary>
	/// While walking, the return button is hidden (alpha 0, not interactable); while in a vehicle,
	/// it is shown at half alpha and can be pressed.
	/// </summary>
	static void AssertWalking(bool walking, string walkButton) {
		Assert.Equal(walking, Host.Obj("ThirdPersonController").activeSelf);
		Assert.Equal(walking, Host.Obj("Cameras").activeSelf);
		Assert.Equal(walking, Host.Obj("UI").activeSelf);
		Assert.Equal(walking ? 0 : 0.5f, Get<CanvasGroup>(walkButton).alpha);
		Assert.Equal(!walking, Get<CanvasGroup>(walkButton).interactable);
	}

	static void AssertSteppedOut() {
		// The vehicle was moved to (10, 3, 5), and the character and cameras are expected two
		// units lower on x, at 8.
		Assert.Equal("(8, 3, 5)", Host.Obj("ThirdPersonController").transform.position.ToString());
		Assert.Equal("(8, 3, 5)", Host.Obj("Cameras").transform.position.ToString());
	}

	static void AssertDriving(bool driving) {
		Assert.Equal(driving, Get<RCCCarControllerV2>("Car").canControl);
		Assert.Equal(driving, Get<Camera>("RCCMainCamera").enabled);
		Assert.Equal(driving, Get<Canvas>("RCCCanvas").enabled);
		Assert.Equal(driving, Get<AudioSource>("Car").isPlaying);
	}

	static void AssertFlying(bool flying) {
		Assert.Equal(flying, Get<Camera>("AircraftCamera").enabled);
		Assert.Equal(flying, Host.Obj("MobileAircraftControls").activeSelf);
		Assert.Equal(flying, Get<AeroplaneController>("Aircraft").enabled);
		Assert.Equal(!flying, Get<AeroplaneController>("Aircraft").immobilized);
	}

	[Fact]
	public void CharacterDrivesTheCarAndWalksBack() {
		// Entering the trigger alone makes the Drive button fully visible and pressable; the check
		// reads the scene that this run left behind.
		Run("enter Car ThirdPersonController");
		Assert.Equal(1, Get<CanvasGroup>("Drive").alpha);
		Assert.True(Get<CanvasGroup>("Drive").interactable);
		string board = "ads ready\nmove Car 10 3 5\nenter Car ThirdPersonController\nclick Drive";
		Assert.Equal(1, Adverts(Run(board)));
		AssertDriving(true);
		AssertWalking(false, "WalkCar");
		RCCCamManager manager = Get<RCCCamManager>("RCCMainCamera");
		Assert.True(manager.enabled);
		Assert.Same(Host.Obj("Car"), manager.target);
		Assert.Equal(0, manager.cameraChangeCount);
		// This run replays the boarding on a fresh scene and adds the return, so two adverts means
		// one for boarding and one for walking back.
		Assert.Equal(2, Adverts(Run(board + "\nclick WalkCar")));
		AssertDriving(false);
		AssertWalking(true, "WalkCar");
		AssertSteppedOut();
	}

	[Fact]
	public void CharacterFliesTheAircraftAndWalksBack() {
		Run("enter Aircraft ThirdPersonController");
		Assert.Equal(1, Get<CanvasGroup>("Fly").alpha);
		Assert.True(Get<CanvasGroup>("Fly").interactable);
		string board = "ads ready\nmove Aircraft 10 3 5\nenter Aircraft ThirdPersonController\nclick Fly";
		Assert.Equal(1, Adverts(Run(board)));
		AssertFlying(true);
		AssertWalking(false, "WalkAir");
		Assert.Equal(2, Adverts(Run(board + "\nclick WalkAir")));
		AssertFlying(false);
		AssertWalking(true, "WalkAir");
		AssertSteppedOut();
	}

	[Theory]
	[InlineData("Car", "Drive", "Aircraft")]
	[InlineData("Aircraft", "Fly", "Car")]
	public void BoardingButtonShowsOnlyWhileTheCharacterIsInTheTrigger(string vehicle, string board, string other) {
		// Only the character counts for the trigger: with the other vehicle inside it, the click
		// leaves the button hidden and the character in place.
		Run("enter " + vehicle + " " + other + "\nclick " + board);
		Assert.Equal(0, Get<CanvasGroup>(board).alpha);
		Assert.True(Host.Obj("ThirdPersonController").activeSelf);
		// Leaving the trigger hides the button again, so a click after the exit boards nothing.
		Run("enter " + vehicle + " ThirdPersonController\nexit " + vehicle + " ThirdPersonController\nclick " + board);
		Assert.Equal(0, Get<CanvasGroup>(board).alpha);
		Assert.False(Get<CanvasGroup>(board).interactable);
		Assert.True(Host.Obj("ThirdPersonController").activeSelf);
	}

	[Theory]
	[InlineData("Car", "Drive", "WalkCar")]
	[InlineData("Aircraft", "Fly", "WalkAir")]
	public void ButtonsPressedOutOfTurnDoNothing(string vehicle, string board, string walk) {
		// Only the first boarding and the one return switch, each with an advert.
		string output = Run("ads ready\nclick " + walk + "\nenter " + vehicle + " ThirdPersonController\nclick " + board
			+ "\nclick " + board + "\nclick " + walk + "\nclick " + board + "\nclick " + walk);
		Assert.Equal(2, Adverts(output));
		Assert.True(Host.Obj("ThirdPersonController").activeSelf);
		// The vehicle is never moved and stays at the origin, so the one return puts the character
		// at 0 - 2 = -2 on x.
		Assert.Equal("(-2, 0, 0)", Host.Obj("ThirdPersonController").transform.position.ToString());
	}

	[Theory]
	[InlineData("Car", "Drive", "WalkCar")]
	[InlineData("Aircraft", "Fly", "WalkAir")]
	public void SwitchesGoAheadWithoutAdvertWhenNoneIsReady(string vehicle, string board, string walk) {
		// No advert is ready, so the output holds only the startup lines, yet the character is
		// deactivated, which shows the switch still took place.
		Assert.Equal(Start, Run("enter " + vehicle + " ThirdPersonController\nclick " + board));
		Assert.False(Host.Obj("ThirdPersonController").activeSelf);
		Assert.Equal(Start, Run("enter " + vehicle + " ThirdPersonController\nclick " + board + "\nclick " + walk));
		Assert.True(Host.Obj("ThirdPersonController").activeSelf);
	}
}
