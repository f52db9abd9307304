using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Debug view of a pitch trajectory.
/// </summary>
public class TestMesh : MonoBehaviour
{
	public void initSprite(List<Vector3> trajectory)
	{
		throw new NotImplementedException("later issue");
	}
}
