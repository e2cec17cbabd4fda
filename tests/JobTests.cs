using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, through the scenes that the example builds from src/.
/// </summary>
public class JobTests
{
	[Theory]
	[InlineData("TitleScreen", "LevelCanyon")]
	[InlineData("Tutorial", "MapScene")]
	[InlineData("EndingScene", "TitleScreen")]
	public void HoldingSpaceLeavesTheScreen(string screen, string next)
	{
		Game.Load(screen);
		// A first frame without Space must not leave the screen.
		Game.Run(1);
		Assert.Equal(screen, Game.Scene);
		Game.Run(1, KeyCode.Space);
		Assert.Equal(next, Game.Scene);
		// A second frame with Space still held leaves the next scene in place, so one hold moves
		// only one screen.
		Game.Run(1, KeyCode.Space);
		Assert.Equal(next, Game.Scene);
	}

	[Theory]
	[InlineData("EndingScene", KeyCode.W, KeyCode.A)]
	[InlineData("_scenes/WorldMapTest", KeyCode.W, KeyCode.D)]
	public void TouchingTheExitOrTheLevelEndLoadsTheirScene(string scene, params KeyCode[] keys)
	{
		Game.Load("LevelCanyon");
		// The two keys reach the test through params. RunUntil fails the test if the scene is not
		// loaded within 40 frames.
		Game.RunUntil(() => Game.Scene == scene, 40, keys);
	}

	[Fact]
	public void KeysSetTheVelocity_TheCameraFollows_TheAnimatorGetsTheMotion()
	{
		Game.Load("LevelCanyon");
		Rigidbody2D body = Game.Get<Rigidbody2D>("Player");
		Game.Run(5, KeyCode.D);
		Assert.Equal(new Vector2(15, 0), body.velocity);
		// 1.5 is 15 units a second over five 0.02 s frames.
		Game.At(new Vector3(1.5f, 0, 0), body.transform.position);
		// The camera follows x and y and keeps its z of -20.
		Game.At(new Vector3(1.5f, 0, -20), Game.Find("Main Camera").transform.position);
		Assert.Equal(1, Game.Param("Player", "Direction"));
		Assert.Equal(false, Game.Param("Player", "Idle"));
		Game.Run(1, KeyCode.W, KeyCode.D);
		// A diagonal keeps speed 15 with equal components, rather than summing the two axes.
		Assert.Equal(15, body.velocity.magnitude, 3);
		Assert.Equal(body.velocity.x, body.velocity.y, 3);
		Game.Run(30);
		// Thirty frames without keys are expected to bring the velocity to zero and set Idle.
		Assert.Equal(Vector2.zero, body.velocity);
		Assert.Equal(true, Game.Param("Player", "Idle"));
	}

	[Fact]
	public void TheMapWalkerMovesAtTwiceItsSpeedAndFlipsWhenItTurns()
	{
		Game.Load("MapScene");
		Transform walker = Game.Find("Walker").transform;
		Game.Run(50, KeyCode.A);
		// -4 after 50 frames is 0.08 a frame. A localScale.x of -1 is the sprite flipped for
		// leftward motion.
		Game.At(new Vector3(-4, 0, 0), walker.position);
		Assert.Equal(-1, walker.localScale.x);
		Game.Run(50, KeyCode.UpArrow, KeyCode.RightArrow);
		// Diagonal input moves 4 units on each axis in 50 frames, so the walker's steps are not
		// normalized, unlike the player's velocity.
		Game.At(new Vector3(0, 4, 0), walker.position);
		Assert.Equal(1, walker.localScale.x);
	}

	[Fact]
	public void WalkingIntoABushHidesThePlayer_WalkingOutShowsIt()
	{
		Game.Load("LevelCanyon");
		SpriteRenderer sprite = Game.Get<SpriteRenderer>("Player");
		Game.RunUntil(() => !sprite.enabled, 20, KeyCode.W);
		Game.At(new Vector3(0, 5, 0), sprite.transform.position);
		Assert.Equal(true, Game.Param("Bush", "hidden"));
		Assert.Contains("Bush: rustle-in", Game.Log.ToString());
		Game.Run(10, KeyCode.S);
		Assert.True(sprite.enabled);
		Assert.Equal(false, Game.Param("Bush", "hidden"));
		Assert.Contains("Bush: rustle-out", Game.Log.ToString());
	}

