using UnityEngine;

/// <summary>
/// A player on the field: the pitcher, the batter, a fielder or a runner. The ball records the
/// player who holds it.
/// </summary>
public class Player : MonoBehaviour
{
	/// <summary>
	/// Where a ball he holds sits (Ball.Catch).
	/// </summary>
	public Transform Hand;

	/// <summary>
	/// Run speed in units a second.
	/// </summary>
	public float Speed = 6f;

	/// <summary>
	/// The uniform he wears (GlobeData.UniformHomeID or UniformVisitingID).
	/// </summary>
	public int Uniform;

	/// <summary>
	/// 5 to 9 units a second from a speed rating of 0 to 100.
	/// </summary>
	public static float RunSpeed(PlayerData data)
	{
		return data == null ? 6f : 5f + data.SpeedRating / 25f;
	}

	/// <summary>
	/// Steps toward spot on the ground at Speed for this frame; true once there.
	/// </summary>
	protected bool MoveTowards(Vector3 spot)
	{
		Vector3 way = spot - transform.position;
		way.y = 0f;
		float step = Speed * Time.deltaTime;
		if (way.magnitude <= step)
		{
			transform.position = new Vector3(spot.x, transform.position.y, spot.z);
			return true;
		}
		transform.position = transform.position + way.normalized * step;
		return false;
	}
}
