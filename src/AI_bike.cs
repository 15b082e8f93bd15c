/*
 * Lets the player restyle a bike model by swapping textures on the body object (kastle, shader
 * property _MainTex) or the wheel object (kola, property _SphereTex). Each public handler wraps
 * its swap in a fade of a GUITexture overlay. Every handler starts FadeGUITexture twice in the
 * same call, once fading in and once fading out. It swaps the texture right away, because
 * StartCoroutine returns without waiting. Start fades the overlay out over one second and then
 * calls vsechnyTextury, and a pause loads the bike-intro scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AI_bike : MonoBehaviour {


    /// <summary>
    /// The Kastle handlers and vsechnyTextury replace the main texture on this object's material;
    /// they read its renderer, so it has to be assigned in the inspector.
    /// </summary>
    public GameObject kastle;
	/// <summary>
	/// The Kola handlers and vsechnyTextury write the _SphereTex property of this object's
	/// material.
	/// </summary>
	public GameObject kola;
    public Color Barva = Color.black;
    /// <summary>
    /// Wheel textures, each applied to kola's _SphereTex by the Kola handler with the matching
    /// suffix.
    /// </summary>
    public Texture TexCervena;
    public Texture TexOrange;
    public Texture TexZluta;
    public Texture TexCerna;
    public Texture TexZelena;
    public Texture TexChrom;
    public Texture TexChrom1;
    public Texture TexBila;
    public Texture TexModra;
    public Texture TexZlata;
    /// <summary>
    /// Body textures, each applied to kastle's _MainTex by the Kastle handler with the same suffix.
    /// </summary>
    public Texture TexKastle1;
    public Texture TexKastle1_1;
    public Texture TexKastle2;
    public Texture TexKastle2_1;
    public Texture TexKastle3;
    public Texture TexKastle3_1;
    public Texture TexKastle4;
    public Texture TexKastle4_1;
    public Texture TexKastle5;
    public Texture TexKastle5_1;
    /// <summary>
    /// Overlay faded by FadeGUITexture; its alpha only moves between 0 and 0.5, because the fade
    /// halves the interpolated value.
    /// </summary>
    public GUITexture guiObject;
    /// <summary>
    /// Fade length in seconds for the button handlers; Start uses a fixed one second instead.
    /// </summary>
    public float fadeTime = 0.3f;


    public void Start () {

        // Only on the iPhone player, turns off on-screen keyboard autorotation to all four
        // orientations.
        if (Application.platform == RuntimePlatform.IPhonePlayer){
            iPhoneKeyboard.autorotateToPortrait = false;
            iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
            iPhoneKeyboard.autorotateToLandscapeRight = false;
			iPhoneKeyboard.autorotateToLandscapeLeft = false;
        }

        // Fades the overlay from alpha 0.5 to 0 over one second; the calls below run at once
        // without waiting for it.
        StartCoroutine(this.FadeGUITexture(this.guiObject, 1, Fade.Out) );

        // Turns off the GUILayout pass for this behaviour's OnGUI calls.
        useGUILayout = false;

        // Writes every texture into its slot once; the last write of each group stays applied.
        vsechnyTextury();

    }//start


    /// <summary>
    /// Loads the bike-intro scene, replacing the current one.
    /// </summary>
    public void OnApplicationPause() {
        Application.LoadLevel("bike-intro");
    }


	public void Update () {

	}



// Tlaceni tlacitek

    public void Kastle1 () {
        // Both fade coroutines start in this call and run side by side, each writing the overlay
        // alpha every frame for fadeTime seconds. The texture swap below happens in this same
        // frame, not after the fade-in ends. Every Kastle and Kola handler repeats this sequence
        // with its own texture.
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        // Replaces the body texture in the material's _MainTex slot.
        kastle.renderer.material.SetTexture("_MainTex", TexKastle1);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle1

    public void Kastle1_1 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kastle.renderer.material.SetTexture("_MainTex", TexKastle1_1);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle1_1


    public void Kastle2 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kastle.renderer.material.SetTexture("_MainTex", TexKastle2);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle2

    public void Kastle2_1 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kastle.renderer.material.SetTexture("_MainTex", TexKastle2_1);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle2_1

    public void Kastle3 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kastle.renderer.material.SetTexture("_MainTex", TexKastle3);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle3

    public void Kastle3_1 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kastle.renderer.material.SetTexture("_MainTex", TexKastle3_1);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle3_1

    public void Kastle4 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kastle.renderer.material.SetTexture("_MainTex", TexKastle4);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle4

    public void Kastle4_1 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kastle.renderer.material.SetTexture("_MainTex", TexKastle4_1);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle4_1

    public void Kastle5 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kastle.renderer.material.SetTexture("_MainTex", TexKastle5);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle5

    public void Kastle5_1 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kastle.renderer.material.SetTexture("_MainTex", TexKastle5_1);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // kastle5_1




    /// <summary>
    /// The wheel handlers follow the body handlers' fade pattern but write the _SphereTex property
    /// of kola's material instead of _MainTex.
    /// </summary>
    public void KolaCervena () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexCervena);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // KolaCervena

    public void KolaOrange () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexOrange);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // KolaOrange


    public void KolaZluta () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexZluta);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } //KolaZluta

    public void KolaCerna () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexCerna);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // KolaCerna

    public void KolaZelena () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexZelena);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // KolaZelena


    public void KolaChrom () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexChrom);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // KolaChrom

    public void KolaChrom1 () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexChrom1);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // KolaChrom1


    public void KolaBila () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexBila);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // KolaBila


    public void KolaModra () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexModra);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // KolaModra


    public void KolaZlata () {
        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.In) );

        kola.renderer.material.SetTexture("_SphereTex", TexZlata);

        StartCoroutine(this.FadeGUITexture(this.guiObject, this.fadeTime, Fade.Out) );
    } // KolaZlata





/* Fade in nebo out cerne textury pres volbu textur a kol
 * Textura by se mela spravne nastavit v inspektoru do public GUITexture guiObject;
 */

    public System.Collections.IEnumerator FadeGUITexture (  GUITexture guiObject,   float timer,  Fade  fadeType  )    {

        // Fade.In runs from 0 to 1 and any other value from 1 to 0; these ints are passed to
        // Mathf.Lerp as floats.
        var start = fadeType == Fade.In ? 0: 1;
        var end = fadeType == Fade.In ? 1: 0;
        var i = 0.0f;
        // i advances by deltaTime/timer each frame, so the loop spans about timer seconds. With
        // timer 0.3 at 60 frames per second, each frame adds about 0.056 and the fade takes about
        // 18 frames. A timer of 0 gives an infinite step, so the loop ends after one frame at the
        // end value.
        var step = 1.0f/timer;
        while (i < 1.0f) {
            i += step * Time.deltaTime;
            // Lerp clamps i to 1, so the last frame lands exactly on the end value. Halving caps
            // the alpha at 0.5; for example, i of 0.4 on a fade-in gives 0.2.
            var a = Mathf.Lerp(start,end,i) * 0.5f;
            // Color is a struct, so the copy is edited and then assigned back for the change to
            // reach the overlay.
            var x = guiObject.color;
            x.a = a;
            guiObject.color = x;
            // Waits one frame before the next step.
            yield return null;
        }
    }// FadeGUITexture




    /// <summary>
    /// Assigns each body texture and then each wheel texture in turn. Every call overwrites the
    /// previous one, so afterwards the body shows TexKastle5 and the wheels TexBila.
    /// </summary>
    public void vsechnyTextury () {
        kastle.renderer.material.SetTexture("_MainTex", TexKastle1);
        kastle.renderer.material.SetTexture("_MainTex", TexKastle1_1);
        kastle.renderer.material.SetTexture("_MainTex", TexKastle2);
        kastle.renderer.material.SetTexture("_MainTex", TexKastle2_1);
        kastle.renderer.material.SetTexture("_MainTex", TexKastle3);
        kastle.renderer.material.SetTexture("_MainTex", TexKastle3_1);
        kastle.renderer.material.SetTexture("_MainTex", TexKastle4);
        kastle.renderer.material.SetTexture("_MainTex", TexKastle4_1);
        kastle.renderer.material.SetTexture("_MainTex", TexKastle5_1);
        kastle.renderer.material.SetTexture("_MainTex", TexKastle5);


        kola.renderer.material.SetTexture("_SphereTex", TexCervena);
        kola.renderer.material.SetTexture("_SphereTex", TexOrange);
        kola.renderer.material.SetTexture("_SphereTex", TexZluta);
        kola.renderer.material.SetTexture("_SphereTex", TexCerna);
        kola.renderer.material.SetTexture("_SphereTex", TexZelena);
        kola.renderer.material.SetTexture("_SphereTex", TexChrom);
        kola.renderer.material.SetTexture("_SphereTex", TexChrom1);
        kola.renderer.material.SetTexture("_SphereTex", TexModra);
        kola.renderer.material.SetTexture("_SphereTex", TexZlata);
        kola.renderer.material.SetTexture("_SphereTex", TexBila);
    }


    /// <summary>
    /// Sets only the alpha of Barva to 0.6, leaving its colour components as they were.
    /// </summary>
    public void Main () {
        Barva.a = 0.6f;
    }
}
