using UnityEngine;

/// <summary>
/// The batter at the plate. His Bat sits at the contact spot in front of the plate; a swing turns
/// it through that spot.
/// </summary>
public class Batter : Player
{
	/// <summary>
	/// Seconds from the start of a swing to the bat at the contact spot.
	/// </summary>
	public const float SwingTime = 0.2f;

	public PlayerData Data;

	public Transform Bat;

	private float swingClock = -1f;

	private bool bunting;

	/// <summary>
	/// The bat sweeps from behind him (-90 degrees) through the contact spot at SwingTime to the
	/// follow-through, then comes back to rest.
	/// </summary>
	public void StartSwing()
	{
		bunting = false;
		swingClock = 0f;
	}

	/// <summary>
	/// The bat is held square over the plate for a moment.
	/// </summary>
	public void StartBunt()
	{
		bunting = true;
		swingClock = 0f;
		Bat.localRotation = Quaternion.Euler(0f, 0f, 90f);
	}

	private void Update()
	{
		if (swingClock < 0f)
		{
			return;
		}
		swingClock += Time.deltaTime;
		if (swingClock >= 3f * SwingTime)
		{
			swingClock = -1f;
			Bat.localRotation = Quaternion.identity;
		}
		else if (!bunting)
		{
			Bat.localRotation = Quaternion.Euler(0f, 90f * (swingClock / SwingTime - 1f), 0f);
		}
	}
}
