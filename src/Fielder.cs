using UnityEngine;

/// <summary>
/// A player of the fielding side; FieldingManager.defendingPlayers holds them by position (0 P,
/// 1 C, 2 1B, 3 2B, 4 3B, 5 SS, 6 LF, 7 CF, 8 RF). FieldingManager tells him where to run.
/// </summary>
public class Fielder : Player
{
	/// <summary>
	/// Throw speed in units a second.
	/// </summary>
	public float ThrowSpeed = 30f;

	private Vector3 target;

	private bool running;

	/// <summary>
	/// His run and throw speeds from his ratings (run 5 + SpeedRating/25, throw 25 + ArmRating/10).
	/// </summary>
	public void SetData(PlayerData data)
	{
		Speed = RunSpeed(data);
		ThrowSpeed = data == null ? 30f : 25f + data.ArmRating / 10f;
	}

	public void RunTo(Vector3 spot)
	{
		target = spot;
		running = true;
	}

	public void Stop()
	{
		running = false;
	}

	/// <summary>
	/// The catcher takes the pitch at the target spot on the 0..4 grid: his mitt goes there and
	/// holds the ball.
	/// </summary>
	public void CatcherCatchBall(float horizontalTarget, float verticalTarget, Ball ball)
	{
		Hand.position = BaseballSim.instance.targetBox.CalculateTargetWorldPoint(horizontalTarget, verticalTarget);
		ball.Catch(Hand, this);
	}

	private void Update()
	{
		if (running && MoveTowards(target))
		{
			running = false;
		}
	}
}
