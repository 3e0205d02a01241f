/*
 * Turns touch input into body yaw, head pitch and a clamped 2D offset on movetest, and publishes
 * touch positions, finger count and turn rate through static fields. Start loads look and move
 * sensitivities from stored preferences, and FixedUpdate does all the work each physics step.
 * Touches on the right two thirds of the screen steer the view through a ten-slot buffer of deltas
 * whose total keeps decaying after the fingers lift. Touches on the left third shift movetest
 * within fixed bounds and set speed. The rigidbody is fully frozen while menuphonescript.menu is
 * 0.
 */
using System;
using UnityEngine;

[Serializable]
public class simplelook : MonoBehaviour
{
	public Transform camt;

	[NonSerialized]
	public static int invert;

	private Quaternion xQuaternion;

	private Quaternion zQuaternion;

	private Quaternion yQuaternion;

	private Quaternion originalRotation;

	private Quaternion originalRotationhead;

	[NonSerialized]
	public static float inputx0;

	[NonSerialized]
	public static float inputy0;

	[NonSerialized]
	public static float inputx1;

	[NonSerialized]
	public static float inputy1;

	public float HD;

	public float offx;

	public float offy;

	public float sse;

	public float twoF1;

	public float twoF0;

	public float twoFDelta0x;

	public float twoFDelta0y;

	public float twoFDelta1x;

	public float twoFDelta1y;

	public int AL;

	public Transform movetest;

	public Transform toffset;

	public Transform voffset;

	public int zero;

	public int one;

	public Transform head;

	public int fingerCountA;

	public float sensitivityX;

	public float sensitivityY;

	public float xtouchdelta;

	public float ytouchdelta;

	public float rotAverageYi;

	public float rotAverageXi;

	public float rotationX;

	public float rotationY;

	public float tx;

	[NonSerialized]
	public static Vector3 t1xy;

	[NonSerialized]
	public static Vector3 t2xy;

	public float rotationXs;

	public float rotationYs;

	public int v;

	public float rand;

	[NonSerialized]
	public static float speed;

	[NonSerialized]
	public static int menu;

	[NonSerialized]
	public static int firststart;

	[NonSerialized]
	public static float turndelta;

	public int fingerCounter;

	public float screenw;

	public float[] xarray;

	public float[] yarray;

	public float xarraytotal;

	public float yarraytotal;

	public int tax;

	public float tilt;

	public float boost;

	public float boost2;

	public Vector2 d0v;

	public Vector2 d1v;

	public float decay;

	[NonSerialized]
	public static float sensel;

	[NonSerialized]
	public static float sensem;

	public float movebase;

	public int t;

	public int re;

	public int unfreeze;

	[NonSerialized]
	public static float mydpi;

	[NonSerialized]
	public static float perpixelmove;

	[NonSerialized]
	public static int fingers;

	[NonSerialized]
	public static int resset;

	public float TD;

	public GameObject mainsound;

	public virtual void Awake()
	{
		v = 0;
		// FixedUpdate raises this by 0.01 per step until it reaches 1, so the sound fades in over
		// about 100 physics steps.
		AudioListener.volume = 0f;
	}

