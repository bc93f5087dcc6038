/*
 * After fade_out is called, raises the tint alpha of the renderer's material from zero. It stops
 * once the alpha reaches one half.
 */
using UnityEngine;

public class fade_in_out : MonoBehaviour
{
	Material mat_to_fade;
	public Renderer render_to_fade;

	bool is_fade_out = false;
	bool is_fade_in = false;
	float fade_out_value = 0;
	float fade_in_value = 0;

	Color start_color;
	Color end_color;
	float lerper = 0;
	float duration = 1;


	// Use this for initialization
	void Start ()
	{
		is_fade_in = false;
	} 
	
	// Update is called once per frame 
	void Update ()
	{
		if (is_fade_out == true) {
			// Alpha rises by 0.7 per scaled second from 0, so it passes 0.5 after about 0.71
			// seconds and the fade ends.
			end_color.a = Mathf.MoveTowards (end_color.a, 1, 0.7f * Time.deltaTime);

			render_to_fade.material.SetColor ("_TintColor", end_color);

			if (end_color.a >= fade_out_value) {
				lerper = 0;
				is_fade_out = false;
			}
		}
	}
	
	public void fade_in ()
	{
		
	}
	
	public void fade_out ()
	{
		is_fade_out = true;
		fade_out_value = 0.5f;

		start_color = render_to_fade.material.GetColor ("_TintColor");
		// Keeps the current tint's RGB values but starts the alpha at fully transparent.
		end_color = new Color (start_color.r, start_color.g, start_color.b, 0); 

	}
}
