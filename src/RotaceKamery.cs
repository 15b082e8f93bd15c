/*
 * Touch camera control. One finger yaws this object and pitches the CameraMoverVERTIKALNI
 * transform; two fingers pinch-zoom the main camera's field of view and pan the mover; four
 * fingers call reset. Start scales the rates to screen width and calls reset. Update reads the
 * touch count each frame and hands off to the iPhone or Android handler, and the Android handler
 * offers only the one-finger rotation.
 */
using UnityEngine;
[System.Serializable]
public class RotaceKamery : MonoBehaviour {


    /// <summary>
    /// Transform that takes pitch and panning; while panning, its position is clamped to a box
    /// around the origin.
    /// </summary>
    public Transform CameraMoverVERTIKALNI;
    public GameObject cameraObject;
    /// <summary>
    /// Half the screen height and width in pixels, by integer division, set at construction.
    /// </summary>
    public int pulVysky;
    public int pulSirky;
    public float koeficientRozliseni;

    /// <summary>
    /// The pitch step for this frame and the mover's angles before it, kept so an out-of-range
    /// pitch can be undone.
    /// </summary>
    public Vector3 Vec3rotVERTIKALNInova;
    public Vector3 Vec3rotVERTIKALNIstara;
    /// <summary>
    /// Multiplier from finger movement to rotation; Start scales it and truncates it to an int.
    /// </summary>
    public int rotationRate;
    public int POMrotace;

    public float zoomRate;
    public int zoomMIN;
    public int zoomMAX;

    /// <summary>
    /// Finger spacing now and one frame earlier, and their difference; spreading the fingers gives
    /// a positive deltaPinch, which lowers the field of view.
    /// </summary>
    public float touchDistance;
    public float lastTouchDistance;
    public float deltaPinch;
    public float zoomAKTUALNI;

    public float panRate;

    public int count;
    public iPhoneTouch touch0;
    public iPhoneTouch touch1;
    public int touchDeltaPosX;
    public int touchDeltaPosY;


    public RotaceKamery(){
        pulVysky = Screen.height/2 ;
        pulSirky = Screen.width/2;
    }


    public void Start () {

        // For example, a width of 1600 gives 0.5, turning a rotationRate of 15 into 7 and halving
        // zoomRate and panRate.
        koeficientRozliseni = 800f / Screen.width;

        if (koeficientRozliseni != 0)
        {
            rotationRate =(int)(rotationRate*koeficientRozliseni);
            zoomRate *= koeficientRozliseni;
            panRate *= koeficientRozliseni;
        }
        this.reset ();
    }


    public void Update () {

        count = iPhoneInput.touchCount;
        if (Application.platform == RuntimePlatform.IPhonePlayer) this.OvladaniAPPLE ();
        if (Application.platform == RuntimePlatform.Android) this.OvladaniANDROID ();
    }



