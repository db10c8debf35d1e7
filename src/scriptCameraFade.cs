using UnityEngine;

[System.Serializable]
public class scriptCameraFade : MonoBehaviour
{
	public Renderer fader;
	
	private bool fading;
	
	public virtual void fadeOut()
	{
		Color color = fader.material.color;
		color.a = 0;
		fader.material.color = color;
		fading = true;
	}
	
	public virtual void Update()
	{
		// Raises the fader from transparent to opaque over one second.
		if(fading)
		{
			Color color = fader.material.color;
			color.a = Mathf.Clamp(color.a + Time.deltaTime, 0, 1);
			fader.material.color = color;
		}
	}
}
