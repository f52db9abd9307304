using UnityEngine;

/// <summary>
/// A player on the field: the pitcher, the batter, a fielder or a runner. The ball records the
/// player who holds it.
/// </summary>
public class Player : MonoBehaviour
{
}