    public void OvladaniAPPLE () {

        // Three touches, or five or more, match no case and do nothing.
        switch (count) {
            case 0:
                // Nedotyk
                break;
            case 1:
                this.touch0 = iPhoneInput.GetTouch (0);
                this.transform.Rotate (Vector3.up * this.touch0.deltaPosition.x * this.rotationRate * Time.deltaTime);
                // The vertical drag becomes a pitch step about the mover's local right axis, with
                // its sign flipped.
                this.Vec3rotVERTIKALNInova = ((Vector3.right * this.touch0.deltaPosition.y)) * this.rotationRate * (-1) * Time.deltaTime;
                this.Vec3rotVERTIKALNIstara = this.CameraMoverVERTIKALNI.transform.eulerAngles;
                this.CameraMoverVERTIKALNI.transform.Rotate (this.Vec3rotVERTIKALNInova);
                // Euler x is reported in 0 to 360, so a pitch below zero reads as about 350 and is
                // also reverted; pitch therefore stays between 0 and 45 degrees.
                if (!(this.CameraMoverVERTIKALNI.transform.rotation.eulerAngles.x <= 45))
                    this.CameraMoverVERTIKALNI.transform.eulerAngles = this.Vec3rotVERTIKALNIstara;

                // Rebuilds the rotation with z zeroed, so that yaw and pitch together leave the
                // mover without roll.
                var rotace = this.CameraMoverVERTIKALNI.transform.rotation;
                var uhly = rotace.eulerAngles;
                uhly.z = 0;
                rotace.eulerAngles = uhly;
                this.CameraMoverVERTIKALNI.transform.rotation = rotace;
                break;
            case 2:
                this.touch0 = iPhoneInput.GetTouch (0);
                this.touch1 = iPhoneInput.GetTouch (1);
                this.touchDistance = ((this.touch1.position - this.touch0.position)).magnitude;
                // Subtracting each touch's deltaPosition gives the positions, and so the spacing,
                // one frame earlier.
                this.lastTouchDistance = ((this.touch1.position - this.touch1.deltaPosition) - (this.touch0.position - this.touch0.deltaPosition)).magnitude;
                this.deltaPinch = this.touchDistance - this.lastTouchDistance;
                // For example, fingers spreading by 20 pixels with a zoomRate of 5 at 60 frames
                // per second lower the field of view by about 1.7 degrees.
                Camera.main.fieldOfView = Camera.main.fieldOfView - (this.deltaPinch * this.zoomRate * Time.deltaTime);
                this.zoomAKTUALNI = Camera.main.fieldOfView;
                if (!(this.zoomAKTUALNI <= this.zoomMAX))
                    Camera.main.fieldOfView = this.zoomMAX;
                if (!(this.zoomAKTUALNI >= this.zoomMIN))
                    Camera.main.fieldOfView = this.zoomMIN;
                // Average movement of both fingers, truncated to whole pixels, then applied
                // negated along the mover's local axes.
                this.touchDeltaPosX = (int)((this.touch0.deltaPosition.x + this.touch1.deltaPosition.x) / 2);
                this.touchDeltaPosY = (int)((this.touch0.deltaPosition.y + this.touch1.deltaPosition.y) / 2);
                this.CameraMoverVERTIKALNI.transform.Translate (-Vector3.right * this.touchDeltaPosX * Time.deltaTime * this.panRate);
                this.CameraMoverVERTIKALNI.transform.Translate (Vector3.up * this.touchDeltaPosY * Time.deltaTime * this.panRate * (-1));
                // The world position is clamped to x and z within -2 to 2 and y within 0 to 2.2;
                // position is a struct, so each axis is copied out, set and written back.
                if (!(this.CameraMoverVERTIKALNI.transform.position.x <= 2)) {
                    var pozice = this.CameraMoverVERTIKALNI.transform.position;
                    pozice.x = 2;
                    this.CameraMoverVERTIKALNI.transform.position = pozice;
                }
                if (!(this.CameraMoverVERTIKALNI.transform.position.x >= -2)) {
                    var pozice = this.CameraMoverVERTIKALNI.transform.position;
                    pozice.x = -2;
                    this.CameraMoverVERTIKALNI.transform.position = pozice;
                }
                if (!(this.CameraMoverVERTIKALNI.transform.position.y >= 0)) {
                    var pozice = this.CameraMoverVERTIKALNI.transform.position;
                    pozice.y = 0;
                    this.CameraMoverVERTIKALNI.transform.position = pozice;
                }
                if (!(this.CameraMoverVERTIKALNI.transform.position.y <= 2.2f)) {
                    var pozice = this.CameraMoverVERTIKALNI.transform.position;
                    pozice.y = 2.2f;
                    this.CameraMoverVERTIKALNI.transform.position = pozice;
                }
                if (!(this.CameraMoverVERTIKALNI.transform.position.z >= -2)) {
                    var pozice = this.CameraMoverVERTIKALNI.transform.position;
                    pozice.z = -2;
                    this.CameraMoverVERTIKALNI.transform.position = pozice;
                }
                if (!(this.CameraMoverVERTIKALNI.transform.position.z <= 2)) {
                    var pozice = this.CameraMoverVERTIKALNI.transform.position;
                    pozice.z = 2;
                    this.CameraMoverVERTIKALNI.transform.position = pozice;
                }
                break;
            case 4:
                this.reset ();
                break;
        }

    } // OvladaniAPPLE





    public void OvladaniANDROID() {

				// Any count of one or more uses only the first touch; there is no zoom, pan or
				// reset here.
				if (this.count < 1) return;

				this.touch0 = iPhoneInput.GetTouch(0);

					this.transform.Rotate(Vector3.up * this.touch0.deltaPosition.x  * this.rotationRate * Time.deltaTime);
					this.Vec3rotVERTIKALNInova =( (Vector3.right * this.touch0.deltaPosition.y ))* this.rotationRate * (-1)* Time.deltaTime;
					this.Vec3rotVERTIKALNIstara = this.CameraMoverVERTIKALNI.transform.eulerAngles;
					this.CameraMoverVERTIKALNI.transform.Rotate(this.Vec3rotVERTIKALNInova);

					if( !( this.CameraMoverVERTIKALNI.transform.rotation.eulerAngles.x <= 45 ) ) this.CameraMoverVERTIKALNI.transform.eulerAngles = this.Vec3rotVERTIKALNIstara;

					var rotace = this.CameraMoverVERTIKALNI.transform.rotation;
					var uhly = rotace.eulerAngles;
					uhly.z = 0;
					rotace.eulerAngles = uhly;
					this.CameraMoverVERTIKALNI.transform.rotation = rotace;

	}//OvladaniANDROID
	
	/// <summary>
	/// Restores the start pose: this object is yawed to 220 at (0, 2.2, 0), the mover is pitched to
	/// 10 degrees with its other angles kept and moved to the same point, and the field of view is
	/// set to 30.
	/// </summary>
	public void reset() {
		
		this.transform.eulerAngles  		= new Vector3(0, 220, 0);
		this.transform.position  			= new Vector3(0, 2.2f, 0);
		
		var rotace = this.CameraMoverVERTIKALNI.transform.rotation;
		var uhly = rotace.eulerAngles;
		uhly.x = 10;
		rotace.eulerAngles = uhly;
		this.CameraMoverVERTIKALNI.transform.rotation = rotace;

		this.CameraMoverVERTIKALNI.transform.position  	= new Vector3(0, 2.2f, 0);
		
		Camera.main.fieldOfView = 30;

	} // reset

}
