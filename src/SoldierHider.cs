/*
 * Touch-driven camera rig that may also move the object named "vojaci" once at start. Each frame,
 * Update picks one gesture from the touch count. One finger turns this transform and pitches
 * CameraMoverVERTIKALNI, two fingers pinch the main camera's field of view, and three pan this
 * transform inside a small box. Four fingers snap everything back to a fixed pose. While introBool
 * is true, OnGUI covers the screen with introTextura, and the first frame with any touch clears it
 * for good.
 */
using System;
using UnityEngine;

[Serializable]
public class SoldierHider : MonoBehaviour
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

	public bool introBool;

	public Texture2D introTextura;

	public GameObject fesak;

	public int nahodneCislo;

	public SoldierHider()
	{
		ScreenHalfHeight = Screen.height / 2;
		pulSirky = Screen.width / 2;
		introBool = true;
	}

	public virtual void Start()
	{
		// OnGUI only draws with an explicit Rect, so the layout pass is switched off.
		useGUILayout = false;
		nevidimFesaka();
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
				// Horizontal drag yaws this transform and vertical drag, with its sign negated,
				// pitches the mover; both scale by rotationRate and frame time.
				this.transform.Rotate(Vector3.up * touch0.deltaPosition.x * rotationRate * Time.deltaTime);
				Vec3rotVERTIKALNInova = Vector3.right * touch0.deltaPosition.y * rotationRate * -1 * Time.deltaTime;
				// The previous angles are kept so a pitch past 80 degrees can be undone.
				// eulerAngles reads in 0 to 360, so tilting below 0 reads near 360 and is undone
				// too, which keeps the pitch between 0 and 80.
				Vec3rotVERTIKALNIstara = CameraMoverVERTIKALNI.transform.eulerAngles;
				CameraMoverVERTIKALNI.transform.Rotate(Vec3rotVERTIKALNInova);
				if (!(CameraMoverVERTIKALNI.transform.rotation.eulerAngles.x <= 80f))
				{
					CameraMoverVERTIKALNI.transform.eulerAngles = Vec3rotVERTIKALNIstara;
				}
				// Zeroing the z angle strips any roll the rotation picked up, so the view stays
				// level.
				Quaternion rotation = CameraMoverVERTIKALNI.transform.rotation;
				Vector3 eulerAngles = rotation.eulerAngles;
				eulerAngles.z = 0f;
				rotation.eulerAngles = eulerAngles;
				CameraMoverVERTIKALNI.transform.rotation = rotation;
			}
			else if (count == 2)
			{
				touch0 = iPhoneInput.GetTouch(0);
				touch1 = iPhoneInput.GetTouch(1);
				// Last frame's spacing is rebuilt from each finger's delta. For example, 100 px
				// now against 90 px before gives deltaPinch 10, which narrows the field of view.
				// The result is then clamped, and zoomMIN wins if the two limits cross because its
				// check runs last.
				touchDistance = (touch1.position - touch0.position).magnitude;
				lastTouchDistance = (touch1.position - touch1.deltaPosition - (touch0.position - touch0.deltaPosition)).magnitude;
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
			}
			else if (count == 3)
			{
				touch0 = iPhoneInput.GetTouch(0);
				// Only the first finger pans, along the local forward and up axes. The world
				// position is then clamped to x and z within ±0.2 and y within ±0.5.
				this.transform.Translate(Vector3.forward * touch0.deltaPosition.x * Time.deltaTime * panRate);
				this.transform.Translate(Vector3.up * touch0.deltaPosition.y * Time.deltaTime * panRate * -1);
				if (!(this.transform.position.x <= 0.2f))
				{
					Vector3 position = this.transform.position;
					position.x = 0.2f;
					this.transform.position = position;
				}
				if (!(this.transform.position.x >= -0.2f))
				{
					Vector3 position = this.transform.position;
					position.x = -0.2f;
					this.transform.position = position;
				}
				if (!(this.transform.position.y >= -0.5f))
				{
					Vector3 position = this.transform.position;
					position.y = -0.5f;
					this.transform.position = position;
				}
				if (!(this.transform.position.y <= 0.5f))
				{
					Vector3 position = this.transform.position;
					position.y = 0.5f;
					this.transform.position = position;
				}
				if (!(this.transform.position.z >= -0.2f))
				{
					Vector3 position = this.transform.position;
					position.z = -0.2f;
					this.transform.position = position;
				}
				if (!(this.transform.position.z <= 0.2f))
				{
					Vector3 position = this.transform.position;
					position.z = 0.2f;
					this.transform.position = position;
				}
			}
			else if (count == 4)
			{
				// Four fingers restore yaw 90, a fixed position, zero pitch on the mover and a 60
				// degree field of view.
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
	}

	public virtual void nevidimFesaka()
	{
		fesak = GameObject.Find("vojaci");
		// The int overload excludes 20, so the value is 0 to 19. A 1 drops the object to y -20, a
		// 2 puts it at the origin, and any other value leaves it, each case a 1-in-20 chance.
		nahodneCislo = UnityEngine.Random.Range(0, 20);
		switch (nahodneCislo)
		{
		case 1:
			fesak.transform.position = new Vector3(0f, -20f, 0f);
			break;
		case 2:
			fesak.transform.position = new Vector3(0f, 0f, 0f);
			break;
		}
	}
}
