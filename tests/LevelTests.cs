using System;
using UnityEngine;
using Xunit;

// The tests share the engine's one scene
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Played through the level that example/ lays out; the hero stands at (-4, -3), screen pixel (200, 150)
public class LevelTests {

	public LevelTests () {
		Level.Load ();
	}

	static void Play (params string[] lines) {
		foreach (var line in lines)
			Level.Play (line);
	}

	static GameObject Find (string name) => GameObject.Find (name);
	static Vector3 At (string name) => Find (name).transform.position;
	static Vector2 Speed (string name) => Find (name).GetComponent<Rigidbody2D> ().velocity;
	static string State (string name) => Find (name).GetComponent<Animator> ().state;
	static string Text (string name) => Find (name).GetComponent<TextMesh> ().text;
	static bool Plays (string name) => Find (name).GetComponent<AudioSource> ().isPlaying;
	static float Scale (string name) => Find (name).transform.localScale.x;

	[Fact]
	public void Jump () {
		// toward the click at (-2, 0) with a force of 1600, slowed once by the drag of 5
		Play ("click 300 300");
		var v = Speed ("Hero");
		Assert.Equal (1600 * 0.02 * 0.9 / Math.Sqrt (13), v.x / 2, 0.01);
		Assert.Equal (v.x / 2, v.y / 3, 0.01);
		Assert.Equal ("Jump", State ("Hero"));
		Assert.Equal (1, Scale ("Hero"));
		Assert.True (Plays ("JumpSnd"));
		// a second click within the second makes no jump
		Play ("click 300 300");
		Assert.True (Speed ("Hero").y < v.y);
		// a click at the hero's own x, or below it, makes no jump, but starts the wait
		Level.Load ();
		Play ("click 200 300", "wait 60", "click 300 100", "wait 40", "click 100 300");
		Assert.False (Plays ("JumpSnd"));
		// a jump left faces left
		Play ("wait 12", "click 100 300");
		Assert.True (Speed ("Hero").y > 0);
		Assert.Equal (-1, Scale ("Hero"));
	}

	[Fact]
	public void Run () {
		// 20 units a second is 0.4 a frame
		Play ("hold 100 100 5");
		Assert.Equal (-6, At ("Hero").x, 0.001);
		Assert.Equal ("Run", State ("Hero"));
		Assert.Equal (-1, Scale ("Hero"));
		Play ("hold 700 100 5");
		Assert.Equal (-4, At ("Hero").x, 0.001);
		Assert.Equal (1, Scale ("Hero"));
	}

	[Fact]
	public void Stand () {
		Assert.Equal ("Stop", State ("Hero"));
		Play ("hold 100 100 1", "wait 200");
		Assert.Equal ("Stop", State ("Hero"));
	}

	[Fact]
	public void CameraFollowsTheHero () {
		// left of borderLeft (x = 0) and below y = 0 the camera stays
		Play ("hold 100 100 3");
		Assert.Equal (0, At ("Main Camera").x);
		Play ("hold 700 100 20", "wait 50", "click 420 600", "wait 200");
		var hero = At ("Hero");
		Assert.True (hero.x > 0 && hero.y > 0);
		foreach (var name in new[] { "Main Camera", "Back" }) {
			Assert.Equal (hero.x, At (name).x, 0.001);
			Assert.Equal (hero.y, At (name).y, 0.001);
		}
	}

	[Fact]
	public void Shurikens () {
		Assert.Equal ("0/3", Text ("ScoreShuriken"));
		Play ("touch Shuriken1", "touch Shuriken2");
		Assert.Null (Find ("Shuriken1"));
		Assert.Equal ("2/3", Text ("ScoreShuriken"));
	}

	[Fact]
	public void AttackFromBehind () {
		Play ("hit Swordsman");
		Assert.True (Plays ("Weapon"));
		Assert.Equal ("Attack", State ("Hero"));
		Assert.Equal ("Dead", State ("Swordsman"));
		Assert.False (Find ("Swordsman").GetComponent<BoxCollider2D> ().enabled);
		Play ("wait 4");
		Assert.NotNull (Find ("Swordsman"));
		Play ("wait 1");
		Assert.Null (Find ("Swordsman"));
	}

	[Fact]
	public void House () {
		for (int stars = 0; stars <= 3; stars++) {
			Level.Load ();
			for (int i = 1; i <= stars; i++)
				Play ("touch Shuriken" + i);
			Play ("hit House");
			Assert.True (MFinish.shown);
			Assert.Equal (stars == 0 ? "Lost" : "Won " + stars + "/3", Text ("Finish"));
		}
	}

	[Fact]
	public void CaughtBySwordsman () {
		Play ("touch SwordsmanFront");
		Assert.Equal ("Attack", State ("Swordsman"));
		Assert.Equal ("Untagged", Find ("Swordsman").tag);
		Assert.False (MFinish.shown);
		Play ("wait 5");
		Assert.Equal ("Lost", Text ("Finish"));
		// every enemy stops
		Play ("wait 100");
		Assert.True (Math.Abs (Speed ("Swordsman").x) < 1 && Math.Abs (Speed ("Archer").x) < 1);
	}

	[Fact]
	public void SeenByArcher () {
		Play ("touch ArcherFront");
		Assert.Equal ("Attack", State ("Archer"));
		// the arrow flies from the archer's front toward the hero
		var to = At ("Hero") - At ("ArcherFront");
		Assert.Equal (to.x * 2, Speed ("Arrow(Clone)").x, 0.01);
		Assert.Equal (to.y * 2, Speed ("Arrow(Clone)").y, 0.01);
		Play ("touch Arrow(Clone)");
		Assert.Equal ("Lost", Text ("Finish"));
	}

	[Fact]
	public void Trap () {
		Play ("touch Trap");
		Assert.Equal ("img/lovushka2_2", Find ("Trap").GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("Lost", Text ("Finish"));
	}

	[Fact]
	public void Fall () {
		Play ("touch End");
		Assert.Equal ("Lost", Text ("Finish"));
	}

	[Fact]
	public void Patrol () {
		// 0.06 a frame right from the spawn, back 10 units right of it, again 10 units left of it
		foreach (var (name, spawn) in new[] { ("Swordsman", 10f), ("Archer", 30f) }) {
			Level.Load ();
			Play ("wait 166");
			Assert.Equal (spawn + 10.02, At (name).x, 0.01);
			Play ("wait 336");
			Assert.Equal (spawn - 10.02, At (name).x, 0.01);
			Play ("wait 1");
			Assert.Equal (spawn - 9.96, At (name).x, 0.01);
		}
	}

	[Fact]
	public void Pause () {
		Play ("back", "click 300 300");
		Assert.True (MPause.shown);
		Assert.Equal ("Stop", State ("Hero"));
		Play ("back", "click 300 300");
		Assert.False (MPause.shown);
		Assert.Equal ("Jump", State ("Hero"));
		// nor once the level has ended
		Level.Load ();
		Play ("touch End", "click 300 300");
		Assert.Equal ("Stop", State ("Hero"));
	}
}
