using UnityEngine;

[System.Serializable]
public class scriptCameraFade : MonoBehaviour
{
	public Renderer fader;
	
	private bool fading;
	
	public virtual void fadeOut()
	{
		Color temp0 = fader.material.color;
		temp0.a = 0;
		fader.material.color = temp0;
		fading = true;
	}
	
	public virtual void Update()
	{
		// Raises the fader from transparent to opaque over one second.
		if(fading)
		{
			Color temp1 = fader.material.color;
			temp1.a = Mathf.Clamp(temp1.a + Time.deltaTime, 0, 1);
			fader.material.color = temp1;
		}
	}
}
