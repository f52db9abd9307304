using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the players on the field: the pitcher, the batter, the fielders and the runners. The
/// fielders report the play through GameplayManager's fielding fields (bBallFieldedOrCaught,
/// iFieldingPlayerWithBall, bBallErrored, bFielderTouchingBaseWithBall, iBaseTouchedByFielder);
/// the runners only run, the states write bases, runs and outs.
/// </summary>
public class FieldingManager : MonoInstance<FieldingManager>
{
	/// <summary>
	/// Turns the ball after a fair-wall bounce on a Double.
	/// </summary>
	public static Quaternion angleDouble = Quaternion.Euler(0f, 30f, 0f);

	/// <summary>
	/// Height of the fair wall.
	/// </summary>
	public const float WallHeight = 2.5f;

	/// <summary>
	/// The fielders' spots, by defendingPlayers index.
	/// </summary>
	public static readonly Vector3[] Spots = {
		new Vector3(10.7f, 0f, 10.7f), new Vector3(-1.2f, 0f, -1.2f), new Vector3(21f, 0f, 3f),
		new Vector3(30f, 0f, 13f), new Vector3(3f, 0f, 21f), new Vector3(13f, 0f, 30f),
		new Vector3(24f, 0f, 66f), new Vector3(55f, 0f, 55f), new Vector3(66f, 0f, 24f) };

	public static readonly Vector3 BatterSpot = new Vector3(-0.5f, 0f, 0.8f);

	/// <summary>
	/// A fielder takes a ball this near him (horizontally) and this low.
	/// </summary>
	private const float Reach = 1.5f;

	private const float CatchHeight = 2.5f;

	public Pitcher Pitcher;

	public Batter Batter;

	public Ball Ball;

	public Fielder[] defendingPlayers;

	/// <summary>
	/// 0 is the batter once he runs; 1 to 3 are the runners who start the play on first to third.
	/// </summary>
	public Runner[] runners;

	public GameObject hitEffect;

	private bool chasing;

	private List<int> chasers = new List<int>();

	/// <summary>
	/// An out: taken before it lands. Otherwise a fielder takes the ball only once it has landed.
	/// </summary>
	private bool onTheFly;

	/// <summary>
	/// The next fielder to take the ball reports the play to GameplayManager.
	/// </summary>
	private bool report;

	/// <summary>
	/// The next fielder to reach the ball boots it (an error).
	/// </summary>
	private bool boot;

	private bool landedBefore;

	private float pickupDelay;

	private int receiver = -1;

	private float throwClock;

	private float throwTime;

	/// <summary>
	/// The base the fielder with the ball takes it to, or -1.
	/// </summary>
	private int carryBase = -1;

	private List<int> relay = new List<int>();

	private int thrower = -1;

	private int throwBase;

	private float throwWait;

	private int extraBase = 2;

	/// <summary>
	/// Home (0 and 4), first, second and third base.
	/// </summary>
	public static Vector3 BasePosition(int onBase)
	{
		switch (onBase % 4)
		{
			case 1:
				return new Vector3(22.5f, 0f, 0f);
			case 2:
				return new Vector3(22.5f, 0f, 22.5f);
			case 3:
				return new Vector3(0f, 0f, 22.5f);
			default:
				return Vector3.zero;
		}
	}

	/// <summary>
	/// The fence along the hit angle, at distance 82 + 18 sin(2a) from home (82 at the lines, 100
	/// at centre).
	/// </summary>
	public static Vector3 WallPoint(float hitAngle)
	{
		double a = Mathf.Clamp(hitAngle, 0f, 90f) * Math.PI / 180.0;
		float r = 82f + 18f * (float)Math.Sin(2.0 * a);
		return new Vector3(r * (float)Math.Cos(a), 0f, r * (float)Math.Sin(a));
	}

