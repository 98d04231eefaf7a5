using UnityEngine;

/// <summary>
/// This is a very simple tilting window example. Put this script on top of a panel and you're all set.
/// </summary>

public class TiltWindow : MonoBehaviour
{
	/// <summary>
	/// Maximum tilt in degrees: x is the yaw at the screen edges, y the pitch.
	/// </summary>
	public Vector2 range = new Vector2(5f, 3f);
	
	Transform mTrans;
	Quaternion mStart;
	Vector2 mRot = Vector2.zero;

	void Start ()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	void Update ()
	{
		Vector3 pos = Input.mousePosition;

		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		// Maps the pointer to -1..1 from the screen center; a pointer off screen clamps to the
		// edge.
		float x = Mathf.Clamp((pos.x - halfWidth) / halfWidth, -1f, 1f);
		float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight, -1f, 1f);
		// Eases toward the target, covering about 5 × deltaTime of the remaining gap per frame, so
		// the tilt trails the pointer.
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);

		// Tilt is applied on top of the starting rotation, so the initial pose is kept.
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
	}
}
