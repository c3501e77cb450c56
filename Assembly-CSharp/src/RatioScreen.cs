/*
 * Scales x against a 4:3 layout. On a 16:9 screen (ratio 1.78), x shrinks by 1.333 / 1.778 = 0.75.
 */
using UnityEngine;

public class RatioScreen : MonoBehaviour {
	
	public float m_NativeRatio  = 4.0f/3.0f;  // ipad / iphone..
	
	// Use this for initialization
	void Start () {
		
		float ratio = (float)Screen.width / Screen.height;
		Vector3 scale = transform.localScale;
		scale.x = scale.x*(m_NativeRatio/ratio);
		transform.localScale = scale;
	}
}
