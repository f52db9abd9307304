using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The batting challenge, built from the same pieces as "main": the field and its players
	/// (MatchField), the odds with the strike zone (BaseballSim), and HitChallenge with its score,
	/// outs and streak labels and the end-of-game dialog for its score.
	/// </summary>
	static void Challenge()
	{
		Audio();
		TargetBox targetBox = MatchField();
		new GameObject("BaseballSim").AddComponent<BaseballSim>().targetBox = targetBox;
		Transform root = new GameObject("UI Root").transform;
		HitChallenge challenge = Add<HitChallenge>(root, "HitChallenge");
		challenge.popupsRoot = Child(root, "Popups").transform;
		challenge.dialogEndOfGame = Dialog<DialogEndOfGame>("dialogEndOfGame");
		Fill(challenge, challenge.transform);
	}
}