	[Fact]
	public void TheGuardPatrols_BuildsItsCone_AndCatchesThePlayerInSight()
	{
		Game.Load("LevelCanyon");
		Game.Run(30);
		// The guard starts at x -8 and is expected to advance 0.08 a frame.
		Assert.Equal(-8 + 30 * 0.08f, Game.Find("Guard").transform.position.x, 3);
		GuardController guard = Game.Get<GuardController>("Guard");
		Assert.Equal(31, guard.visionCone.mesh.vertexCount);
		guard.visionRayCount = 5;
		Game.Run(1);
		// Six vertices for five rays, seen one frame after the change, shows the cone is rebuilt
		// from visionRayCount with one vertex more than its rays.
		Assert.Equal(6, guard.visionCone.mesh.vertexCount);
		Game.Run(20, KeyCode.S, KeyCode.A);
		// Walking down-left, the first 20 frames must stay out of reach. Within 40 more, the guard
		// must catch the player.
		Assert.False(Game.Lost(), "seen from beyond maxDistance");
		Game.RunUntil(Game.Lost, 40, KeyCode.S, KeyCode.A);
	}

	[Fact]
	public void TheEnemyChasesOnlyOnCamera_AndCatchesThePlayer()
	{
		Game.Load("LevelCanyon");
		Transform enemy = Game.Find("Enemy").transform;
		Game.Run(30, KeyCode.D);
		// After 30 frames the enemy is still at x 18, before it chases.
		Assert.Equal(18, enemy.position.x);
		Game.Run(5, KeyCode.D);
		float x = enemy.position.x;
		Game.Run(10);
		// Ten frames at 4 units a second toward smaller x move it 0.8. A z rotation near 180 means
		// it faces that way.
		Assert.Equal(x - 10 * 4 * 0.02f, enemy.position.x, 3);
		Assert.InRange(enemy.rotation.eulerAngles.z, 175, 185);
		Assert.False(Game.Lost());
		Game.RunUntil(Game.Lost, 100);
	}

	[Fact]
	public void TheFirstCatchLeavesACaughtDeathAtThePlayersSpot_LaterOnesDoNothing()
	{
		Game.Load("LevelCanyon");
		Transform player = Game.Find("Player").transform;
		Vector3 spot;
		do
		{
			// The spot is taken before each frame, so it holds the position from before the frame
			// in which the catch happened. The 60-frame limit bounds the loop.
			spot = player.position;
			Game.Run(1, KeyCode.S, KeyCode.A);
		}
		while (!Game.Lost() && Host.FrameCount < 60);
		Game.Run(20);
		// Twenty more lost frames still leave one CaughtDeath, and the single log match shows that
		// later catches do nothing.
		Assert.Equal(1, Game.Count("CaughtDeath(Clone)"));
		Game.At(spot, Game.Find("CaughtDeath(Clone)").transform.position);
		Assert.Equal(Game.Param("Player", "Direction"), Game.Param("CaughtDeath(Clone)", "Direction"));
		Assert.False(Game.Get<SpriteRenderer>("Player").enabled);
		Assert.Single(Regex.Matches(Game.Log.ToString(), "Player: caught in 2 s"));
	}

	[Fact]
	public void AJugRefillsWater_AtZeroThePlayerDehydrates()
	{
		Game.Load("LevelCanyon");
		HydrationController water = Game.Get<HydrationController>("Player");
		Game.Run(1);
		// Hydration starts at 50 and drains 2 a second, 0.04 a frame.
		Assert.Equal(50 - 2 * 0.02f, water.hydration, 3);
		// The loop waits until one Water object is left. The expected level adds 50 to the drain
		// over every frame since the load.
		Game.RunUntil(() => Game.Count("Water") == 1, 20, KeyCode.S);
		Assert.Equal(50 - 2 * 0.02f * Host.FrameCount + 50, water.hydration, 3);
		Assert.Contains("Player: gulp", Game.Log.ToString());
		// 0.01 drains to 0 in the next frame, which must spawn the death, hide the sprite and set
		// Lost.
		water.hydration = 0.01f;
		Game.Run(2);
		Assert.NotNull(Game.Find("DehydrationDeath(Clone)"));
		Assert.False(Game.Get<SpriteRenderer>("Player").enabled);
		Assert.True(Game.Lost());

		// After a win, running dry leaves no death object.
		Game.Load("LevelCanyon");
		Game.Run(1);
		// Won is set after one frame, once the level has started, and hydration 0 then leaves no
		// death.
		GameStateController.CurrentState = GameStateController.State.Won;
		Game.Get<HydrationController>("Player").hydration = 0;
		Game.Run(2);
		Assert.Equal(0, Game.Count("DehydrationDeath(Clone)"));
	}

