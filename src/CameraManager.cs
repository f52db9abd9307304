using System;
using UnityEngine;

/// <summary>
/// Moves the match camera: the opening view, the batting view and the view that follows a hit.
/// </summary>
public class CameraManager : MonoInstance<CameraManager>
{
	public void ShowStart()
	{
		throw new NotImplementedException("later issue");
	}

	public void EndStart()
	{
		throw new NotImplementedException("later issue");
	}

	public void Reset()
	{
		throw new NotImplementedException("later issue");
	}

	/// <summary>
	/// The view used once the ball is in play.
	/// </summary>
	public void SetHit()
	{
		throw new NotImplementedException("later issue");
	}

	public void StartHitBall()
	{
		throw new NotImplementedException("later issue");
	}

	public void FollowBallWithCameraRotating(Ball ball, Vector3 wallPosAndHeight, float cameraRelativeHitAngle, bool rotate)
	{
		throw new NotImplementedException("later issue");
	}
}
