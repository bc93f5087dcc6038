using UnityEngine;

/// <summary>
/// A list of points: the humvees' spawn and end points, the gentle man's points.
/// </summary>
public class class_of_trans : MonoBehaviour {

	public Transform[] trasn;								//the points
}
