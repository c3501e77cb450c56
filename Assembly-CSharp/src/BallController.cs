using System;
using UnityEngine;

public class BallController : MonoBehaviour
{
	public static float Gravity;

	#region Public properties
	/// <summary>
	/// Gets the target velocity after bounce.
	/// </summary>
	/// <value>
	/// The velocity after the ball bounces in the target.
	/// </value>
	internal Vector3 TargetVelocity { get; set; }
	/// <summary>
	/// Gets the target acceleration.
	/// </summary>
	/// <value>
	/// The acceleration when it bounces on the target.
	/// </value>
	internal Vector3 TargetAcceleration { get; set; }
	/// <summary>
	/// Target of the ball
	/// </summary>
	/// <value>
	/// Target calculated after the bounce
	/// </value>
	internal Vector3 Target { get; private set; }
	/// <summary>
	/// Sets whether trail rendering is enabled
	/// </summary>
	/// <value>The value that determines whether or not trail rendering is enabled</value>
	public bool TrailEnabled
	{
		set
		{
			GetComponent<TrailRenderer>().enabled = value;
		}
	}
	/// <summary>
	/// Sets the vertical acceleration
	/// </summary>
	/// <value>The vertical acceleration</value>
	public float VerticalAcceleration { set { this.ay = value; } }
	/// <summary>
	/// Gets the radius of the ball.
	/// </summary>
	/// <value>
	/// The radius of the ball which is calculated from it's sphere collider
	/// </value>
	public float Radius
	{
		get { return this.ballRadius; }
	}
	#endregion

	#region Fields
	/// <summary>
	/// The target highlighter
	/// </summary>
	private GameObject targetHighlighter;
	/// <summary>
	/// Hit audio clips
	/// </summary>
	private AudioClip[] hitAudios;
	/// <summary>
	/// Smash audio clip
	/// </summary>
	private AudioClip smash;
	/// <summary>
	/// The rigidbody of the ball to access easily
	/// </summary>
	private Rigidbody myRigidbody;
	/// <summary>
	/// Flag to indicate if the ball has netBounced already
	/// </summary>
	private bool netBounceProcessed;
	/// <summary>
	/// Last player to hit the ball
	/// </summary>
	private Player lastPlayer;
	/// <summary>
	/// Transform to follow while flying
	/// </summary>
	private Transform followTransform;
	/// <summary>
	/// Original trail time
	/// </summary>
	private float originalTrailTime;
	/// <summary>
	/// Radius of the collider of the object to hit
	/// </summary>
	private float ballRadius;
	/// <summary>
	/// Acceleration values for the ball
	/// </summary>
	private float ax, ay, az;
	#endregion

	#region Behaviour methods
	void Start()
	{
		this.hitAudios = new AudioClip[2];
		this.hitAudios[0] = Resources.Load<AudioClip>("Audios/pat1");
		this.hitAudios[1] = Resources.Load<AudioClip>("Audios/pat2");
		this.smash = Resources.Load<AudioClip>("Audios/smash");

		this.targetHighlighter = GameObject.Find("TargetHighlighter");

		this.ballRadius = GetComponent<SphereCollider>().radius;

		// Cached because LateUpdate, FixedUpdate and Hit read it often.
		this.myRigidbody = this.rigidbody;
	}

	/// <summary>
	/// Resets the state of the ball by setting the position, acceleration velocity and other physics properties
	/// Also resets the last player
	/// </summary>
	public void ResetState()
	{
		// The last hitter goes back to Player1 so IsHitBy starts from a known player.
		this.lastPlayer = LocalController.Instance.Player1;
		this.rigidbody.velocity = Vector3.zero;
		this.rigidbody.angularVelocity = Vector3.zero;
		this.rigidbody.isKinematic = false;
		this.rigidbody.isKinematic = false;
		this.ax = 0;
		this.ay = 0;
		this.az = 0;
	}

	/// <summary>
	/// Late update is called every frame, if the Behaviour is enabled.
	/// </summary>
	void LateUpdate()
	{
		if (followTransform != null)
		{
			Vector3 myPos = myRigidbody.position;
			// Only x and y follow the target; z keeps the ball's own motion.
			myPos.x = followTransform.rigidbody.position.x;
			myPos.y = followTransform.rigidbody.position.y;
			myRigidbody.position = myPos;
		}
	}

	void FixedUpdate()
	{
		// Applies the custom acceleration every physics step, scaled by the step's length, so ax, ay
		// and az are per-second values.
		myRigidbody.AddForce(new Vector3(this.ax, this.ay, this.az), ForceMode.Acceleration);
	}
	#endregion

	#region Public API
	/// <summary>
	/// Gets the position of the ball.
	/// </summary>
	/// <returns>
	/// The the vector position of the ball.
	/// </returns>
	public Vector3 GetPosition()
	{
		return myRigidbody.position;
	}

