/*
 * Touch-driven camera rig with a reset button and a readout of the vertical angle. Update picks a
 * gesture from the touch count. One finger yaws this transform and pitches CameraMoverVERTIKALNI,
 * two fingers pinch-zoom the main camera and pan this transform at once, and four apply the pose
 * that reset() sets. Three fingers do nothing. OnGUI draws the intro image until the first touch,
 * then the button and the angle label every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchCameraController : MonoBehaviour
{
	public Transform CameraMoverVERTIKALNI;

	public GameObject cameraObject;

	public int ScreenHalfHeight;

	public int pulSirky;

	public Vector3 Vec3rotVERTIKALNInova;

	public Vector3 Vec3rotVERTIKALNIstara;

	public int rotationRate;

	public float zoomRate;

	public int zoomMIN;

	public int zoomMAX;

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

	public bool introBool;

	public Texture2D introTextura;

	public float VerticalAngle;

	public TouchCameraController()
	{
		ScreenHalfHeight = Screen.height / 2;
		pulSirky = Screen.width / 2;
		introBool = true;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		count = iPhoneInput.touchCount;
		if (count == 0)
		{
		}
		else
		{
			if (count == 1)
			{
				touch0 = iPhoneInput.GetTouch(0);
				this.transform.Rotate(Vector3.up * touch0.deltaPosition.x * rotationRate * Time.deltaTime);
				// Vertical drag is negated before it pitches the mover, and no limit is applied to
				// the resulting pitch.
				Vec3rotVERTIKALNInova = Vector3.right * touch0.deltaPosition.y * rotationRate * -1 * Time.deltaTime;
				Vec3rotVERTIKALNIstara = CameraMoverVERTIKALNI.transform.eulerAngles;
				CameraMoverVERTIKALNI.transform.Rotate(Vec3rotVERTIKALNInova);
			}
			else if (count == 2)
			{
				touch0 = iPhoneInput.GetTouch(0);
				touch1 = iPhoneInput.GetTouch(1);
				// Current finger spacing; the line after it rebuilds last frame's spacing by
				// subtracting each finger's delta, so no state carries between frames.
				touchDistance = (touch1.position - touch0.position).magnitude;
				lastTouchDistance = (touch1.position - touch1.deltaPosition - (touch0.position - touch0.deltaPosition)).magnitude;
				// A positive deltaPinch means the fingers spread, which lowers the field of view.
				// For example, 10 px with zoomRate 5 at 0.02 s narrows it by 1 degree. zoomMIN is
				// checked last, so it wins if the limits cross.
				deltaPinch = touchDistance - lastTouchDistance;
				Camera.main.fieldOfView = Camera.main.fieldOfView - deltaPinch * zoomRate * Time.deltaTime;
				zoomAKTUALNI = Camera.main.fieldOfView;
				if (!(zoomAKTUALNI <= zoomMAX))
				{
					Camera.main.fieldOfView = zoomMAX;
				}
				if (!(zoomAKTUALNI >= zoomMIN))
				{
					Camera.main.fieldOfView = zoomMIN;
				}
				// The pan uses the fingers' mean delta, truncated toward zero by the cast. Deltas
				// 3 and 2 give 2, and 1 and 0 give 0, so very slow drags do not pan. The checked
				// cast throws OverflowException outside the int range.
				touchDeltaPosX = checked((int)((touch0.deltaPosition.x + touch1.deltaPosition.x) / 2f));
				touchDeltaPosY = checked((int)((touch0.deltaPosition.y + touch1.deltaPosition.y) / 2f));
				// Translate moves along local axes. The checks below then clamp the world position
				// to x and z within ±0.3 and y within 0 to 2.
				this.transform.Translate(Vector3.forward * touchDeltaPosX * Time.deltaTime * panRate);
				this.transform.Translate(Vector3.up * touchDeltaPosY * Time.deltaTime * panRate * -1);
				if (!(this.transform.position.x <= 0.3f))
				{
					Vector3 position = this.transform.position;
					position.x = 0.3f;
					this.transform.position = position;
				}
				if (!(this.transform.position.x >= -0.3f))
				{
					Vector3 position = this.transform.position;
					position.x = -0.3f;
					this.transform.position = position;
				}
				if (!(this.transform.position.y >= 0f))
				{
					Vector3 position = this.transform.position;
					position.y = 0f;
					this.transform.position = position;
				}
				if (!(this.transform.position.y <= 2f))
				{
					Vector3 position = this.transform.position;
					position.y = 2f;
					this.transform.position = position;
				}
				if (!(this.transform.position.z >= -0.3f))
				{
					Vector3 position = this.transform.position;
					position.z = -0.3f;
					this.transform.position = position;
				}
				if (!(this.transform.position.z <= 0.3f))
				{
					Vector3 position = this.transform.position;
					position.z = 0.3f;
					this.transform.position = position;
				}
			}
			else if (count == 4)
			{
				this.transform.eulerAngles = new Vector3(0f, 90f, 0f);
				this.transform.position = new Vector3(0f, 0.9f, 0.07f);
				Quaternion rotation = CameraMoverVERTIKALNI.transform.rotation;
				Vector3 eulerAngles = rotation.eulerAngles;
				eulerAngles.x = 0f;
				rotation.eulerAngles = eulerAngles;
				CameraMoverVERTIKALNI.transform.rotation = rotation;
				Camera.main.fieldOfView = 60f;
			}
		}
		// The flag is cleared only after the gesture has run, so the first touch both moves the
		// camera and dismisses the intro.
		if (introBool && count > 0)
		{
			introBool = false;
		}
	}

	public virtual void OnGUI()
	{
		if (introBool)
		{
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), introTextura);
		}
		// The button sits 2 px from the top and right edges, and a press calls reset() inside the
		// GUI event.
		if (GUI.Button(new Rect(Screen.width - 72, 2f, 70f, 50f), "reset"))
		{
			reset();
		}
		// The mover's world x angle is reported in 0 to 360 and shown with two decimals, 500 px
		// above the bottom edge.
		VerticalAngle = CameraMoverVERTIKALNI.transform.rotation.eulerAngles.x;
		GUI.Label(new Rect(10f, Screen.height - 500, 75f, 20f), "VERTICAL: " + VerticalAngle.ToString("f2"));
	}

	public virtual void reset()
	{
		this.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		this.transform.position = new Vector3(0f, 0.9f, 0.07f);
		Quaternion rotation = CameraMoverVERTIKALNI.transform.rotation;
		Vector3 eulerAngles = rotation.eulerAngles;
		eulerAngles.x = 0f;
		rotation.eulerAngles = eulerAngles;
		CameraMoverVERTIKALNI.transform.rotation = rotation;
		Camera.main.fieldOfView = 60f;
	}
}
