/*
 * Drives the game's components through the stub Host frame by frame and checks positions,
 * activity, scene names, PlayerPrefs and captured console text. Tests build objects with Make, set
 * up a FireManager with its pooled objects through Fires, then advance time with Host.Frame. The
 * constructor wipes the shared static state before every test, which is why parallel runs are
 * turned off.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	StringWriter output = new StringWriter();

	public GameTests()
	{
		Host.Clear();
		PlayerPrefs.DeleteAll();
		// Cleared so each test's first FireManager becomes the instance; a later one destroys
		// itself, as the second one below does.
		FireManager.Instance = null;
		// Debug.Log and GUI.Label write to the console, so asserts read their text here.
		System.Console.SetOut(output);
	}

	static T Make<T>(string name, int layer = 0) where T : Component, new() => new GameObject(name) { layer = layer }.AddComponent<T>();

	static FireManager Fires()
	{
		var manager = Make<FireManager>("FireManager");
		manager.burningFire = Make<TracePosition>("Fire").gameObject;
		manager.projectileFire = new GameObject("Projectile");
		// One frame lets the stub send Start before the pools are used.
		Host.Frame(1 / 60f);
		return manager;
	}

	[Fact]
	public void FpsOverlayShowsAverageFrameTime()
	{
		Make<FPSDisplay>("FPS");
		// 200 frames of 0.02 s give 20 ms each, which is 50 fps.
		for (int i = 0; i < 200; i++)
			Host.Frame(0.02f);
		Host.GUI();
		Assert.Contains("20.0 ms (50 fps)", output.ToString());
	}

	[Fact]
	public void FireFollowsItsObjectThenKillsIt()
	{
		var manager = Fires();
		var crate = Make<MyCollision>("Crate", 9).gameObject;
		var fire = manager.GetPooledFire();
		manager.SetObjectAfire(crate);
		crate.transform.position = new Vector3(1, 2, 3);
		Host.Frame(0.5f);
		Assert.True(fire.activeInHierarchy && crate.activeInHierarchy);
		Assert.Equal(crate.transform.position, fire.transform.position);
		// Still burning after half a second, the crate is deactivated, not destroyed, by the
		// one-second mark.
		Host.Frame(0.5f);
		Assert.False(crate.activeInHierarchy);
		Assert.True(!Make<FireManager>("Second").gameObject);
	}

	[Fact]
	public void FireKillsByLayerAndBurnsAnObjectOnce()
	{
		var manager = Fires();
		var wall = Make<MyCollision>("Wall", 10).gameObject;
		var enemy = Make<RemoveAnim>("Enemy", 12).gameObject;
		var rock = new GameObject("Rock");
		foreach (var burning in new[] { wall, enemy, rock, rock })
			manager.SetObjectAfire(burning);
		Host.Frame(1f);
		Assert.False(wall.activeInHierarchy);
		Assert.True(!enemy);
		Assert.True(rock.activeInHierarchy);
		// Splitting on the message gives two pieces only if it appears exactly once, although the
		// rock was passed twice.
		Assert.Equal(2, output.ToString().Split("Object: Rock cannot be killed by fire.").Length);
	}

	[Fact]
	public void ExhaustedPoolGivesNullUntilReset()
	{
		var manager = Fires();
		for (int i = 0; i < 50; i++)
		{
			manager.GetPooledFire().SetActive(true);
			manager.GetPooledProjectile().SetActive(true);
		}
		// Fifty activations of each leave no inactive item in either pool.
		Assert.Null(manager.GetPooledFire());
		Assert.Null(manager.GetPooledProjectile());
		manager.Reset();
		Assert.NotNull(manager.GetPooledFire());
	}

	[Fact]
	public void FirstBootOnlyObjectGoesOnceBooted()
	{
		var fresh = Make<FirstBootOnly>("Intro").gameObject;
		PlayerPrefs.SetInt("FirstBootDone", 1);
		// No frame runs, so the flag is checked as the component is added, and the second instance
		// is destroyed at once.
		var later = Make<FirstBootOnly>("Intro").gameObject;
		Assert.True(fresh && !later);
	}

	[Fact]
	public void FirstBootSetsDefaultsAndLoadsAgreement()
	{
		PlayerPrefs.SetInt("FirstBootDone", 1);
		Make<GeneralManager>("General");
		Make<FirstBootSettings>("Boot");
		Host.Frame(1 / 60f);
		Assert.Equal("agreement", SceneManager.GetActiveScene().name);
		Assert.False(PlayerPrefs.HasKey("FirstBootDone"));
		Assert.Equal(1, PlayerPrefs.GetInt("VideoFX"));
		Assert.Equal(1, PlayerPrefs.GetInt("BootCount"));
	}

	/// <summary>
	/// 4 boots become 5 and go to rate unless RatingDone is 1; 999 stays 999 and goes to game; with
	/// resetSaveData the count restarts at 1, VideoFX is gone and agreement loads.
	/// </summary>
	[Theory]
	[InlineData(4, 0, false, "rate", 5)]
	[InlineData(4, 1, false, "game", 5)]
	[InlineData(999, 0, false, "game", 999)]
	[InlineData(7, 1, true, "agreement", 1)]
	public void BootRoutesByAgreementRatingAndCount(int boots, int rated, bool reset, string scene, int bootCount)
	{
		PlayerPrefs.SetInt("AgreementDone", 1);
		PlayerPrefs.SetInt("BootCount", boots);
		PlayerPrefs.SetInt("RatingDone", rated);
		Make<FirstBootSettings>("Boot").resetSaveData = reset;
		Host.Frame(1 / 60f);
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
		Assert.Equal(bootCount, PlayerPrefs.GetInt("BootCount"));
		Assert.Equal(!reset, PlayerPrefs.HasKey("VideoFX"));
	}

	[Fact]
	public void FollowPlayerTakesPlayerPosition()
	{
		var player = new GameObject("Player");
		Make<GameManager>("Game").player = player.transform;
		var follower = Make<FollowPlayer>("Follow");
		player.transform.position = new Vector3(4, 5, 6);
		Host.Frame(1 / 60f);
		Assert.Equal(player.transform.position, follower.transform.position);
	}

	[Fact]
	public void FollowerWarpsWaitsForReleaseThenFollows()
	{
		var player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(1, 2, 3);
		var follower = Make<Follower>("Camera");
		follower.target = player.transform;
		Host.Frame(1 / 60f);
		// The first frame leaves the follower at the origin; the warp to the player shows on the
		// second.
		Assert.Equal(new Vector3(), follower.transform.position);
		Host.Frame(1 / 60f);
		player.transform.position = new Vector3(5, 0, 0);
		Host.Frame(1 / 60f);
		Assert.Equal(new Vector3(1, 2, 3), follower.transform.position);
		follower.ReleaseMovement();
		Host.Frame(1 / 60f);
		Assert.Equal(new Vector3(5, 1, 0), follower.transform.position);
		follower.target = null;
		follower.smooth = true;
		player.transform.position = new Vector3(5, 10, 0);
		// From y = 1 toward the raised player's y + 1 = 11, a 0.1 s frame covers 3.5 of the 10
		// units.
		Host.Frame(0.1f);
		Assert.Equal(4.5f, follower.transform.position.y, 3);
	}
}
