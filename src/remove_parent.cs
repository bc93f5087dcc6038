using UnityEngine;

public class remove_parent : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Detaches at start so this object no longer follows or dies with its former parent.
		transform.parent = null;
	} 
}