	/// <summary>
	/// Determines whether the specified player is hit by the ball.
	/// </summary>
	/// <returns>
	///   <c>true</c> if the specified player is the last player to hit the ball; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='player'>
	/// The player to check.
	/// </param>
	internal bool IsHitBy(Player player)
	{
		return player == this.lastPlayer;
	}

	/// <summary>
	/// This function is used to propel the ball to target
	/// </summary>
	/// <param name="target">Target position</param>
	/// <param name="spinSpeed">Spin speed</param>
	/// <param name="flightDuration">Flight duration, default value is half second</param>
	/// <param name="isServe">If set to <c>true</c> it's a serve.</param>
	/// <param name="gy">Changes gravity</param>
	internal void Hit(Player player, Vector3 target, float spinSpeed, float flightDuration = 0.5f, bool isServe = false, float gy = -9.81f / 4f)
	{
		// Flights under 0.5s that are not serves play the smash sound.
		if (flightDuration < 0.5f && !isServe)
			audio.PlayOneShot(this.smash);
		else
			audio.PlayOneShot(this.hitAudios[UnityEngine.Random.Range(0, 2)]);

		this.lastPlayer = player;
		this.followTransform = null;
		this.netBounceProcessed = false;
		Vector3 startPos = this.myRigidbody.position;
		// Vertical start speed is chosen so the ball, falling from its lower edge, reaches target
		// height after flightDuration.
		float vy = -Utils.ComputeStartVelocity(-gy, this.myRigidbody.position.y - ballRadius - target.y, flightDuration);
		// x and z are first set for straight travel; x is then replaced by the spin speed.
		Vector3 vel = (target - startPos) / flightDuration;
		vel.y = vy;

		float t = flightDuration;
		float vx = spinSpeed;
		float vz = target.x - startPos.x;

		// Constant acceleration that turns starting x speed vx into the x offset vz in time t,
		// from vz = vx*t + ax*t²/2. Example: vz 1, vx 0, t 0.5 gives ax 8.
		this.ax = (2f * vz - 2f * vx * t) / (t * t);
		this.ay = gy;

		vel.x = vx;

		this.rigidbody.velocity = Vector3.zero;
		this.rigidbody.angularVelocity = Vector3.zero;

		myRigidbody.AddForce(vel, ForceMode.VelocityChange);

		float vfx = this.ax * flightDuration + vel.x;
		// y speed is inverted to model the bounce off the table.
		float vfy = -(this.ay * flightDuration + vel.y) * 1 /* attenuate reverse y velocity on bounce */;
		float vfz = this.az * flightDuration + vel.z;

		this.TargetVelocity = new Vector3(vfx, vfy, vfz);
		this.TargetAcceleration = new Vector3(this.ax, this.ay, this.az);
		this.Target = target;

		// A serve bounces first on the server's side, so the stored target moves to where it lands
		// after that bounce.
		if (isServe)
		{
			var result = Utils.ComputeTargetAfterBounce(target, this.TargetVelocity, this.TargetAcceleration);
			this.Target = result.TargetPos;

			Vector3 resultVel = result.TargetVelocity;
			resultVel.y *= 0.9f; // attenuate reverse y velocity on bounce
			this.TargetVelocity = resultVel;
		}
	}

	public void Follow(Transform transform)
	{
		this.followTransform = transform;
	}

	/// <summary>
	/// Resets the trail of the ball
	/// </summary>
	public void ResetTrail()
	{
		var trail = GetComponent<TrailRenderer>();
		// Setting trail time to zero clears the trail; RestoreTrailTime puts the saved time back
		// 0.1s later.
		originalTrailTime = trail.time;
		trail.time = 0f;
		Invoke("RestoreTrailTime", 0.1f);
	}

	/// <summary>
	/// RestoreTrailTime is called on a delay to set the original timing of the trail renderer
	/// </summary>
	void RestoreTrailTime()
	{
		GetComponent<TrailRenderer>().time = originalTrailTime;
	}

	/// <summary>
	/// Gets the position of the ball after bounce passing the time as an argument
	/// </summary>
	/// <returns>The position after bounce.</returns>
	/// <param name="time">Time after bounce</param>
	public Vector3 GetPositionAfterBounce(float time)
	{
		// Uses the target, velocity and acceleration stored by the last Hit.
		return Utils.ComputeFinalPosition(this.Target, this.TargetVelocity, this.TargetAcceleration, time);
	}

	/// <summary>
	/// Sets the position of the ball
	/// </summary>
	/// <param name="pos">Position of the ball</param>
	public void SetPosition(Vector3 pos)
	{
		myRigidbody.position = pos;
	}
	#endregion
}
