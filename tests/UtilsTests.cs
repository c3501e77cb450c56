/*
 * Checks the Utils math helpers with hand-solved motion cases, and checks object bounds on a small
 * renderer hierarchy.
 */
using System;
using UnityEngine;
using Xunit;

public class UtilsTests
{
	[Fact]
	public void QuadraticGivesTheOneRootTheLargerRootOrThrowsWithoutRoots()
	{
		// The discriminant is 4 − 4 = 0, so the single root is −2/2 = −1.
		Assert.Equal(-1f, Utils.ComputeQuadratic(1, 2, 1));
		// The roots are 3 and −2, and the larger one, 3, is returned.
		Assert.Equal(3f, Utils.ComputeQuadratic(1, -1, -6));
		// The discriminant 0 − 4 is negative, so there are no real roots.
		Assert.Throws<ArgumentException>(() => Utils.ComputeQuadratic(1, 0, 1));
	}

	[Fact]
	public void FlightTimesAndVelocitiesSolveTheSameMotion()
	{
		Assert.Equal(1f, Utils.ComputeDuration(2, 1, 2), 4);
		Assert.Equal(4f, Utils.ComputeDuration(0, 0.5f, 2), 4);
		Assert.Equal(1f, Utils.ComputeStartVelocity(2, 2, 1), 4);
		// (1,1,1) + (1,5,0)·1 + ½·(2,−4,0)·1² = (3,4,1).
		Assert.Equal(new Vector3(3, 4, 1), Utils.ComputeFinalPosition(new Vector3(1, 1, 1), new Vector3(1, 5, 0), new Vector3(2, -4, 0), 1));

		// With vertical speed 5 and gravity −10, the ball is back at y 1 after 1 s, with x 2 and
		// vertical velocity −5.
		Utils.Result bounce = Utils.ComputeTargetAfterBounce(new Vector3(0, 1, 0), new Vector3(2, 5, 0), new Vector3(0, -10, 0));
		Assert.Equal(new Vector3(2, 1, 0), bounce.TargetPos);
		Assert.Equal(new Vector3(2, -5, 0), bounce.TargetVelocity);
	}

	[Fact]
	public void ObjectBoundsHoldEveryRendererAndNothingElse()
	{
		// A Host is created before any GameObject, in the same way Session does, with its output
		// discarded.
		new Host(System.IO.TextWriter.Null);
		GameObject parent = new GameObject("Table");
		parent.AddComponent<SpriteRenderer>();
		parent.transform.position = new Vector3(4, 0, 0);
		GameObject child = new GameObject("Net");
		child.AddComponent<SpriteRenderer>();
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(0, 3, 0);

		Bounds bounds = Utils.GetObjectBounds(parent);
		// Each sprite spans ±0.5 around its world position, (4,0,0) and (4,3,0), so the union runs
		// from y −0.5 to 3.5.
		Assert.Equal(new Vector3(3.5f, -0.5f, -0.5f), bounds.min);
		Assert.Equal(new Vector3(4.5f, 3.5f, 0.5f), bounds.max);
		// An object without renderers gives zero size.
		Assert.Equal(new Vector3(0, 0, 0), Utils.GetObjectBounds(new GameObject("Empty")).size);
	}
}
