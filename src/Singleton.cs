using UnityEngine;

/// <summary>
/// Base of the game's managers: keeps the one instance of T, set when its object wakes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	protected static T mInstance;							//the instance, read through the class's Instance

	void Awake () {

		//this object is the instance from now on
		mInstance = this as T;
	}
}
