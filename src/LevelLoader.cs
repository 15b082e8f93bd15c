using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelLoader : MonoBehaviour

    {
	
	public GUITexture guiObject;
	public float fadeTime = 0.3f;

	/// <summary>
	/// This starts the load coroutine once, when the scene starts. It fades the overlay in and
	/// then loads "bike".
	/// </summary>
	public void Start () {
	
	StartCoroutine(this.loudujLEVEL0() );
	}//start

	public System.Collections.IEnumerator loudujLEVEL0 () {
		StartCoroutine(this.FadeGUITexture(this.guiObject, 1, Fade.In) );

		// The fade finishes in 0.5 s, because step is 2/timer with timer 1. That leaves the
		// overlay at full alpha 0.5 before the load.
		yield return new WaitForSeconds( 1);

		Application.LoadLevel("bike");


	}//loudujLEVEL0


	public System.Collections.IEnumerator FadeGUITexture (  GUITexture guiObject,   float timer,  Fade  fadeType  )    {
		
		var start = fadeType == Fade.In ? 0: 1;
		var end = fadeType == Fade.In ? 1: 0;
		
		
		var i = 0.0f;
		// This runs twice as fast as the showroom fade. With timer 1, i reaches 1 after about 0.5
		// s.
		var step = 2.0f/timer;
		while (i < 1.0f) {
			i += step * Time.deltaTime;
			var a = Mathf.Lerp(start,end,i) * 0.5f;
            var x = guiObject.color;
            x.a = a;
            guiObject.color = x;
			yield return null;
		}
	}// FadeGUITexture
}