	/// <summary>
	/// Everyone back to his spot with the active game's batter and pitcher, runners on the occupied
	/// bases, the ball in the pitcher's hand, the fielding fields cleared and the sides dressed.
	/// </summary>
	public void Reset(EGameStyle gameStyle)
	{
		GameData game = AppManager.instance.ActiveGame;
		StorageManager storage = AppManager.instance.StorageManager;
		Batter.Data = storage.BatterDataList.getByID(game.HittingTeam.BattingOrder[game.HittingTeam.NextBatterSlot]);
		Pitcher.Data = storage.PitcherDataList.getByID(game.PitchingTeam.Pitcher);

		StopAllFieldersImmediately();
		for (int i = 0; i < defendingPlayers.Length; i++)
		{
			defendingPlayers[i].transform.position = Spots[i];
			defendingPlayers[i].SetData(null);
		}
		defendingPlayers[0].SetData(Pitcher.Data);
		foreach (int id in game.PitchingTeam.BattingOrder)
		{
			PlayerData data = storage.BatterDataList.getByID(id);
			if (data != null && data.PlayerPosition <= EPlayerPosition.RightField)
			{
				defendingPlayers[data.Position + 1].SetData(data);
			}
		}
		defendingPlayers[1].Hand.localPosition = Vector3.up;
		Batter.transform.position = BatterSpot;

		ScoreboardData board = game.Scoreboard;
		int[] onBase = { -1, board.PlayerOnFirst, board.PlayerOnSecond, board.PlayerOnThird };
		for (int b = 0; b < runners.Length; b++)
		{
			if (onBase[b] == -1)
			{
				runners[b].Leave();
			}
			else
			{
				runners[b].Place(b, storage.BatterDataList.getByID(onBase[b]));
			}
		}

		Ball.InitPosition(Pitcher.Hand.position);
		Ball.Catch(Pitcher.Hand, Pitcher);

		GameplayManager play = GameplayManager.Instance;
		play.bBallFieldedOrCaught = false;
		play.bBallErrored = false;
		play.bFielderTouchingBaseWithBall = false;
		play.iBaseTouchedByFielder = -1;
		play.iFieldingPlayerWithBall = 0;

		PlayerOutfitManager.instance.TransitionClothes(GlobeData.UniformHomeID, GlobeData.UniformVisitingID, board.InningHalf == EInningHalf.Bottom);
	}

	public void LaunchBall(List<Vector3> trajectory, float flightDuration)
	{
		Ball.Launch(trajectory, flightDuration);
	}

	/// <summary>
	/// The wall spot along the hit angle, with the wall's height in y.
	/// </summary>
	public Vector3 GetWallPosAndHeight(float hitAngle)
	{
		return WallPoint(hitAngle) + Vector3.up * WallHeight;
	}

	/// <summary>
	/// On a steal the lead runner with an open base ahead goes (put out there on OutOnSteal); on a
	/// wild pitch or passed ball the runners are already going. The catcher throws to the lead
	/// runner's base 0.3 s after he has the ball.
	/// </summary>
	public void StartFieldersAtBeginningOfSteal()
	{
		if (GameplayManager.Instance.IsStealing)
		{
			for (int b = 2; b >= 1; b--)
			{
				if (On(b) && !On(b + 1))
				{
					runners[b].RunTo(b + 1, 0f);
					runners[b].OutAt = BaseballSim.instance.hitResult == BaseballSim.EHitResult.OutOnSteal ? b + 1 : -1;
					break;
				}
			}
		}
		Runner lead = LeadRunner();
		if (lead != null)
		{
			ThrowWhenHeld(1, lead.Goal, 0.3f);
		}
	}

