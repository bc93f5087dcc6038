using UnityEngine;

/// <summary>
/// On the gentle man: whether he is the high-value target, who loses the level by escaping.
/// </summary>
public class identity_shower : MonoBehaviour {

	public bool target_is_high;								//true for the high-value target
}
