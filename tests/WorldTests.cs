/*
 * Starts a run and places or steers the player Ghost to test whether the statue and the dog
 * destroy it. Run prepares each run before the test takes control.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// What waits along the way: the statue and the dog.
/// </summary>
public class WorldTests
{
	static Ghost Run(bool dog)
	{
		Game.StartRun();
		Game.Tagged<Boss>("Boss").anim.defaultState = null;
		Game.Tagged<Dog>("Dog").enabled = dog;
		return Game.Tagged<Ghost>("Player");
	}

	[Theory]
	[InlineData(3f, true)]
	[InlineData(10f, false)]
	public void StatueStrikesOnlyALowGhost(float y, bool dies)
	{
		Ghost ghost = Run(false);
		ghost.transform.position = new Vector3(108f, y, 0f); // the statue stands at x 110
		Engine.Run(0.5f);
		// A destroyed Unity object compares equal to null, which is how death is detected.
		Assert.Equal(dies, ghost == null);
	}

	[Fact]
	public void ChargingDogCatchesALowGhost()
	{
		Ghost ghost = Run(true);
		Transform dog = GameObject.FindGameObjectWithTag("Dog").transform;
		Input.Press(640f, 0f);
		float x = 0f;
		// x is read before each step, so after the loop it holds the ghost's last position before
		// the catch.
		for (int i = 0; i < 1000 && ghost != null; i++)
		{
			x = ghost.transform.position.x;
			Engine.Step();
		}
		Assert.True(ghost == null);
		Assert.InRange(dog.position.x, x - 3f, x + 3f);
		Assert.True(x < 100f); // before the statue
	}

	[Fact]
	public void DogChargesAgainAfterJumpingAtAHighGhost()
	{
		Ghost ghost = Run(true);
		Transform dog = GameObject.FindGameObjectWithTag("Dog").transform;
		Input.Press(640f, 480f); // world y 10
		int charges = 0;
		bool ahead = false;
		for (int i = 0; i < 2000 && charges < 2; i++)
		{
			Engine.Step();
			// A charge is counted each time the dog moves from behind the ghost to ahead of it.
			if (!ahead && dog.position.x > ghost.transform.position.x)
				charges++;
			ahead = dog.position.x > ghost.transform.position.x;
		}
		Assert.Equal(2, charges);
		Assert.True(ghost != null);
	}
}
