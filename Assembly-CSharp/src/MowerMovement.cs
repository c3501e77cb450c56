using UnityEngine;

public class MowerMovement : ObstacleMovement {

	// Static, so the level's value applies to every mower.
	public static float mower_speed;

	protected override float Speed { get { return mower_speed; } }
}
