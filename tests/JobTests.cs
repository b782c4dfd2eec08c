/*
 * Runs the scripts through Program's frames and checks what the title, player, camera and cursor
 * scripts do. Every test starts from BuildTitle because the engine state lives in static fields
 * shared across tests; StartGame goes from the title into the game scene. Most checks read
 * transforms and render settings directly, others the string a frame returns.
 */
using System;
using UnityEngine;
using Xunit;

public class JobTests {

	/// <summary>
	/// Jump on the title, then an empty frame, leave the game scene loaded.
	/// </summary>
	static void StartGame () {
		Program.BuildTitle ();
		Program.Frame ("Jump");
		Program.Frame ("");
	}

	[Fact]
	public void TitleShowsPoststringThenLoadsOnceAndEscapeQuits () {
		Program.BuildTitle ();
		GameObject title = Program.Find ("title");
		Assert.StartsWith (title.GetComponent<TitleScript> ().poststring, Program.Frame ("Jump"));
		Assert.Null (Application.levelRequested);
		Program.Frame ("escape");
		Assert.NotNull (Program.Find ("player"));
		// Escape is still pressed from the last frame, yet the title's Update, called on the
		// removed object, asks for neither quit nor a level.
		Program.Call ("Update", new[] { title });
		Assert.False (Application.quitRequested || Application.levelRequested != null);
		Program.BuildTitle ();
		Program.Frame ("escape");
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void PlayerWalksAlongItsFacingTurnsOnlyWhileMovingAndFalls () {
		StartGame ();
		Transform player = Program.Find ("player").transform;
		PlayerScript walk = Program.Find ("player").GetComponent<PlayerScript> ();
		float dt = Time.deltaTime;
		Program.Frame ("Vertical=1");
		Assert.Equal (walk.moveSpeed * dt, player.position.z, 4);
		Assert.Equal (-walk.g * dt, player.position.y, 4);
		Program.Frame ("Horizontal=1");
		Assert.Equal (0, player.forward.x, 4);
		Program.Frame ("Vertical=0.5 Horizontal=1");
		// Vertical 0.5 scales the turn: 0.5 × 90 × 0.1 = 4.5 degrees from facing +z, so forward.x
		// is sin 4.5° ≈ 0.078.
		Assert.Equal (MathF.Sin (0.5f * walk.turnSpeed * dt * MathF.PI / 180), player.forward.x, 4);
		Assert.Equal (0.5f, walk.a["Boxperson Walk"].speed);
		Assert.Equal (0.5f, walk.a["Boxperson Run"].speed);
		Assert.Contains ("walk -1.00", Program.Frame ("Vertical=-1"));
	}

	[Fact]
	public void CameraTurnsWithThePlayerOnlyWhenRelative () {
		StartGame ();
		Transform player = Program.Find ("player").transform;
		CameraFollow follow = Program.Find ("camera").GetComponent<CameraFollow> ();
		string shown = Program.Frame ("Vertical=1 Horizontal=1");
		Assert.Contains ($"camera {player.position + player.TransformVector (follow.offset)} facing {player.TransformVector (follow.forward)}", shown);
		follow.relative = false;
		shown = Program.Frame ("");
		// With relative off, the offset and facing apply unrotated in world space.
		Assert.Contains ($"camera {player.position + follow.offset} facing {follow.forward}", shown);
	}

	[Fact]
	public void CameraRendersWithItsOwnEnvironmentAndTheSceneGetsItBack () {
		StartGame ();
		CameraEnvironmentSettings env = Program.Find ("camera").GetComponent<CameraEnvironmentSettings> ();
		// During render the camera's fog and colours are in force; afterwards the grey, fog-off
		// settings LoadGame made are back.
		Assert.Contains ($"render fog on {env.fogColor} sky {env.sky} | after fog off {RenderSettings.fogColor} sky {RenderSettings.skybox.GetColor ("_SkyTint")}", Program.Frame (""));
		env.fog = false;
		RenderSettings.fog = true;
		Program.Call ("OnPreRender");
		Assert.False (RenderSettings.fog);
		Assert.Equal (env.ambientLight, RenderSettings.ambientLight);
		Program.Call ("OnPostRender");
		Assert.True (RenderSettings.fog);
		Assert.NotEqual (env.ambientLight, RenderSettings.ambientLight);
	}

	[Fact]
	public void CursorObjectOutlivesTheTitleAndKeepsTheCursorHidden () {
		StartGame ();
		Assert.NotNull (Program.Find ("cursor"));
		Assert.Null (Program.Find ("title"));
		// The cursor script hides it again within the frame.
		Cursor.visible = true;
		Assert.EndsWith ("cursor hidden", Program.Frame (""));
	}

	[Fact]
	public void EscapeQuitsTheGameScene () {
		StartGame ();
		Program.Frame ("Vertical=1");
		Assert.False (Application.quitRequested);
		Program.Frame ("escape");
		Assert.True (Application.quitRequested);
	}
}
