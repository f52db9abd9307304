using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The field of the "main" scene: ground, walls, home-run and foul-over areas, poles, the
	/// players, the ball, the camera and the strike zone (returned). Sizes follow the match
	/// geometry: 1 unit = 4 ft, home at the origin, fair territory x &gt; 0 and z &gt; 0.
	/// </summary>
	static TargetBox MatchField()
	{
		Transform field = new GameObject("Field").transform;
		PhysicMaterial turf = new PhysicMaterial { bounciness = 0.4f, dynamicFriction = 0.2f };
		PhysicMaterial padding = new PhysicMaterial { bounciness = 0.5f, dynamicFriction = 0.3f };
		Box(field, "Ground", "CollisionGround", new Vector3(45f, -0.5f, 45f), 0f, new Vector3(300f, 1f, 300f), turf);

		// The fair wall: an arc of straight pieces from pole to pole, each with the home-run area
		// above it.
		const float high = 40f, thick = 0.5f;
		for (int a = 0; a < 90; a += 2)
		{
			Vector3 from = FieldingManager.WallPoint(a), to = FieldingManager.WallPoint(a + 2);
			Vector3 along = to - from;
			Vector3 middle = (from + to) / 2f + new Vector3(along.z, 0f, -along.x).normalized * (thick / 2f);
			float yaw = (float)(Math.Atan2(-along.z, along.x) * 180.0 / Math.PI);
			Box(field, "Wall", "CollisionInFieldWall", middle + Vector3.up * (FieldingManager.WallHeight / 2f), yaw, new Vector3(along.magnitude + 0.2f, FieldingManager.WallHeight, thick), padding);
			Box(field, "HomeRunArea", "CollisionHomerun", middle + Vector3.up * (FieldingManager.WallHeight + high / 2f), yaw, new Vector3(along.magnitude + 0.2f, high, thick), null);
		}
		foreach (float a in new float[] { 0f, 90f })
		{
			Box(field, "Pole", "CollisionPole", FieldingManager.WallPoint(a) + Vector3.up * (FieldingManager.WallHeight + high / 2f), 0f, new Vector3(0.4f, high, 0.4f), null);
		}

		// Foul walls along x = -12 and z = -12, meeting behind home, and closing up to the poles;
		// the foul-over areas above them.
		float fence = FieldingManager.WallPoint(0f).x;
		Vector3[] centres = { new Vector3(-12f - thick / 2f, 0f, (fence - 12f) / 2f), new Vector3((fence - 12f) / 2f, 0f, -12f - thick / 2f), new Vector3(-6f, 0f, fence + thick / 2f), new Vector3(fence + thick / 2f, 0f, -6f) };
		Vector3[] sizes = { new Vector3(thick, 0f, fence + 12f + thick), new Vector3(fence + 12f + thick, 0f, thick), new Vector3(12f, 0f, thick), new Vector3(thick, 0f, 12f) };
		for (int i = 0; i < centres.Length; i++)
		{
			Box(field, "FoulWall", "CollisionFoulWall", centres[i] + Vector3.up * (FieldingManager.WallHeight / 2f), 0f, sizes[i] + Vector3.up * FieldingManager.WallHeight, padding);
			Box(field, "FoulOver", "CollisionFoul", centres[i] + Vector3.up * (FieldingManager.WallHeight + high / 2f), 0f, sizes[i] + Vector3.up * high, null);
		}

		GameObject manager = new GameObject("FieldingManager");
		FieldingManager fielding = manager.AddComponent<FieldingManager>();
		fielding.defendingPlayers = new Fielder[FieldingManager.Spots.Length];
		for (int i = 0; i < fielding.defendingPlayers.Length; i++)
		{
			fielding.defendingPlayers[i] = PlayerAt<Fielder>(manager.transform, "Fielder" + i, FieldingManager.Spots[i]);
		}
		// The pitcher fields as defendingPlayers[0]: one player, one hand.
		fielding.Pitcher = fielding.defendingPlayers[0].gameObject.AddComponent<Pitcher>();
		fielding.Pitcher.Hand = fielding.defendingPlayers[0].Hand;
		fielding.Batter = PlayerAt<Batter>(manager.transform, "Batter", FieldingManager.BatterSpot);
		fielding.Batter.Bat = Child(fielding.Batter.transform, "Bat").transform;
		fielding.Batter.Bat.position = new Vector3(0.5f, 0.8f, 0.5f);
		fielding.runners = new Runner[4];
		for (int b = 0; b < fielding.runners.Length; b++)
		{
			fielding.runners[b] = PlayerAt<Runner>(manager.transform, "Runner" + b, FieldingManager.BasePosition(b));
			fielding.runners[b].gameObject.SetActiveRecursively(false);
		}

		GameObject ball = new GameObject("Ball");
		ball.AddComponent<SphereCollider>().radius = 0.1f;
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<TrailRenderer>();
		fielding.Ball = ball.AddComponent<Ball>();
		fielding.Ball.Shadow = Child(null, "Shadow").transform;
		fielding.Ball.InitPosition(fielding.Pitcher.Hand.position);
		fielding.Ball.Catch(fielding.Pitcher.Hand, fielding.Pitcher);

		fielding.hitEffect = Child(manager.transform, "HitEffect");
		fielding.hitEffect.transform.position = fielding.Batter.Bat.position;
		fielding.hitEffect.SetActiveRecursively(false);

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraManager>().Reset();
		new GameObject("PlayerOutfitManager").AddComponent<PlayerOutfitManager>();

		GameObject zone = new GameObject("TargetBox");
		zone.transform.position = new Vector3(0.15f, 0.75f, 0.15f);
		zone.transform.rotation = Quaternion.Euler(0f, 45f, 0f);
		TargetBox targetBox = zone.AddComponent<TargetBox>();
		targetBox.width = 0.6f;
		targetBox.height = 0.6f;
		return targetBox;
	}

	/// <summary>
	/// A solid box on a collision layer, turned yaw degrees about y.
	/// </summary>
	static void Box(Transform parent, string name, string layer, Vector3 centre, float yaw, Vector3 size, PhysicMaterial material)
	{
		GameObject go = Child(parent, name);
		go.layer = LayerMask.NameToLayer(layer);
		go.transform.position = centre;
		go.transform.rotation = Quaternion.Euler(0f, yaw, 0f);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.material = material;
	}

	/// <summary>
	/// A player standing at spot, with a hand at glove height.
	/// </summary>
	static T PlayerAt<T>(Transform parent, string name, Vector3 spot) where T : Player
	{
		T player = Add<T>(parent, name);
		player.transform.position = spot;
		player.Hand = Child(player.transform, "Hand").transform;
		player.Hand.localPosition = Vector3.up;
		return player;
	}
}
