using UnityEngine;

/// <summary>
/// A base runner. He only runs: the states write the bases, runs and outs. Bases are numbered 0
/// (home) to 3, and 4 for home again after scoring.
/// </summary>
public class Runner : Player
{
	/// <summary>
	/// The last base he touched.
	/// </summary>
	private int touched;

	/// <summary>
	/// The base he runs to.
	/// </summary>
	public int Goal;

	/// <summary>
	/// The base where a throw puts him out, or -1.
	/// </summary>
	public int OutAt = -1;

	private float wait;

	private bool running;

	/// <summary>
	/// Stands him on his base at the start of a play, a short lead off it (none at home).
	/// </summary>
	public void Place(int onBase, PlayerData data)
	{
		gameObject.SetActiveRecursively(true);
		Speed = RunSpeed(data);
		touched = Goal = onBase;
		OutAt = -1;
		running = false;
		transform.position = onBase == 0 ? FieldingManager.BasePosition(0) : Vector3.Lerp(FieldingManager.BasePosition(onBase), FieldingManager.BasePosition(onBase + 1), 0.1f);
	}

	/// <summary>
	/// Runs base by base to goal (back when goal is behind him) after delay seconds.
	/// </summary>
	public void RunTo(int goal, float delay)
	{
		Goal = goal;
		wait = delay;
		running = true;
	}

	/// <summary>
	/// Leaves the field: put out, or scored.
	/// </summary>
	public void Leave()
	{
		running = false;
		gameObject.SetActiveRecursively(false);
	}

	private void Update()
	{
		if (!running)
		{
			return;
		}
		if (wait > 0f)
		{
			wait -= Time.deltaTime;
			return;
		}
		int next = Goal > touched ? touched + 1 : Goal < touched ? touched - 1 : touched;
		if (MoveTowards(FieldingManager.BasePosition(next)))
		{
			touched = next;
			if (touched == Goal)
			{
				running = false;
				if (Goal == 4)
				{
					Leave();
				}
			}
		}
	}
}