	[Fact]
	public void AfterALossThePanelShowsLaterAndFadesIn_SpaceRestartsTheLevel()
	{
		Game.Load("LevelCanyon");
		Game.Run(1);
		Assert.Equal(GameStateController.State.Playing, GameStateController.CurrentState);
		GameStateController.CurrentState = GameStateController.State.Lost;
		// Space held for 99 frames after the loss neither shows the panel nor restarts, as the two
		// scene log lines at the end confirm.
		Game.Run(99, KeyCode.Space);
		Assert.Null(Game.Find("GameOverPanel"));
		Game.Run(26);
		// Alpha 0.5 after 26 frames and 1 after 25 more fits a fade of about 50 frames once the
		// panel appears.
		Assert.Equal(0.5f, Game.Get<CanvasRenderer>("GameOverPanel").GetAlpha(), 2);
		Game.Run(25);
		Assert.Equal(1, Game.Get<CanvasRenderer>("GameOverPanel").GetAlpha(), 3);
		// Space plus one more frame reloads the level, which removes the panel and is Playing
		// again.
		Game.Run(1, KeyCode.Space);
		Game.Run(1);
		Assert.Null(Game.Find("GameOverPanel"));
		Assert.Equal(GameStateController.State.Playing, GameStateController.CurrentState);
		Assert.Equal(2, Regex.Matches(Game.Log.ToString(), @"\[scene\] LevelCanyon").Count);
	}

	[Fact]
	public void EachLossLeavesATombstoneWhenTheLevelStartsAgain()
	{
		// Tombstones outlive scene loads, so they are cleared first to keep earlier tests' losses
		// out.
		Tombstones.ClearTombstones();
		Game.Load("LevelCanyon");
		foreach (Vector3 spot in new[] { new Vector3(3, 4, 0), new Vector3(-2, 1, 0) })
		{
			Game.Run(1);
			Game.Find("Player").transform.position = spot;
			GameStateController.CurrentState = GameStateController.State.Lost;
			SceneManager.LoadScene("LevelCanyon");
			Game.Run(2);
		}
		// Tombstones appear at both loss spots, in the order of the losses.
		Assert.Equal(new[] { new Vector3(3, 4, 0), new Vector3(-2, 1, 0) }, Host.Objects.FindAll(o => o.name == "Tombstone(Clone)").ConvertAll(o => o.transform.position));
		Tombstones.ClearTombstones();
		// After clearing, a reload creates none.
		SceneManager.LoadScene("LevelCanyon");
		Game.Run(2);
		Assert.Null(Game.Find("Tombstone(Clone)"));
	}

	[Fact]
	public void DecorIsDrawnAboveThePlayerWhileItIsInside()
	{
		Game.Load("LevelCanyon");
		SpriteRenderer decor = Game.Get<SpriteRenderer>("Decor");
		Game.RunUntil(() => decor.sortingOrder != 2, 20, KeyCode.A);
		// While the player is inside, the order goes from 2 to 8, written 2 + 5 + 1. Walking back
		// out restores 2.
		Assert.Equal(2 + 5 + 1, decor.sortingOrder);
		Game.Run(20, KeyCode.D);
		Assert.Equal(2, decor.sortingOrder);
	}

	[Fact]
	public void OneMusicObjectLives_ANewSongReplacesTheOld_TheSameSongGoesOn()
	{
		Game.Load("TitleScreen");
		Game.Run(1);
		AudioSource music = Game.Get<AudioSource>("Music");
		Assert.Equal("title", music.clip.name);
		Game.Run(1, KeyCode.Space);
		Game.Run(1);
		Assert.Equal(1, Game.Count("Music"));
		// Assert.Same shows that the title screen's Music object survives the load and only its
		// clip changes.
		Assert.Same(music, Game.Get<AudioSource>("Music"));
		Assert.Equal("canyon", music.clip.name);
		Assert.True(music.isPlaying);
		SceneManager.LoadScene("LevelCanyon");
		Game.Run(2);
		// Reloading with the same song logs canyon just once, so the song is not restarted.
		Assert.Single(Regex.Matches(Game.Log.ToString(), "Music: canyon"));
		MusicPlayer.StopSong();
		SceneManager.LoadScene("LevelCanyon");
		Game.Run(1);
		// After StopSong, the next load plays the song again.
		Assert.True(music.isPlaying, "the stopped song was not played again");
	}
}
