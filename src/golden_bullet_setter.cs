using UnityEngine;

public class golden_bullet_setter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Static fields survive scene loads, so the golden flag is cleared when the scene starts.
        golden_effect_controller.is_golden_bullet = false;
    }
}