	/// <summary>
	/// Sends the fielders after the launched ball. An out (fly, pop, line, bunt pop) goes to the
	/// fielder who gets under it soonest, made quick enough to take it before it lands. A grounder
	/// out or error goes to the infielders; a hit to the outfielders, or to anyone but the catcher
	/// when it lands in the infield. Home runs and fouls are not fielded.
	/// </summary>
	public void StartFieldersAfterBallHit()
	{
		StopAllFieldersImmediately();
		BaseballSim.EHitResult result = BaseballSim.instance.hitResult;
		if (result == BaseballSim.EHitResult.HomeRun || result == BaseballSim.EHitResult.Foul)
		{
			return;
		}
		onTheFly = IsOut(result);
		report = true;
		boot = result == BaseballSim.EHitResult.ErrorOneBaseOnFlyBall || result == BaseballSim.EHitResult.ErrorOneBaseOnGrounderField;
		landedBefore = false;
		pickupDelay = 0f;
		chasers.Clear();
		chasing = true;
		if (onTheFly)
		{
			int best = 0;
			float bestNeed = float.MaxValue;
			for (int i = 0; i < defendingPlayers.Length; i++)
			{
				float need = NeededSpeed(defendingPlayers[i]);
				if (need / defendingPlayers[i].Speed < bestNeed / defendingPlayers[best].Speed)
				{
					best = i;
					bestNeed = need;
				}
			}
			defendingPlayers[best].Speed = Math.Max(defendingPlayers[best].Speed, bestNeed * 1.1f + 0.5f);
			chasers.Add(best);
		}
		else if (IsGroundOut(result) || result == BaseballSim.EHitResult.ErrorOneBaseOnGrounderField)
		{
			chasers.AddRange(new int[] { 0, 2, 3, 4, 5 });
		}
		else if (Flat(Ball.CurrentLandingPoint(0f)) > 35f)
		{
			chasers.AddRange(new int[] { 6, 7, 8 });
		}
		else
		{
			chasers.AddRange(new int[] { 0, 2, 3, 4, 5, 6, 7, 8 });
		}
	}

	/// <summary>
	/// The batter runs, and the runners go: one base (two on a Double, all the way on a HomeRun). On
	/// a ground out the batter is put out at first (the runner from first at second on a double play
	/// or fielder's choice) when the throw gets there.
	/// </summary>
	public void StartBaserunnersAfterBallHit()
	{
		BaseballSim.EHitResult result = BaseballSim.instance.hitResult;
		int gain = result == BaseballSim.EHitResult.Double ? 2 : result == BaseballSim.EHitResult.HomeRun ? 4 : 1;
		bool onFirst = On(1);
		bool force = onFirst && (result == BaseballSim.EHitResult.GroundOutPossibleDP || result == BaseballSim.EHitResult.GroundOutPossibleFieldersChoice);
		runners[0].Place(0, Batter.Data);
		for (int b = 0; b < runners.Length; b++)
		{
			if (!On(b))
			{
				continue;
			}
			runners[b].RunTo(Math.Min(b + gain, 4), 0f);
			if (IsGroundOut(result))
			{
				if (b == 1 && force)
				{
					runners[b].OutAt = 2;
				}
				else if (b == 0 && !(force && result == BaseballSim.EHitResult.GroundOutPossibleFieldersChoice))
				{
					runners[b].OutAt = 1;
				}
			}
		}
	}

	/// <summary>
	/// After delay seconds the batter walks to first and the forced runners move up one base.
	/// </summary>
	public void StartBaserunnersAfterWalk(bool hitByPitch, float delay)
	{
		runners[0].Place(0, Batter.Data);
		for (int b = 0; b < runners.Length && On(b); b++)
		{
			runners[b].RunTo(b + 1, delay);
		}
	}

	public void StartBaserunnersOnWildPitchOrPassedBall()
	{
		for (int b = 1; b < runners.Length; b++)
		{
			if (On(b))
			{
				runners[b].RunTo(b + 1, 0f);
			}
		}
	}

	/// <summary>
	/// The lead runner goes one base further, and is put out there when the throw arrives unless
	/// safe.
	/// </summary>
	public void StartBaserunnerGoingForExtraBase(int basesGainedBefore, bool safe)
	{
		Runner lead = LeadRunner();
		if (lead == null)
		{
			return;
		}
		extraBase = lead.Goal + 1;
		lead.RunTo(extraBase, 0f);
		lead.OutAt = safe ? -1 : extraBase;
	}