	public virtual void Start()
	{
		mydpi = 150f;
		sensel = 1f;
		// Stored values 1 to 5 map to 0.5, 0.75, 0.85, 1 and 1.1. Any other value, including the 0
		// returned for a missing key, keeps 1 and stores 4, which maps to the same 1.
		if (PlayerPrefs.GetInt("looks") == 1)
		{
			sensel = 0.5f;
		}
		else if (PlayerPrefs.GetInt("looks") == 2)
		{
			sensel = 0.75f;
		}
		else if (PlayerPrefs.GetInt("looks") == 3)
		{
			sensel = 0.85f;
		}
		else if (PlayerPrefs.GetInt("looks") == 4)
		{
			sensel = 1f;
		}
		else if (PlayerPrefs.GetInt("looks") == 5)
		{
			sensel = 1.1f;
		}
		else
		{
			PlayerPrefs.SetInt("looks", 4);
		}
		sensem = 1f;
		// Stored values 1 to 5 map to 0.25, 0.5, 0.75, 1 and 1.25, with the same fallback to 4 as
		// for looks.
		if (PlayerPrefs.GetInt("moves") == 1)
		{
			sensem = 0.25f;
		}
		else if (PlayerPrefs.GetInt("moves") == 2)
		{
			sensem = 0.5f;
		}
		else if (PlayerPrefs.GetInt("moves") == 3)
		{
			sensem = 0.75f;
		}
		else if (PlayerPrefs.GetInt("moves") == 4)
		{
			sensem = 1f;
		}
		else if (PlayerPrefs.GetInt("moves") == 5)
		{
			sensem = 1.25f;
		}
		else
		{
			PlayerPrefs.SetInt("moves", 4);
		}
		// These ring buffers hold the last ten look deltas. tax is the slot written next and
		// cycles from 0 to 9.
		xarray = new float[10];
		yarray = new float[10];
		invert = 1;
		v = 0;
		speed = 0f;
		menu = 0;
		originalRotation = transform.localRotation;
		// head must be assigned. Pitch is applied on top of this starting local rotation.
		originalRotationhead = head.transform.localRotation;
		// FixedUpdate handles input only while this is 1.
		firststart = 1;
		AL = 10;
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
		if (!(AudioListener.volume >= 1f))
		{
			AudioListener.volume += 0.01f;
		}
		TD = Time.fixedDeltaTime;
		// While resset is positive, the screen-based values are recomputed every step. Starting
		// from 1, this runs for 20 steps: the step that raises it to 21 sets it back to 0.
		if (resset > 0)
		{
			screenw = Screen.width;
			// With dpi 320, mydpi = 32 - 2 = 30. A screen reporting 0 dpi gives -2, and the check
			// then resets it to 150 before it is used.
			mydpi = Screen.dpi / 10f - 2f;
			if (!(mydpi >= 2f))
			{
				mydpi = 150f;
			}
			if (PlayerPrefs.GetInt("HD") == 0)
			{
				// With a screen 1080 wide, mydpi 30 and sensel 1, this gives 1080/30·4 = 144 (72
				// when HD is set). perpixelmove is then 144/1080·100 ≈ 13.3, and movebase is
				// 1080/1500 = 0.72.
				sensitivityX = screenw / mydpi * sensel * 2f * 2f;
				HD = 1.3f;
			}
			else
			{
				sensitivityX = screenw / mydpi * sensel * 2f;
				HD = 0.98f;
			}
			perpixelmove = sensitivityX / screenw * 100f;
			movebase = screenw / (mydpi * 50f);
			sensitivityY = sensitivityX / 1.9f;
			resset++;
			if (resset > 20)
			{
				resset = 0;
			}
		}
		int touchCount = 0;
		if (firststart == 1)
		{
			xtouchdelta = 0f;
			ytouchdelta = 0f;
			// menu is cleared here, so the block below runs on every step. It is 1 only from the
			// end of a three-finger step until the next step.
			menu = 0;
			if (menu == 0)
			{
				v++;
				// v is reset in Awake and Start and only counts up, so this block runs once, on
				// the tenth step, and also switches on mainsound.
				if (v == 10)
				{
					mydpi = Screen.dpi / 10f - 2f;
					if (PlayerPrefs.GetInt("HD") == 0)
					{
						sensitivityX = screenw / mydpi * sensel * 2f * 2f;
						HD = 1.3f;
					}
					else
					{
						sensitivityX = screenw / mydpi * sensel * 2f;
						HD = 0.98f;
					}
					mainsound.active = true;
					perpixelmove = sensitivityX / screenw * 100f;
					movebase = screenw / (mydpi * 50f);
					sensitivityY = sensitivityX / 1.9f;
					if (!(mydpi >= 2f))
					{
						mydpi = 150f;
					}
				}
				movebase = screenw / (mydpi * 50f);
				sensitivityY = sensitivityX / 1.9f;
				// Each idle step divides the look totals by decay. With 1.53, momentum drops to
				// about 65% per step. Lower look sensitivity decays faster, and low quality
				// settings (1 or 3) add 0.5.
				decay = 1.53f;
				if (sensel == 0.5f)
				{
					decay = 1.71f;
				}
				if (sensel == 0.75f)
				{
					decay = 1.61f;
				}
				if (sensel == 0.85f)
				{
					decay = 1.57f;
				}
				if (sensel == 1f)
				{
					decay = 1.53f;
				}
				if (sensel == 1.1f)
				{
					decay = 1.5f;
				}
				if (MenuQuality.qualitylow == 1 || MenuQuality.qualitylow == 3)
				{
					decay += 0.5f;
				}
				touchCount = 0;
				foreach (Touch touch in Input.touches)
				{
					if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
					{
						touchCount++;
					}
				}
				fingerCountA = touchCount;
				// With no finger down, the view keeps turning with the decaying total.
				// fingerCounter counts down from 50, and rotation is applied only while it is
				// above 2.
				if (touchCount == 0)
				{
					if (fingerCounter > 0)
					{
						fingerCounter--;
					}
					rotationX += xarraytotal * sensitivityX * TD;
					rotationY += yarraytotal * sensitivityY * TD;
					turndelta = xarraytotal + yarraytotal * 0.4f;
					xarraytotal /= decay;
					yarraytotal /= decay;
					for (int i = 0; i < 10; i++)
					{
						xarray[i] /= decay;
						yarray[i] /= decay;
					}
				}
				// This fixed base replaces the screen-based value for rotation. For example,
				// sensel 1 and HD 1.3 give 41.6 and 20.8. The screen-based value still feeds
				// perpixelmove.
				sensitivityX = 32f * sensel * HD;
				sensitivityY = 16f * sensel * HD;
				if (touchCount == 1)
				{
					fingerCounter = 50;
					t1xy = Input.touches[0].position;
					tx = t1xy.x;
					inputx0 = tx;
					inputy0 = t1xy.y;
					// A touch at or right of one third of the width steers the view. On a screen
					// 1080 wide, that boundary is x = 360.
					if (!(tx < screenw / 3f))
					{
						if (menuphonescript.menu == 1)
						{
							// This rescales the touch delta to this frame's duration. A zero touch
							// deltaTime gives infinity or NaN, and then the factor falls back to
							// 1. When menuphonescript.menu is not 1, the zero set at the top of
							// the step is stored instead.
							float timeScale = Time.deltaTime / Input.touches[0].deltaTime;
							if (float.IsNaN(timeScale) || float.IsInfinity(timeScale))
							{
								timeScale = 1f;
							}
							d0v = Input.touches[0].deltaPosition * timeScale;
							xtouchdelta = d0v.x;
							ytouchdelta = d0v.y;
						}
						// The newest delta is stored, then all ten slots are added onto the old
						// total before dividing by 10, so the total is (old + sum)/10. With every
						// slot at 10, it settles near 100/9 ≈ 11.1.
						xarray[tax] = xtouchdelta;
						yarray[tax] = ytouchdelta;
						for (int i = 0; i < 10; i++)
						{
							xarraytotal += xarray[i];
							yarraytotal += yarray[i];
						}
						tax++;
						if (tax == 10)
						{
							tax = 0;
						}
						xarraytotal /= 10f;
						yarraytotal /= 10f;
						// rotationX only accumulates. The applied angle is rotationX·deltaTime·10,
						// so 11.1·41.6·0.02 adds about 9.2 per step.
						rotationX += xarraytotal * sensitivityX * TD;
						rotationY += yarraytotal * sensitivityY * TD;
						// smoothfollow reads this to speed up its rotation.
						turndelta = xarraytotal + yarraytotal * 0.4f;
					}
					else
					{
						// A touch in the left third gives no new look input, so the view coasts
						// and decays as if no finger were down.
						rotationX += xarraytotal * sensitivityX * TD;
						rotationY += yarraytotal * sensitivityY * TD;
						turndelta = xarraytotal + yarraytotal * 0.4f;
						xarraytotal /= decay;
						yarraytotal /= decay;
						for (int i = 0; i < 10; i++)
						{
							xarray[i] /= decay;
							yarray[i] /= decay;
						}
					}
				}
				if (touchCount >= 2)
				{
					fingerCounter = 50;
					float timeScale0 = Time.deltaTime / Input.touches[0].deltaTime;
					if (float.IsNaN(timeScale0) || float.IsInfinity(timeScale0))
					{
						timeScale0 = 1f;
					}
					float timeScale1 = Time.deltaTime / Input.touches[1].deltaTime;
					if (float.IsNaN(timeScale1) || float.IsInfinity(timeScale1))
					{
						timeScale1 = 1f;
					}
					d0v = Input.touches[0].deltaPosition * timeScale0;
					d1v = Input.touches[1].deltaPosition * timeScale1;
					t2xy = Input.touches[1].position;
					t1xy = Input.touches[0].position;
					twoF0 = t1xy.x;
					twoF1 = t2xy.x;
					inputx0 = twoF0;
					inputx1 = twoF1;
					inputy0 = t1xy.y;
					inputy1 = t2xy.y;
					twoFDelta0x = d0v.x;
					twoFDelta0y = d0v.y;
					twoFDelta1x = d1v.x;
					twoFDelta1y = d1v.y;
					// zero and one are 1 for a finger in the look area. Only those fingers' deltas
					// feed the buffer, and both add together when both fingers are there.
					if (!(twoF0 < screenw / 3f))
					{
						zero = 1;
					}
					else
					{
						zero = 0;
					}
					if (!(twoF1 < screenw / 3f))
					{
						one = 1;
					}
					else
					{
						one = 0;
					}
					tx = twoF0;
					if (twoF0 >= screenw / 3f || !(twoF1 < screenw / 3f))
					{
						xtouchdelta = twoFDelta0x * (float)zero + twoFDelta1x * (float)one;
						ytouchdelta = twoFDelta0y * (float)zero + twoFDelta1y * (float)one;
						xarray[tax] = xtouchdelta;
						yarray[tax] = ytouchdelta;
						for (int i = 0; i < 10; i++)
						{
							xarraytotal += xarray[i];
							yarraytotal += yarray[i];
						}
						tax++;
						if (tax == 10)
						{
							tax = 0;
						}
						xarraytotal /= 10f;
						yarraytotal /= 10f;
						rotationX += xarraytotal * sensitivityX * TD;
						rotationY += yarraytotal * sensitivityY * TD;
						turndelta = xarraytotal + yarraytotal * 0.4f;
					}
					else
					{
						rotationX += xarraytotal * sensitivityX * TD;
						rotationY += yarraytotal * sensitivityY * TD;
						turndelta = xarraytotal + yarraytotal * 0.4f;
						xarraytotal /= decay;
						yarraytotal /= decay;
						for (int i = 0; i < 10; i++)
						{
							xarray[i] /= decay;
							yarray[i] /= decay;
						}
					}
				}
				// rotationY is kept within [-110, 170] before use. Because the angle is scaled by
				// frame time, 170 becomes 34 degrees at a deltaTime of 0.02.
				if (!(rotationY < 170f))
				{
					rotationY = 170f;
				}
				if (!(rotationY > -110f))
				{
					rotationY = -110f;
				}
				xQuaternion = Quaternion.AngleAxis(rotationX * Time.deltaTime * 10f, Vector3.up);
				yQuaternion = Quaternion.AngleAxis((float)invert * rotationY * Time.deltaTime * 10f, Vector3.left);
				// tilt is written straight into the quaternion's z component, not as an angle.
				originalRotation.z = tilt;
				// Rotation is applied only while a finger is down or recently lifted,
				// CharacterMotor.bt is over 100 and menuphonescript.menu is 1.
				if (fingerCounter > 2 && CharacterMotor.bt > 100 && menuphonescript.menu == 1)
				{
					transform.rotation = originalRotation * xQuaternion;
					head.transform.localRotation = originalRotationhead * yQuaternion;
				}
				int moveFactor0 = 0;
				int moveFactor1 = 0;
				// Here the factors are 1 for fingers in the left third, so only those fingers move
				// the offset.
				if (touchCount >= 2)
				{
					if (!(twoF0 < screenw / 3f))
					{
						moveFactor0 = 0;
					}
					else
					{
						moveFactor0 = 1;
					}
					if (!(twoF1 < screenw / 3f))
					{
						moveFactor1 = 0;
					}
					else
					{
						moveFactor1 = 1;
					}
					if (twoF0 <= screenw / 3f || !(twoF1 > screenw / 3f))
					{
						// Each delta is scaled by movebase·sensem·HD·0.7, and x is also scaled by
						// 0.65. A 20 px upward drag with movebase 0.72, sensem 1 and HD 1.3 gives
						// about 13.1, which is clamped to 9.
						float clampedY = Mathf.Clamp(movetest.position.y + twoFDelta0y * movebase * sensem * (HD * 0.7f) * (float)moveFactor0 + twoFDelta1y * movebase * sensem * (HD * 0.7f) * (float)moveFactor1, -9f, 9f);
						Vector3 position = movetest.position;
						position.y = clampedY;
						movetest.position = position;
						float clampedX = Mathf.Clamp(movetest.position.x + twoFDelta0x * 0.65f * movebase * sensem * (HD * 0.7f) * (float)moveFactor0 + twoFDelta1x * 0.65f * movebase * sensem * (HD * 0.7f) * (float)moveFactor1, -5f, 5f);
						position = movetest.position;
						position.x = clampedX;
						movetest.position = position;
						// Outside the box x in [-2.9, 2.9] and y in [-2.9, 1.4], speed rises
						// tenfold.
						if (movetest.position.x > 2.9f || (movetest.position.x < -2.9f || (movetest.position.y > 1.4f || !(movetest.position.y >= -2.9f))))
						{
							speed = 0.05f;
						}
						else
						{
							speed = 0.005f;
						}
					}
					else
					{
						speed = 0.005f;
					}
				}
				if (touchCount == 1)
				{
					// The single-finger path uses the raw deltaPosition, without the frame-time
					// rescaling.
					if (!(tx > screenw / 3f))
					{
						re = 0;
						float clampedY = Mathf.Clamp(movetest.position.y + Input.touches[0].deltaPosition.y * movebase * sensem * (HD * 0.7f), -9f, 9f);
						Vector3 position = movetest.position;
						position.y = clampedY;
						movetest.position = position;
						float clampedX = Mathf.Clamp(movetest.position.x + Input.touches[0].deltaPosition.x * 0.65f * movebase * sensem * (HD * 0.7f), -5f, 5f);
						position = movetest.position;
						position.x = clampedX;
						movetest.position = position;
						if (movetest.position.x > 2.9f || (movetest.position.x < -2.9f || (movetest.position.y > 1.4f || !(movetest.position.y >= -2.9f))))
						{
							speed = 0.05f;
						}
						else
						{
							speed = 0.005f;
						}
					}
					else
					{
						// While one finger stays in the look area, re counts steps, and every
						// tenth step snaps the offset back to the origin.
						if (re == 10)
						{
							Vector3 position = movetest.position;
							position.x = 0f;
							movetest.position = position;
							position = movetest.position;
							position.y = 0f;
							movetest.position = position;
							re = 0;
						}
						re++;
						speed = 0.005f;
					}
				}
				// Lifting all fingers returns the offset to the origin at once.
				if (touchCount == 0)
				{
					Vector3 position = movetest.position;
					position.x = 0f;
					movetest.position = position;
					position = movetest.position;
					position.y = 0f;
					movetest.position = position;
					speed = 0.005f;
				}
				// Three fingers also reset the offset, and they set menu to 1 below.
				if (touchCount == 3)
				{
					Vector3 position = movetest.position;
					position.y = 0f;
					movetest.position = position;
					position = movetest.position;
					position.x = 0f;
					movetest.position = position;
					speed = 0.005f;
				}
				if (t >= 10)
				{
					// Random.value lies in [0, 1], so rand lies in [-0.3, 0.2]. It is redrawn
					// every ten steps.
					rand = (UnityEngine.Random.value - 0.6f) * 0.5f;
					t = 0;
				}
				t++;
			}
			if (touchCount == 3)
			{
				menu = 1;
			}
		}
		// This is written even when firststart is not 1, and then it is 0.
		fingers = touchCount;
		if (menuphonescript.menu == 0)
		{
			Vector3 position = movetest.position;
			position.x = 0f;
			movetest.position = position;
			position = movetest.position;
			position.y = 0f;
			movetest.position = position;
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			// Clearing unfreeze lets the next step with a non-zero menu release the constraints
			// once.
			unfreeze = 0;
		}
		else if (unfreeze == 0)
		{
			unfreeze = 1;
			// Clearing all constraints and then freezing only rotation leaves position free, so
			// the body can move again but not turn.
			rigidbody.constraints = RigidbodyConstraints.None;
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		}
	}
}
