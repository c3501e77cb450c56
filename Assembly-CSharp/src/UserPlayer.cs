/*
 * Turns the human player's paddle motion into a return shot. The constructor enables the paddle's
 * position history. DoHit reads that history to estimate a swipe vector, maps the swipe's sideways
 * angle and forward component to a target point and hit speed, and then calls ballController.Hit.
 */
using UnityEngine;
using System.Linq;

internal sealed class UserPlayer : Player
{
	private int level;
	private Vector3 paddlePositionWhenBounced;
	private float timeWhenBounced;

	public static float angle;
	public static float magnitude;

	public UserPlayer(PaddleController paddleController, float tableWidth, float tableLength, float tableHeight, BallController ballController)
		: base(paddleController, tableWidth, tableLength, tableHeight, ballController) {
        paddleController.KeepHistory = true;
	}

	public override void SetLevel(int level) {
		this.level = level;
	}

	public override void React() {
	}

    public override void OnTableBounce() {
		timeWhenBounced = Time.time;
    }

	protected override void DoHit() {
		Vector3 position = Vector3.zero;
		var q = paddleController.PositionHistory;

        var last = q.Last();
        var lastTime = last.time;
        var previous = q.LastOrDefault(i => lastTime - i.time > 0.1f); // ignore when the pc moves in the same location
        
        // When no sample is more than 0.1s older than the last one, the default entry has time 0,
        // so the oldest sample is used instead.
        if (previous.time == 0f) {
            previous = q.First();
        }

		// This divides by a fixed 0.15, not the actual time gap. Example: a move of (1, 0, 30)
		// gives (6.67, 0, 200). angle1 is about 1.9°, so x shifts 4–5 units toward +x, and
		// magnitude 200 falls in the below-300 band, which raises hitSpeed fivefold.
		position = (last.position - previous.position) / 0.15f;
		float angle1 = Vector3.Angle(position, Vector3.forward);
		float s = Mathf.Sign(position.x);
		angle = angle1 * s;
		magnitude = position.z;

		Vector3 targetPos = new Vector3(0, tableHeight, 0);
		
		float hitSpeed = Constants.HitSpeed;
		float force = Constants.HitForce;

        // Slow or backward swipes, including any negative z, use the fast-mode force and aim near
        // the paddle's x with random jitter.
        if (magnitude < 20f) {
            force = Constants.HitForceFastMode;
            targetPos.x = previous.position.x + position.x * 0.2f + Random.Range(-1.5f, 1.5f);
            targetPos.z = Random.Range(tableLength/2 - 1f, tableLength/2 + 0.5f);
        }
        else {
			float basePaddlePosition = last.position.x;
			// At 60° or more, no branch matches, so x stays at 0.
			if (angle1 < 20)
				targetPos.x = basePaddlePosition + Random.Range(4f, 5f) * s;
			else if (angle1 < 30)
				targetPos.x = basePaddlePosition + Random.Range(1.5f, 2.5f) * s;
			else if (angle1 < 40)
				targetPos.x = basePaddlePosition + Random.Range(0.5f, 1.5f) * s;
			else if (angle1 < 60)
				targetPos.x = basePaddlePosition + Random.Range(0.2f, 0.6f) * s;
			
			if (magnitude < 50)
			{
				force = Constants.HitForce;
				targetPos.z = tableLength/2 + Random.Range(1f, 3f);
			}
			else if (magnitude < 200)
			{
				force = Constants.HitForce;
				hitSpeed *= 2;
				targetPos.z = Random.Range(tableLength/2, tableLength/2 - 1f);
			}
			else if (magnitude < 300)
			{
				force = Constants.HitForce;
				hitSpeed *= 5;
				targetPos.z = tableLength/2 - Random.Range(3f, 4f);
			}
			else
			{
				force = Constants.HitForce;
				targetPos.z = tableLength/2 + Random.Range(3f, 4f);

				if (level == 0)
					targetPos.z = Mathf.Clamp(targetPos.z, 0f, tableLength/2 - 2f);
			}
        }

		// && binds tighter than ||, so x is clamped inside the table width minus 0.2 always on
		// easy, half the time on normal and a quarter of the time on hard.
		if (level == LEVEL_EASY || level == LEVEL_NORMAL && Random.Range(0f, 1f) < 0.5f || level == LEVEL_HARD && Random.Range(0f, 1f) < 0.25f)
			targetPos.x = Mathf.Clamp(targetPos.x, -tableWidth/2 + 0.2f, tableWidth/2 - 0.2f);

		ballController.Hit(this, targetPos, 360, force, true, hitSpeed);
	}
}
