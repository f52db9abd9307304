using System;
using UnityEngine;

/// <summary>
/// Moves the match camera (the transform it sits on): the opening view, the batting view and the
/// view that follows a hit.
/// </summary>
public class CameraManager : MonoInstance<CameraManager>
{
	private Ball followed;

	private bool rotating;

	private Vector3 wall;

	private float hitAngle;

	/// <summary>
	/// The opening view: high over centre field, looking in at home.
	/// </summary>
	public void ShowStart()
	{
		View(new Vector3(75f, 30f, 75f), new Vector3(10f, 0f, 10f));
	}

	public void EndStart()
	{
		followed = null;
	}

	/// <summary>
	/// The batting view: behind the plate, looking at the mound.
	/// </summary>
	public void Reset()
	{
		View(new Vector3(-6f, 2.5f, -6f), new Vector3(10.7f, 1f, 10.7f));
	}

	/// <summary>
	/// The view used once the ball is in play: high behind home, over the whole field.
	/// </summary>
	public void SetHit()
	{
		View(new Vector3(-12f, 14f, -12f), new Vector3(30f, 0f, 30f));
	}

	/// <summary>
	/// From the hit view the camera turns to keep the ball in sight.
	/// </summary>
	public void StartHitBall()
	{
		SetHit();
		followed = FieldingManager.instance.Ball;
		rotating = false;
	}

	/// <summary>
	/// Keeps the ball in sight; rotating, the camera also swings out along the hit angle
	/// (cameraRelativeHitAngle + 45), staying well inside the wall.
	/// </summary>
	public void FollowBallWithCameraRotating(Ball ball, Vector3 wallPosAndHeight, float cameraRelativeHitAngle, bool rotate)
	{
		followed = ball;
		rotating = rotate;
		wall = wallPosAndHeight;
		hitAngle = cameraRelativeHitAngle + 45f;
	}

	private void LateUpdate()
	{
		if (followed == null)
		{
			return;
		}
		Vector3 ball = followed.transform.position;
		Vector3 spot = transform.position;
		if (rotating)
		{
			double a = hitAngle * Math.PI / 180.0;
			Vector3 along = new Vector3((float)Math.Cos(a), 0f, (float)Math.Sin(a));
			float reach = Mathf.Clamp(Flat(ball) - 20f, -12f, Flat(wall) - 30f);
			spot = Vector3.Lerp(spot, along * reach + Vector3.up * 12f, 3f * Time.deltaTime);
		}
		Place(spot, ball);
	}

	/// <summary>
	/// A fixed view: the camera stops following the ball.
	/// </summary>
	private void View(Vector3 spot, Vector3 lookAt)
	{
		followed = null;
		Place(spot, lookAt);
	}

	private void Place(Vector3 spot, Vector3 lookAt)
	{
		transform.position = spot;
		Vector3 d = lookAt - spot;
		float yaw = (float)(Math.Atan2(d.x, d.z) * 180.0 / Math.PI);
		float pitch = (float)(-Math.Atan2(d.y, Flat(d)) * 180.0 / Math.PI);
		transform.rotation = Quaternion.Euler(pitch, yaw, 0f);
	}

	private static float Flat(Vector3 v)
	{
		return (float)Math.Sqrt(v.x * v.x + v.z * v.z);
	}
}
