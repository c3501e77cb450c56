using UnityEngine;

public class CarMovement : ObstacleMovement {

	// Static, so the level's value applies to every car.
	public static float car_speed;

	protected override float Speed { get { return car_speed; } }
}
