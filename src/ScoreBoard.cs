using UnityEngine;

/// <summary>
/// The match's score display: inning, score and count.
/// </summary>
public class ScoreBoard : MonoBehaviour
{
}
