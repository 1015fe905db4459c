/*
 * Relays animation events from the model's animator to Boss, each method calling the Boss method
 * of the same name.
 */
using UnityEngine;

public class BossModel : MonoBehaviour {

	public Boss boss;

	public void Attack1()
	{
		boss.Attack1 ();
	}

	public void Attack2()
	{
		boss.Attack2 ();
	}

	public void Attack3()
	{
		boss.Attack3 ();
	}

	public void Attack4()
	{
		boss.Attack4 ();
	}

	public void JumpDown()
	{
		boss.JumpDown ();
	}

	public void JumpEnd()
	{
		boss.JumpEnd ();
	}
}
