/*
 * Turns off this object's trail renderer on startup when the device counts as a small phone.
 */
using UnityEngine;

public class TrailRenderEnabler : MonoBehaviour
{
	private void Awake()
	{
		if (GlobalDefine.IsSmallPhone())
		{
			base.GetComponent<TrailRenderer>().enabled = false;
		}
	}
}
