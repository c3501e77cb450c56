using UnityEngine;

public class BallMovement : ObstacleMovement {

	// Static, so the level's value applies to every ball.
	public static float ball_speed;

	protected override float Speed { get { return ball_speed; } }
}
