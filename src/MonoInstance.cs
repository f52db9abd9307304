using UnityEngine;

/// <summary>
/// One live component of type T, reachable as T.instance. Awake sets it; it is null until then and
/// again once the component is destroyed.
/// </summary>
public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
	public static T instance;

	protected virtual void Awake()
	{
		instance = (T)this;
	}

	protected virtual void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
