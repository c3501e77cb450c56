using UnityEngine;

public class BulletMovement : ObstacleMovement {

	// Static, so the level's value applies to every bullet.
	public static float bullet_speed;

	protected override float Speed { get { return bullet_speed; } }
}
