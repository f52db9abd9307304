/*
 * Moves a ball along a sampled point list over a fixed flight time, then hands it to the Rigidbody
 * and classifies where it ends up. Launch stores the points and sets FlyingTrajectory. FixedUpdate
 * interpolates each physics step and, when time runs out, gives the Rigidbody the last segment's
 * velocity and switches to FlyingFree. Rays between successive positions and OnCollisionEnter both
 * pass hit layers to HandleCollisionWithLayer, which advances the BallStatus and slows the ball at
 * walls. Catch parents the ball to a player until Release, and InitPosition resets it.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
[RequireComponent(typeof(Rigidbody))]
public class Ball : MonoBehaviour
{
    /// <summary>
    /// Says what drives the ball. In Idle nothing does; FlyingTrajectory uses the point list with a
    /// kinematic Rigidbody, FlyingFree the physics engine, and Caught the parent transform.
    /// </summary>
    private enum State
    {
        Idle,
        FlyingTrajectory,
        FlyingFree,
        Caught
    }

    public float Duration
    {
        get
        {
            return this.duration;
        }
    }

    public Player Owner
    {
        get
        {
            return this.owner;
        }
    }

    public BallStatus Status
    {
        get
        {
            return this.status;
        }
    }

    /// <summary>
    /// Returns the same list Launch stored, not a copy, so a caller's changes alter the flight.
    /// </summary>
    public List<Vector3> Trajectory
    {
        get
        {
            return this.positions;
        }
    }

    private Vector3 currentPosition = Vector3.zero;

    /// <summary>
    /// Seconds since launch along the trajectory. It advances only in FlyingTrajectory, so after
    /// the hand-off it keeps its last value.
    /// </summary>
    private float currentTime = 1f;

    private float duration;

    /// <summary>
    /// Predicted landing spot from Launch or the trajectory end, replaced by the real position at
    /// first ground contact. The fair and near-home checks read it.
    /// </summary>
    private float landingSpotX;

    private float landingSpotZ;

    private float launchTime;

    /// <summary>
    /// Layer numbers are static, shared by all balls and filled in by each Awake;
    /// IsProperCollisionLayer and the raycast mask read them.
    /// </summary>
    private static int LAYER_FAIR_WALL;

    private static int LAYER_FOUL_OVER;

    private static int LAYER_FOUL_WALL;

    private static int LAYER_GROUND;

    private static int LAYER_HOMERUN;

    private static int LAYER_POLE;
    
    private Player owner;

    private Vector3 previousPosition = Vector3.zero;

    private List<Vector3> positions;

    private Vector3 rotationAxis = Vector3.up;

    private float rotationSpeed;

    private Rigidbody cachedRigidbody;

    private TrailRenderer cachedTrailRenderer;

    private Transform cachedTransform;

    public Transform Shadow;

    private State state;

    private BallStatus status;

    public static float fTime;

    private void Awake()
    {
        this.cachedRigidbody = rigidbody;
        this.cachedTransform = transform;

        LAYER_GROUND = LayerMask.NameToLayer("CollisionGround");
        LAYER_HOMERUN = LayerMask.NameToLayer("CollisionHomerun");
        LAYER_POLE = LayerMask.NameToLayer("CollisionPole");
        LAYER_FAIR_WALL = LayerMask.NameToLayer("CollisionInFieldWall");
        LAYER_FOUL_OVER = LayerMask.NameToLayer("CollisionFoul");
        LAYER_FOUL_WALL = LayerMask.NameToLayer("CollisionFoulWall");

        this.state = State.Idle;
        this.launchTime = Time.time;
        
        // Low and mid quality settings turn the trail off here, and SetTrailRender keeps it off
        // for them.
        if(QualityManager.CurrentQuality <= QualityManager.EQuality.MID )
            this.GetComponent<TrailRenderer>().enabled = false;
    }

    /// <summary>
    /// Returns ½·g·t², for example -4.905 at t = 1 with the default gravity.
    /// </summary>
    private static float CalculateGravityYOffset(float time)
    {
        return 0.5f * Physics.gravity.y * time * time;
    }

    /// <summary>
    /// Stops physics, snaps the ball to the parent's origin and hides the shadow. LateUpdate then
    /// re-pins the local position every frame while Caught.
    /// </summary>
    public void Catch(Transform parent, Player playerWhoCaughtBall)
    {
        this.EnableBallPhysics(false);

        this.cachedTransform.parent = parent;
        this.cachedTransform.localPosition = Vector3.zero;
        this.cachedTransform.localScale = Vector3.one;

        this.state = State.Caught;
        this.owner = playerWhoCaughtBall;

        this.Shadow.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Needs at least two points. If the path still ends above groundLevel, it extrapolates from
    /// the last point with the last segment's velocity: the step times Count over duration. For
    /// example, step (0,-0.5,1) with 11 points over 2 s gives (0,-2.75,5.5).
    /// </summary>
    public Vector3 CurrentLandingPoint(float groundLevel)
    {
        Vector3 lastPositions = this.positions[this.positions.Count - 1];
        if (lastPositions.y > groundLevel)
        {
            Vector3 velocity = (this.positions[this.positions.Count - 1] - this.positions[this.positions.Count - 2])
                                * this.positions.Count / this.duration;
            return TrajectoryManager.CalculateLandingPoint(this.positions[this.positions.Count - 1], velocity, groundLevel);
        }

        // Scans backward for the last segment that crosses groundLevel downward and interpolates
        // on it. Example: end y -1, start y 3 and ground 0 give t = 0.25, a quarter of the way
        // from the end point toward the start.
        for (int i = this.positions.Count - 1; i > 0; i--)
        {
            Vector3 segmentEnd = this.positions[i];
            if (segmentEnd.y <= groundLevel)
            {
                Vector3 segmentStart = this.positions[i - 1];
                if (segmentStart.y >= groundLevel)
                {
                    float t = Mathf.InverseLerp(segmentEnd.y, segmentStart.y, groundLevel);
                    return Vector3.Lerp(this.positions[i], this.positions[i - 1], t);
                }
            }
        }

        // No crossing was found, for example because every point lies below groundLevel, so it
        // extrapolates from the end as above.
        Vector3 finalVelocity = (this.positions[this.positions.Count - 1] - this.positions[this.positions.Count - 2])
                            * this.positions.Count / this.duration;
        return TrajectoryManager.CalculateLandingPoint(this.positions[this.positions.Count - 1], finalVelocity, groundLevel);
    }

    public Vector3 CurrentPosition()
    {
        return this.currentPosition;
    }

    public float CurrentTime()
    {
        return this.currentTime;
    }

    /// <summary>
    /// Idle and Caught report zero. In FlyingTrajectory it is the velocity of the segment at
    /// currentTime, which stays below duration there because FixedUpdate leaves that state as soon
    /// as time reaches duration.
    /// </summary>
    public Vector3 CurrentVelocity()
    {
        if (this.state == State.FlyingFree)
        {
            return this.cachedRigidbody.velocity;
        }

        if (this.state == State.FlyingTrajectory)
        {
            float pointIndex = (this.currentTime / this.duration) * (this.positions.Count - 1);
            int segment = Mathf.FloorToInt(pointIndex);
            return (this.positions[segment + 1] - this.positions[segment]) * this.positions.Count / this.duration;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Disabling makes the Rigidbody kinematic, so gravity and collisions do not move it away from
    /// the scripted positions.
    /// </summary>
    private void EnableBallPhysics(bool enable)
    {
        if (this.cachedRigidbody != null)
        {
            this.cachedRigidbody.isKinematic = !enable;
        }
    }

    /// <summary>
    /// The position is sampled at the current time before currentTime advances. segment + 1 stays in
    /// range only while currentTime is below duration, so Launch's offset must be below the flight
    /// duration. When time runs out, the last segment's velocity passes to the Rigidbody and the
    /// landing spot is recomputed from there.
    /// </summary>
    private void FixedUpdate()
    {
        Vector3 velocity = Vector3.zero;
        // Saved before the new position is set, so the raycast below spans exactly this step's
        // movement.
        this.previousPosition = this.currentPosition;
        if (this.state == State.FlyingTrajectory)
        {
            float pointIndex = (this.currentTime / this.duration) * (this.positions.Count - 1);
            int segment = Mathf.FloorToInt(pointIndex);
            float fraction = pointIndex - segment;
            this.currentPosition = Vector3.Lerp(this.positions[segment], this.positions[segment + 1], fraction);
            velocity = (this.positions[segment + 1] - this.positions[segment]) * this.positions.Count / this.duration;
            this.cachedTransform.position = this.currentPosition;
            this.currentTime = Time.fixedTime - this.launchTime;
            if (this.currentTime >= this.duration)
            {
                this.EnableBallPhysics(true);
                this.cachedRigidbody.velocity = velocity;
                this.cachedRigidbody.angularVelocity = Vector3.zero;
                this.state = State.FlyingFree;
                Vector3 landingPoint = TrajectoryManager.CalculateLandingPoint(this.currentPosition, velocity);
                this.landingSpotX = landingPoint.x;
                this.landingSpotZ = landingPoint.z;
            }
        }
        else
        {
            this.currentPosition = this.cachedTransform.position;
        }

        // Once the ball is over a wall its status is final for raycasting, so later steps skip the
        // cast.
        if (this.status != BallStatus.HomeRun && this.status != BallStatus.HomeRunDouble && this.status != BallStatus.OverWallFoul)
        {
            Vector3 step = this.currentPosition - this.previousPosition;
            if (step.sqrMagnitude > 0f)
            {
                RaycastHit raycastHit;
                Ray ray = new Ray(this.previousPosition, this.currentPosition - this.previousPosition);
                // One bit per static layer number. Only these six layers can stop the ray, and
                // only the first hit within the step length is handled.
                int layerMask = (1 << LAYER_GROUND) | (1 << LAYER_HOMERUN) | (1 << LAYER_POLE) | (1 << LAYER_FAIR_WALL) | (1 << LAYER_FOUL_OVER) | (1 << LAYER_FOUL_WALL);
                if (Physics.Raycast(ray, out raycastHit, step.magnitude, layerMask))
                {
                    int hitLayer = raycastHit.transform.gameObject.layer;
                    // Fair-wall hits found by the ray react according to the simulated hit result;
                    // any other result leaves the velocity and status alone at this point.
                    if (hitLayer == LAYER_FAIR_WALL)
                    {
                        if (MonoInstance<BaseballSim>.instance.hitResult == BaseballSim.EHitResult.Double)
                        {
                            // Double: the horizontal velocity is reversed and then multiplied by
                            // FieldingManager.angleDouble, and the wall status update follows.
                            cachedTransform.rigidbody.velocity = new Vector3(-1 * cachedTransform.rigidbody.velocity.x, cachedTransform.rigidbody.velocity.y, -1 * cachedTransform.rigidbody.velocity.z);
                            cachedTransform.rigidbody.velocity = FieldingManager.angleDouble * cachedTransform.rigidbody.velocity;
                            HandleCollisionWithLayer(hitLayer);
                        }
                        else if (MonoInstance<BaseballSim>.instance.hitResult == BaseballSim.EHitResult.None && MonoInstance<HitChallenge>.instance != null && MonoInstance<HitChallenge>.instance.isHomeRun == false )
                        {
                            // Example: velocity (10,2,20) becomes (-5,1,-10) here.
                            // HandleCollisionWithLayer then quarters it to (-1.25,0.25,-2.5) when
                            // the status was InAir or LandedFair.
                            Vector3 vec = new Vector3(-1 * cachedTransform.rigidbody.velocity.x, cachedTransform.rigidbody.velocity.y, -1 * cachedTransform.rigidbody.velocity.z);
                            cachedTransform.rigidbody.velocity =  vec / 2;
                            HandleCollisionWithLayer(hitLayer);
                        }
                    }

                    // Ground and foul-wall hits are not passed on from the ray; they reach
                    // HandleCollisionWithLayer only through OnCollisionEnter.
                    if (hitLayer == LAYER_HOMERUN || hitLayer == LAYER_POLE || hitLayer == LAYER_FOUL_OVER)
                    {
                        HandleCollisionWithLayer(hitLayer);
                    }
                }
            }
        }
        AdjustBallSpd();
    }

    /// <summary>
    /// While the ball is free, any speed under 5 grows by half each fixed step, for example 4
    /// becomes 6. A ball at rest stays at rest, because zero times 1.5 is zero.
    /// </summary>
    private void AdjustBallSpd()
    {
        if (this.state == State.FlyingFree)
        {
            Vector3 bspd = this.cachedTransform.rigidbody.velocity;
            if (bspd.magnitude < 5f)
                this.cachedTransform.rigidbody.velocity = bspd * 1.5f;
        }
    }

    /// <summary>
    /// Highest y among the points, floored at 0, which is also the result for an empty list.
    /// </summary>
    public float GetMaxElevation()
    {
        float maxElevation = 0f;
        for (int i = 0; i < this.positions.Count; i++)
        {
            if (maxElevation < this.positions[i].y)
            {
                maxElevation = this.positions[i].y;
            }
        }
        return maxElevation;
    }

    /// <summary>
    /// Inside the flight time it interpolates with index clamps; past the end it extrapolates from
    /// the last point with the last segment's velocity plus gravity. In other states it projects
    /// the current position and velocity under gravity and clamps y at 0. For example, y 1 with
    /// vertical speed 10 over one second gives 1 + 10 - 4.905 = 6.095.
    /// </summary>
    public Vector3 GetPosAfterTime(float time)
    {
        Vector3 position = this.currentPosition;
        if (this.state == State.FlyingTrajectory)
        {
            if (this.currentTime + time < this.duration)
            {
                float pointIndex = (this.currentTime + time) / this.duration * (this.positions.Count - 1);
                int segment = Mathf.FloorToInt(pointIndex);
                if (segment >= this.positions.Count - 1)
                {
                    return this.positions[this.positions.Count - 1];
                } 
                if (segment < 0)
                {
                    return this.positions[0];
                }
                float t = pointIndex - segment;
                return Vector3.Lerp(this.positions[segment], this.positions[segment + 1], t);
            }
            // Seconds beyond the end of the trajectory, where the ballistic extrapolation starts.
            time = this.currentTime + time - this.duration;
            Vector3 finalVelocity = (this.positions[this.positions.Count - 1] - this.positions[this.positions.Count - 2])
                        * this.positions.Count / this.duration;
            position = this.positions[this.positions.Count - 1] + finalVelocity * time;
            position.y += CalculateGravityYOffset(time);
            return position;
        }
        position = this.CurrentPosition() + this.CurrentVelocity() * time;
        position.y += CalculateGravityYOffset(time);
        if (position.y < 0f)
        {
            position.y = 0f;
        }
        return position;
    }

    /// <summary>
    /// Used by Launch for the start offset. A time at or past duration returns the last point
    /// instead of indexing past the end.
    /// </summary>
    private Vector3 GetPositionForTime(float time)
    {
        if (time < this.duration)
        {
            float pointIndex = time / this.duration * (this.positions.Count - 1);
            int segment = Mathf.FloorToInt(pointIndex);
            float fraction = pointIndex - segment;
            return Vector3.Lerp(this.positions[segment], this.positions[segment + 1], fraction);
        }
        return this.positions[this.positions.Count - 1];
    }

    /// <summary>
    /// Becomes zero or negative after the hand-off, since currentTime stops advancing once it
    /// reaches duration.
    /// </summary>
    public float GetRemainingTimeToLanding()
    {
        return this.duration - this.currentTime;
    }

    /// <summary>
    /// Advances status from the hit layer. Each block moves only from certain statuses and leaves
    /// the others unchanged, so repeated contacts with one surface mostly do nothing. Wall hits
    /// that change status also cut the Rigidbody velocity to a quarter.
    /// </summary>
    private void HandleCollisionWithLayer(int hitLayer)
    {
        Debug.Log("this.hitlayer is ===================" + hitLayer);
        if (Ball.IsProperCollisionLayer(hitLayer))
        {
            // Only the first ground contact counts, because status leaves InAir there.
            if (hitLayer == LAYER_GROUND && this.status == BallStatus.InAir)
            {
                MonoInstance<AudioManager>.instance.PlaySound(SoundIds.BallLand);
                this.OnFirstGroundContact();
            }

            // Clearing the home-run barrier or pole in the air gives HomeRun. After a landing or a
            // fair wall bounce it gives HomeRunDouble, and after a foul wall it stays a foul.
            if (hitLayer == LAYER_HOMERUN || hitLayer == LAYER_POLE)
            {
                switch (this.status)
                {
                    case BallStatus.InAir:
                    case BallStatus.HomeRun:
                        this.status = BallStatus.HomeRun;
                        break;
                    case BallStatus.LandedFair:
                    case BallStatus.WallFair:
                    case BallStatus.HomeRunDouble:
                    case BallStatus.LandedFoul:
                        this.status = BallStatus.HomeRunDouble;
                        break;
                    case BallStatus.WallFoul:
                    case BallStatus.OverWallFoul:
                        this.status = BallStatus.OverWallFoul;
                        break;
                    default:
                        break;
                }
            }

            if (hitLayer == LAYER_FAIR_WALL)
            {
                switch (this.status)
                {
                    case BallStatus.InAir:
                    case BallStatus.LandedFair:
                        this.status = BallStatus.WallFair;
                        this.cachedRigidbody.velocity = this.cachedRigidbody.velocity / 4f;
                        break;
                    case BallStatus.LandedFoul:
                        this.status = BallStatus.WallFoul;
                        this.cachedRigidbody.velocity = this.cachedRigidbody.velocity / 4f;
                        break;
                    default:
                        break;
                }
            }

            // Crossing the foul-over layer keeps a foul a foul, but after a fair landing or a fair
            // wall it counts as HomeRunDouble.
            if (hitLayer == LAYER_FOUL_OVER)
            {
                switch (this.status)
                {
                    case BallStatus.InAir:
                    case BallStatus.LandedFoul:
                    case BallStatus.WallFoul:
                        this.status = BallStatus.OverWallFoul;
                        break;
                    case BallStatus.LandedFair:
                    case BallStatus.WallFair:
                        this.status = BallStatus.HomeRunDouble;
                        break;
                    default:
                        break;
                }
            }

            // A foul-wall hit after a fair landing still counts as a fair wall.
            if (hitLayer == LAYER_FOUL_WALL)
            {
                switch (this.status)
                {
                    case BallStatus.InAir:
                    case BallStatus.LandedFoul:
                        this.status = BallStatus.WallFoul;
                        this.cachedRigidbody.velocity = this.cachedRigidbody.velocity / 4f;
                        break;
                    case BallStatus.LandedFair:
                        this.status = BallStatus.WallFair;
                        this.cachedRigidbody.velocity = this.cachedRigidbody.velocity / 4f;
                        break;
                    case BallStatus.WallFair:
                    case BallStatus.HomeRunDouble:
                    case BallStatus.HomeRun:
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public bool HasBeenCaught()
    {
        return this.state == State.Caught;
    }

    /// <summary>
    /// True for every status but InAir, including home runs that never touched the ground.
    /// </summary>
    public bool HasLanded()
    {
        return this.status != BallStatus.InAir;
    }

    /// <summary>
    /// Full reset for the next play: kinematic, unparented, status InAir and shadow shown. The
    /// landing spot and trajectory are left as they were.
    /// </summary>
    public void InitPosition(Vector3 pos)
    {
        this.EnableBallPhysics(false);

        this.cachedTransform.parent = null;
        this.cachedTransform.position = pos;
        this.cachedTransform.localScale = Vector3.one;

        this.currentPosition = pos;
        this.previousPosition = pos;
        this.state = State.Idle;
        this.status = BallStatus.InAir;
        this.owner = null;
        this.rotationAxis = Vector3.up;
        this.rotationSpeed = 0f;

        this.Shadow.gameObject.SetActiveRecursively(true);
    }

    public bool IsHomeRunOver()
    {
        return this.status == BallStatus.HomeRun;
    }

    /// <summary>
    /// Statuses set by contacts decide directly. Otherwise, as in OnFirstGroundContact while still
    /// InAir, the stored spot is fair only if both x and z are positive: x 5, z 5 is fair, while x
    /// -1, z 8 is foul.
    /// </summary>
    public bool IsLandingPositionFair()
    {
        switch (this.status)
        {
            case BallStatus.LandedFair:
            case BallStatus.WallFair:
            case BallStatus.HomeRunDouble:
            case BallStatus.HomeRun:
                return true;
            case BallStatus.LandedFoul:
            case BallStatus.WallFoul:
            case BallStatus.OverWallFoul:
                return false;
            default:
                return this.landingSpotX > 0f && this.landingSpotZ > 0f;
        }
    }

    /// <summary>
    /// True inside a 3-unit square around the origin or in strips along the axes. For example, x 8,
    /// z 1 falls in the x strip, while x 8, z 5 falls in none; the x strip has no lower bound on x.
    /// </summary>
    public bool IsLandingPositionVeryCloseToHomePlate()
    {
        bool nearHome = this.landingSpotX < 3f && this.landingSpotX > -3f && this.landingSpotZ < 3f && this.landingSpotZ > -3f;
        bool alongXAxis = this.landingSpotX < 11f && this.landingSpotZ < 3f && this.landingSpotZ > -3f;
        bool alongZAxis = this.landingSpotZ < 11f && this.landingSpotX < 3f && this.landingSpotX > -3f;
        return nearHome || alongXAxis || alongZAxis;
    }

    /// <summary>
    /// Depends on Awake having filled the static layer numbers.
    /// </summary>
    public static bool IsProperCollisionLayer(int layer)
    {
        return layer == LAYER_GROUND
                || layer == LAYER_HOMERUN
                || layer == LAYER_POLE
                || layer == LAYER_FAIR_WALL
                || layer == LAYER_FOUL_OVER
                || layer == LAYER_FOUL_WALL;
    }

    /// <summary>
    /// LateUpdate runs after Update and animation, so a caught ball is pinned to its parent's
    /// origin even if something moved it. The shadow follows every frame.
    /// </summary>
    private void LateUpdate()
    {
        this.UpdateShadow();
        if (this.state == State.Caught)
        {
            this.cachedTransform.localPosition = Vector3.zero;
            this.cachedTransform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Needs at least two points and an offset below flightDuration. launchTime is moved back by
    /// the offset so FixedUpdate's elapsed time starts there. previousPosition is the first point,
    /// so the first raycast covers the skipped part of the path. The landing spot starts as the
    /// prediction at ground level 0.
    /// </summary>
    public void Launch(List<Vector3> trajectory, float flightDuration, float initialTimeOffset = 0)
    {
        this.positions = trajectory;
        this.duration = flightDuration;
        this.currentTime = initialTimeOffset;
        this.launchTime = Time.time - initialTimeOffset;
        this.currentPosition = this.GetPositionForTime(initialTimeOffset);
        this.previousPosition = trajectory[0];

        this.EnableBallPhysics(false);

        this.cachedTransform.parent = null;
        this.cachedTransform.position = this.currentPosition;
        this.cachedTransform.rotation = Quaternion.identity;
        this.cachedTransform.localScale = Vector3.one;

        this.state = State.FlyingTrajectory;
        this.status = BallStatus.InAir;
        this.owner = null;

        Vector3 landingPoint = this.CurrentLandingPoint(0f);
        this.landingSpotX = landingPoint.x;
        this.landingSpotZ = landingPoint.z;

        this.Shadow.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Handles each contact's other-collider layer in turn. A second contact with the same wall
    /// finds the status already changed, so the velocity is quartered only once.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        for (int i = 0; i < collision.contacts.Length; i++)
        {
            ContactPoint contactPoint = collision.contacts[i];
            this.HandleCollisionWithLayer(contactPoint.otherCollider.gameObject.layer);
        }
    }

    /// <summary>
    /// Play mode only: draws the landing spot at ground level and each trajectory point, joined by
    /// lines.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (Application.isPlaying)
        {
            Gizmos.color = Color.cyan;
            Gizmos.DrawSphere(new Vector3(this.landingSpotX, 0f, this.landingSpotZ), 1f);
            if (this.positions != null && this.positions.Count > 1)
            {
                for (int i = 0; i < this.positions.Count - 1; i++)
                {
                    Gizmos.DrawSphere(this.positions[i], 0.2f);
                    Gizmos.DrawLine(this.positions[i], this.positions[i + 1]);
                }
                Gizmos.DrawSphere(this.positions[this.positions.Count - 1], 0.2f);
            }
        }
    }

    /// <summary>
    /// Replaces the prediction with the real contact spot and judges it while status is still
    /// InAir, so IsLandingPositionFair applies the positive x and z rule.
    /// </summary>
    private void OnFirstGroundContact()
    {
        this.landingSpotX = this.cachedTransform.position.x;
        this.landingSpotZ = this.cachedTransform.position.z;
        if (this.IsLandingPositionFair())
        {
            this.status = BallStatus.LandedFair;
            return;
        }
        this.status = BallStatus.LandedFoul;
    }

    /// <summary>
    /// Only a caught ball can be released. The shadow hidden by Catch stays hidden until the next
    /// Launch or InitPosition.
    /// </summary>
    public void Release()
    {
        if (this.state == State.Caught)
        {
            this.cachedTransform.parent = null;
            this.cachedTransform.localScale = Vector3.one;
            this.EnableBallPhysics(true);
            this.state = State.FlyingFree;
            this.owner = null;
        }
    }

    /// <summary>
    /// Turning the trail off always works; turning it on works only above MID quality, matching
    /// Awake.
    /// </summary>
    public void SetTrailRender(bool enable)
    {
        if (enable == false || QualityManager.CurrentQuality > QualityManager.EQuality.MID)
            this.GetComponent<TrailRenderer>().enabled = enable;
    }

    /// <summary>
    /// Places the shadow under the ball at a fixed height of 0.05.
    /// </summary>
    private void UpdateShadow()
    {
        if (this.Shadow != null)
        {
            Vector3 position = this.cachedTransform.position;
            position.y = 0.05f;
            this.Shadow.position = position;
        }
    }
}