	/// <summary>
	/// The fielder with the ball throws, delay seconds on, to the base the runner goes for; the
	/// baseman covers it.
	/// </summary>
	public void StartFieldersAndHaveFielderThrowBallOnExtraBaseAttempt(int fielder, float delay, int basesGainedBefore)
	{
		int holder = Holder();
		ThrowWhenHeld(holder >= 0 ? holder : fielder, extraBase, delay);
	}

	/// <summary>
	/// The pitcher throws to first; the runner there dives back, and is tagged out unless safe.
	/// </summary>
	public void StartPickOff(bool safe)
	{
		runners[1].RunTo(1, 0f);
		runners[1].OutAt = safe ? -1 : 1;
		ThrowWhenHeld(0, 1, 0.3f);
	}

	public void StopAllFieldersImmediately()
	{
		chasing = false;
		receiver = -1;
		carryBase = -1;
		thrower = -1;
		relay.Clear();
		foreach (Fielder fielder in defendingPlayers)
		{
			fielder.Stop();
		}
	}

	/// <summary>
	/// The batter is out; the runners go back to their bases, but on FlyOutRunnerOnThirdTags the
	/// runner from third goes home.
	/// </summary>
	public void LetRunnersKnowThatHitBallWasCaughtOnTheFly()
	{
		runners[0].Leave();
		bool tags = BaseballSim.instance.hitResult == BaseballSim.EHitResult.FlyOutRunnerOnThirdTags;
		for (int b = 1; b < runners.Length; b++)
		{
			if (On(b))
			{
				runners[b].RunTo(tags && b == 3 ? 4 : b, 0f);
			}
		}
	}

	/// <summary>
	/// A foul sends the runners back and the batter back to the plate.
	/// </summary>
	public void LetRunnersKnowThatHitBallLanded()
	{
		if (BaseballSim.instance.hitResult != BaseballSim.EHitResult.Foul)
		{
			return;
		}
		runners[0].Leave();
		for (int b = 1; b < runners.Length; b++)
		{
			if (On(b))
			{
				runners[b].RunTo(b, 0f);
			}
		}
	}

	private void Update()
	{
		if (chasing)
		{
			Chase();
		}
		else if (receiver >= 0)
		{
			CatchThrow();
		}
		int holder = Holder();
		if (holder >= 0 && carryBase >= 0 && Flat(defendingPlayers[holder].transform.position - BasePosition(carryBase)) < 1f)
		{
			TouchBase(holder);
		}
		if (thrower >= 0 && holder == thrower)
		{
			throwWait -= Time.deltaTime;
			if (throwWait <= 0f)
			{
				thrower = -1;
				Throw(holder, throwBase);
			}
		}
	}

	/// <summary>
	/// The two chasers who can get to the ball soonest run to where they meet it, the others go
	/// back to their spots; the first within reach takes it.
	/// </summary>
	private void Chase()
	{
		BaseballSim.EHitResult result = BaseballSim.instance.hitResult;
		if (result == BaseballSim.EHitResult.HomeRun || result == BaseballSim.EHitResult.Foul || Ball.Status >= BallStatus.HomeRun)
		{
			StopAllFieldersImmediately();
			return;
		}
		pickupDelay -= Time.deltaTime;
		Vector3 ball = Ball.transform.position;
		var times = new Dictionary<int, float>();
		var spots = new Dictionary<int, Vector3>();
		foreach (int i in chasers)
		{
			Fielder fielder = defendingPlayers[i];
			if (pickupDelay <= 0f && ball.y < CatchHeight && (onTheFly || landedBefore) && Flat(ball - fielder.transform.position) < Reach)
			{
				Take(i);
				return;
			}
			float time;
			spots[i] = Intercept(fielder, out time);
			times[i] = time;
		}
		chasers.Sort((a, b) => times[a].CompareTo(times[b]));
		for (int k = 0; k < chasers.Count; k++)
		{
			defendingPlayers[chasers[k]].RunTo(k < 2 ? spots[chasers[k]] : Spots[chasers[k]]);
		}
		landedBefore = Ball.HasLanded();
	}

