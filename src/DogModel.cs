/*
 * Forwards the dog model's animation events to Dog, and both jump endings call the same jumpEnd.
 */
using UnityEngine;

public class DogModel : MonoBehaviour {

	public Dog dog;

	public void jumpEnd()
	{
		dog.jumpEnd ();
	}

	public void jump2End()
	{
		dog.jumpEnd ();
	}

	public void resetPos()
	{
		dog.resetPos ();
	}

}
