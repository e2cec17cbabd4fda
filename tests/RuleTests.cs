/*
 * Each test drives one rule under the jobs: state transitions, direction sectors and idle timing,
 * hydration bounds and drain, hiding from catchers, the patrol's wrap and the water bar's easing,
 * with expected values built from 0.02 s frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void GameState_LostAndWonAreFinalUntilALevelStarts()
	{
		Game.Load("LevelCanyon");
		Game.Run(1);
		GameStateController.CurrentState = GameStateController.State.Won;
		GameStateController.CurrentState = GameStateController.State.Lost;
		GameStateController.CurrentState = GameStateController.State.Playing;
		// Once the state is Won, neither Lost nor Playing replaces it. A reload restores Playing,
		// after which Lost is just as final.
		Assert.Equal(GameStateController.State.Won, GameStateController.CurrentState);
		Assert.True(GameStateController.IsGameOver());
		SceneManager.LoadScene("LevelCanyon");
		Game.Run(2);
		Assert.False(GameStateController.IsGameOver());
		GameStateController.CurrentState = GameStateController.State.Lost;
		GameStateController.CurrentState = GameStateController.State.Playing;
		Assert.Equal(GameStateController.State.Lost, GameStateController.CurrentState);
	}

	[Fact]
	public void CharacterAnim_FourDirectionSectors_IdleBelowTheThreshold()
	{
		Game.Load("LevelCanyon");
		Transform player = Game.Find("Player").transform;
		// Angles either side of each sector edge (45, 135, 225, 315), walked at 2 units a second.
		foreach ((float angle, int direction) in new[] { (40f, 1), (50f, 2), (140f, 3), (130f, 2), (220f, 3), (230f, 4), (320f, 1), (310f, 4) })
		{
			// The player is moved through its transform, 0.04 a frame with no input, so Direction
			// must come from the change in position.
			Vector3 step = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0) * 0.04f;
			for (int i = 0; i < 25; i++)
			{
				player.position += step;
				Game.Run(1);
			}
			// Direction 1 covers 40 and 320 degrees (right), 2 covers up, 3 covers left and 4
			// covers down.
			Assert.Equal(direction, Game.Param("Player", "Direction"));
		}
		Game.Run(8);
		Assert.Equal(false, Game.Param("Player", "Idle"));
		Game.Run(1);
		// Idle turns true only on the ninth still frame. Speed is then 0.25, and the last
		// direction, 4, is kept.
		Assert.Equal(true, Game.Param("Player", "Idle"));
		Assert.Equal(0.25f, Game.Param("Player", "Speed"));
		Assert.Equal(4, Game.Param("Player", "Direction"));
	}

	[Fact]
	public void Hydration_StaysWithinItsBounds_StartsFull_CountsDistance_AndRestsWhileHidden()
	{
		Game.Load("LevelCanyon");
		HydrationController water = Game.Get<HydrationController>("Player");
		water.initHydration = -1;
		water.hydrationMode = HydrationController.Mode.Distance;
		Game.Run(10);
		// An initHydration of -1 yields a full 100.
		Assert.Equal(100, water.hydration);
		Game.Run(10, KeyCode.D);
		// Ten frames at 15 units a second cover 3 units, at a cost of 2 per unit in Distance mode.
		Assert.Equal(100 - 3 * 2, water.hydration, 3);
		water.hydration = 500;
		// The setter clamps hydration to 0..100.
		Assert.Equal(100, water.hydration);
		water.hydration = -5;
		Assert.Equal(0, water.hydration);

		Game.Load("LevelCanyon");
		water = Game.Get<HydrationController>("Player");
		Game.RunUntil(() => !Game.Get<SpriteRenderer>("Player").enabled, 20, KeyCode.W);
		float hidden = water.hydration;
		Game.Run(50);
		Assert.Equal(hidden, water.hydration);
		water.consumeWhileHidden = true;
		Game.Run(50);
		// While the player is hidden, 50 frames drain nothing. With consumeWhileHidden set, they
		// drain 2, one second's worth.
		Assert.Equal(hidden - 2, water.hydration, 3);
	}

	[Fact]
	public void Hiding_TheGuardAndTheEnemyDoNotCatchAHiddenPlayer()
	{
		Game.Load("LevelCanyon");
		// A player wider than the bush, so that the guard's rays meet it before the bush.
		Game.Get<BoxCollider2D>("Player").size = new Vector2(3, 3);
		Game.RunUntil(() => !Game.Get<SpriteRenderer>("Player").enabled, 20, KeyCode.W);
		Transform enemy = Game.Find("Enemy").transform;
		// The enemy placed on the hidden player's spot for 5 frames must not catch the player.
		enemy.position = new Vector3(0, 5, 0);
		Game.Run(5);
		Assert.False(Game.Lost());
		enemy.position = new Vector3(30, 5, 0);
		Game.Get<PatrolAiController>("Guard").enabled = false;
		Transform guard = Game.Find("Guard").transform;
		// With patrol off, the guard sits 3.5 units to the right, facing left toward the player.
		// Walking out with S then ends in a loss.
		guard.position = new Vector3(3.5f, 5, 0);
		guard.rotation = Quaternion.FromToRotation(Vector3.right, Vector3.left);
		Game.Run(10);
		Assert.False(Game.Lost());
		Game.RunUntil(Game.Lost, 10, KeyCode.S);
	}

	[Fact]
	public void Patrol_WrapsToTheFirstWaypoint()
	{
		Game.Load("LevelCanyon");
		Game.Run(75);
		// After 75 frames, the guard is expected 25 frames of 0.08 past x -4, toward smaller x, at
		// y -9.
		Game.At(new Vector3(-4 - 25 * 0.08f, -9, 0), Game.Find("Guard").transform.position);
	}

	[Fact]
	public void WaterBar_MovesByChangeSpeed_AndSnapsWithinOneStep()
	{
		Game.Load("LevelCanyon");
		Scrollbar bar = Game.Get<Scrollbar>("WaterBar");
		Game.Run(10);
		// The bar starts at 1 and moves 0.02 a frame, reaching 0.8 after ten frames while
		// hydration/100 is about 0.496.
		Assert.Equal(1 - 10 * 0.02f, bar.size, 4);
		Game.Run(20);
		// The bar comes within one step of hydration/100 near frame 25 and equals it from then on.
		Assert.Equal(Game.Get<HydrationController>("Player").hydration / 100, bar.size, 5);
	}
}