	/// <summary>
	/// The first take reports the play (and starts the throws of a ground out); an error's first
	/// touch boots the ball back the way it came, for anyone to pick up a second later.
	/// </summary>
	private void Take(int i)
	{
		GameplayManager play = GameplayManager.Instance;
		if (boot)
		{
			boot = false;
			report = false;
			play.bBallErrored = true;
			Vector3 v = Ball.rigidbody.velocity;
			v.y = 0f;
			Ball.rigidbody.velocity = v.normalized * -6f + Vector3.up * 2f;
			pickupDelay = 1f;
			chasers.Clear();
			chasers.AddRange(new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 });
			return;
		}
		Ball.Catch(defendingPlayers[i].Hand, defendingPlayers[i]);
		StopAllFieldersImmediately();
		if (!report)
		{
			return;
		}
		report = false;
		play.iFieldingPlayerWithBall = i;
		play.bBallFieldedOrCaught = true;
		BaseballSim.EHitResult result = BaseballSim.instance.hitResult;
		if (IsGroundOut(result))
		{
			if (On(1) && result != BaseballSim.EHitResult.GroundOutRunnersAdvance)
			{
				relay.Add(2);
			}
			if (!On(1) || result == BaseballSim.EHitResult.GroundOutPossibleDP || result == BaseballSim.EHitResult.GroundOutRunnersAdvance)
			{
				relay.Add(1);
			}
			ThrowOn(i);
		}
	}

	/// <summary>
	/// The fielder throws to the next base of the relay, if any.
	/// </summary>
	private void ThrowOn(int from)
	{
		if (relay.Count > 0)
		{
			ThrowWhenHeld(from, relay[0], 0.3f);
			relay.RemoveAt(0);
		}
	}

	/// <summary>
	/// The fielder throws to the base delay seconds after he has the ball; the baseman goes there.
	/// </summary>
	private void ThrowWhenHeld(int from, int toBase, float delay)
	{
		thrower = from;
		throwBase = toBase;
		throwWait = delay;
		defendingPlayers[Receiver(toBase, from)].RunTo(BasePosition(toBase));
	}

	/// <summary>
	/// A throw at about glove height to the base, at the thrower's throw speed; a fielder who covers
	/// that base himself runs the ball there.
	/// </summary>
	private void Throw(int from, int toBase)
	{
		int to = Receiver(toBase, from);
		defendingPlayers[to].RunTo(BasePosition(toBase));
		carryBase = toBase;
		if (to == from)
		{
			return;
		}
		Vector3 way = BasePosition(toBase) + Vector3.up - Ball.transform.position;
		throwTime = Math.Max(0.2f, way.magnitude / defendingPlayers[from].ThrowSpeed);
		throwClock = 0f;
		receiver = to;
		Ball.Release();
		Ball.rigidbody.velocity = way / throwTime + Vector3.up * (-Physics.gravity.y * throwTime / 2f);
	}

	/// <summary>
	/// The baseman takes a throw that comes within reach; one that gets by him is a loose ball that
	/// anyone may pick up.
	/// </summary>
	private void CatchThrow()
	{
		throwClock += Time.deltaTime;
		Fielder fielder = defendingPlayers[receiver];
		Vector3 ball = Ball.transform.position;
		if (ball.y < CatchHeight && Flat(ball - fielder.transform.position) < Reach)
		{
			Ball.Catch(fielder.Hand, fielder);
			receiver = -1;
		}
		else if (throwClock > throwTime + 1f)
		{
			StopAllFieldersImmediately();
			onTheFly = true;
			report = false;
			boot = false;
			chasers.Clear();
			chasers.AddRange(new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 });
			chasing = true;
		}
	}

	/// <summary>
	/// A fielder with the ball on a base: GameplayManager learns which base (0 home), runners put
	/// out there leave, and the relay goes on.
	/// </summary>
	private void TouchBase(int holder)
	{
		GameplayManager.Instance.bFielderTouchingBaseWithBall = true;
		GameplayManager.Instance.iBaseTouchedByFielder = carryBase % 4;
		foreach (Runner runner in runners)
		{
			if (runner.gameObject.active && runner.OutAt == carryBase)
			{
				runner.Leave();
			}
		}
		carryBase = -1;
		ThrowOn(holder);
	}

	/// <summary>
	/// Who covers the base: the first baseman, the shortstop (the second baseman when the
	/// shortstop throws), the third baseman, or the catcher at home.
	/// </summary>
	private static int Receiver(int toBase, int from)
	{
		switch (toBase % 4)
		{
			case 1:
				return 2;
			case 2:
				return from == 5 ? 3 : 5;
			case 3:
				return 4;
			default:
				return 1;
		}
	}

	/// <summary>
	/// The first spot along the ball's path, from now on (for a hit, from its landing on), that is
	/// low enough to take and that the fielder can reach in time; else where it lands, or a second
	/// ahead of it once it has landed.
	/// </summary>
	private Vector3 Intercept(Fielder fielder, out float time)
	{
		float landing = onTheFly || Ball.HasLanded() ? 0f : Ball.GetRemainingTimeToLanding();
		for (time = 0f; time < 6f; time += 0.05f)
		{
			Vector3 p = Ball.GetPosAfterTime(time);
			if (time >= landing && p.y < CatchHeight && Flat(p - fielder.transform.position) - 1f <= fielder.Speed * time)
			{
				return p;
			}
		}
		return Ball.GetPosAfterTime(Math.Max(landing, 1f));
	}

	/// <summary>
	/// The least speed that gets the fielder under the ball, low enough to take, before it lands.
	/// </summary>
	private float NeededSpeed(Fielder fielder)
	{
		float need = float.MaxValue;
		for (float t = 0.2f; t < Ball.GetRemainingTimeToLanding() + 0.5f; t += 0.05f)
		{
			Vector3 p = Ball.GetPosAfterTime(t);
			if (p.y < CatchHeight)
			{
				need = Math.Min(need, Math.Max(0f, Flat(p - fielder.transform.position) - 1f) / t);
			}
		}
		return need == float.MaxValue ? 0f : need;
	}

	/// <summary>
	/// The fielder who holds the ball (0 for the pitcher), or -1.
	/// </summary>
	private int Holder()
	{
		if (!Ball.HasBeenCaught())
		{
			return -1;
		}
		if (Ball.Owner == Pitcher)
		{
			return 0;
		}
		return Array.IndexOf(defendingPlayers, Ball.Owner as Fielder);
	}

	/// <summary>
	/// The runner furthest along who has not scored.
	/// </summary>
	private Runner LeadRunner()
	{
		Runner lead = null;
		foreach (Runner runner in runners)
		{
			if (runner.gameObject.active && runner.Goal < 4 && (lead == null || runner.Goal > lead.Goal))
			{
				lead = runner;
			}
		}
		return lead;
	}

	private bool On(int onBase)
	{
		return onBase < runners.Length && runners[onBase].gameObject.active;
	}

	private static bool IsOut(BaseballSim.EHitResult result)
	{
		return result == BaseballSim.EHitResult.FlyOut || result == BaseballSim.EHitResult.FlyOutRunnerOnThirdTags
			|| result == BaseballSim.EHitResult.Popout || result == BaseballSim.EHitResult.Lineout
			|| result == BaseballSim.EHitResult.BuntPopout;
	}

	private static bool IsGroundOut(BaseballSim.EHitResult result)
	{
		return result == BaseballSim.EHitResult.GroundOutPossibleDP || result == BaseballSim.EHitResult.GroundOutPossibleFieldersChoice
			|| result == BaseballSim.EHitResult.GroundOutRunnersAdvance;
	}

	private static float Flat(Vector3 v)
	{
		return (float)Math.Sqrt(v.x * v.x + v.z * v.z);
	}
}
