using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Debug view of a pitch trajectory.
/// </summary>
public class TestMesh : MonoBehaviour
{
	/// <summary>
	/// The points of the line drawn.
	/// </summary>
	public Vector3[] line = new Vector3[0];

	/// <summary>
	/// Draws the trajectory as one line through its points.
	/// </summary>
	public void initSprite(List<Vector3> trajectory)
	{
		line = trajectory.ToArray();
	}
}
