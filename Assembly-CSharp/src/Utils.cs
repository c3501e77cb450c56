using UnityEngine;

public static class Utils {
    public static Bounds GetObjectBounds(GameObject gameObject) {
        Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
        // Starts from the first renderer's box. With no renderers, it returns an empty box at the
        // origin.
        Bounds bounds = renderers.Length > 0 ? renderers[0].bounds : new Bounds();

        foreach (Renderer renderer in renderers) {
            bounds.Encapsulate(renderer.bounds);
        }

        return bounds;
    }

	/**
	 * Will give the duration when travelling from position X to Y, with acceleration A
	 * and a starting velocity V.
	 */
	public static float ComputeDuration(float acceleration, float startVelocity, float distance) {
		// Solves 0.5·a·t² + v·t − d = 0 for t. For example, a = 2, v = 1 and d = 2 give t = 1.
		var a = 0.5f * acceleration;
		var b = startVelocity;
		var c = -distance;

		return ComputeQuadratic(a,b,c);
	}

	/**
	 * Compute the starting velocity knowing the distance, the acceleration and the duration
	 */
	public static float ComputeStartVelocity(float acceleration, float distance, float duration) {
		// This is d = v·t + 0.5·a·t² rearranged for v. A duration of zero divides by zero.
		return (distance - 0.5f * acceleration * duration * duration) / duration;
	}

	public struct Result {
		public Vector3 TargetPos { get; set; }
		public Vector3 TargetVelocity { get; set; }
	}
	public static Result ComputeTargetAfterBounce(Vector3 start, Vector3 velocity, Vector3 acceleration) {
		// The time to return to the starting height is 2·|vy/ay|. For example, vy = 5 and ay = −10
		// give 1 s.
		float duration = 2f * Mathf.Abs(velocity.y / acceleration.y);

		Vector3 targetPos = start + 0.5f * acceleration * duration * duration + velocity * duration;
		velocity += duration * acceleration;

		return new Result() {
			TargetPos = targetPos,
			TargetVelocity = velocity
		};
	}

	/**
	 * Compute the final position based on a given position, a speed vector, an acceleration vector and a duration time
	 */
	public static Vector3 ComputeFinalPosition(Vector3 position, Vector3 speed, Vector3 acceleration, float t) {
		return speed * t + position + 0.5f * acceleration * t * t;
	}

	public static float ComputeQuadratic(float a, float b, float c) {
		float discriminant = b * b - 4 * a * c;

		if (a == 0f) {
			// Without the squared term the equation is linear: b·x + c = 0.
			return -c / b;
		} else if (discriminant == 0f) {
			return (- b) / (2 * a);
		} else if (discriminant > 0) {
			float x1 = (-b + Mathf.Sqrt (discriminant)) / (2 * a);
			float x2 = (-b - Mathf.Sqrt (discriminant)) / (2 * a);
			// Returns the larger root, which for a time value is the later crossing.
			return Mathf.Max (x1, x2);
		}
		else {
			throw new System.ArgumentException("???");
		}
	}
}
