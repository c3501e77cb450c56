/*
 * Drives the computer opponent's paddle. SetLevel fills in the target area, flight-time range,
 * paddle speed and ball gravity that the other methods read, so it has to run before the first
 * hit. DoHit fires the ball and schedules a drift of the paddle. React cancels that drift through
 * the shared canMoveRandomly flag when the ball comes back.
 */
using UnityEngine;
using System.Collections;

sealed class AIPlayer : Player
{
	// Wait time for the AI to allow the ball bounce before paddle gets ready to hit the ball
	private static float WaitTimeAfterBounce = 0.25f;
	private TableTennisGame game;
	private int level;
	private float speed;
	/// <summary>
	/// Set by DoHit and cleared by React; MovePaddleRandomly moves the paddle only if the flag is
	/// still set after its delay.
	/// </summary>
	private bool canMoveRandomly;
	// Gravity of the AI ball
	private float gy;

	// Table size restrictions
	private float minTableX, maxTableX, minTableZ, maxTableZ;
	private float minFlightDuration, maxFlightDuration;

	public AIPlayer(PaddleController paddleController, float tableWidth, float tableLength, float tableHeight,
		BallController ballController,
		TableTennisGame game)
		: base(paddleController, tableWidth, tableLength, tableHeight, ballController)
	{
		this.game = game;
	}

	public override IEnumerator Serve(bool isAlreadyPrepared = false, Player opponent = null)
	{
		PrepareForServe(isAlreadyPrepared);

		// Cache paddle's original position
		Vector3 origPos = paddleController.Position;
		// Initialize paddle position
		Vector3 normalPos = paddleController.Position;
		// Only x is randomised, within ±0.1 of centre. Each loop step moves the ball too,
		// ServeDistance ahead in z, so it travels with the paddle.
		normalPos.x = Random.Range(-0.1f, 0.1f);

		// Lerp paddle position
		for (float per = 0f; per <= 1f; per += 0.1f)
		{
			paddleController.SetPosition(Vector3.Lerp(origPos, normalPos, per));

			Vector3 ballPos = paddleController.Position;
			// Fix ball position
			ballPos.z += ServeDistance;
			ballController.SetPosition(ballPos);

			yield return new WaitForSeconds(0.025f);
		}

		yield return new WaitForSeconds(0.1f);

		// Runs the base serve on the game's coroutine runner and waits for it to finish.
		yield return game.StartCoroutine(base.Serve(isAlreadyPrepared, opponent));
	}

	/// <summary>
	/// Levels other than 0, 1 and 2 leave every field as it was. For example, at level 0 with a
	/// table width of 1.5, maxTableX = 1.5 / 2.5 - 0.1 = 0.5.
	/// </summary>
	public override void SetLevel(int level)
	{
		if (level == 0)
		{
			minTableX = -tableWidth / 2.5f + 0.1f;
			maxTableX = tableWidth / 2.5f - 0.1f;
			minTableZ = 0.1f;
			maxTableZ = tableLength / 2.5f + 0.15f;
			minFlightDuration = 0.35f;
			maxFlightDuration = 0.65f;
			speed = 0.3f;
			gy = -3f;
		}

		if (level == 1)
		{
			minTableX = -tableWidth / 2.5f + 0.1f;
			maxTableX = tableWidth / 2.5f - 0.15f;
			minTableZ = 0.1f;
			maxTableZ = tableLength / 2.35f - 0.2f;
			minFlightDuration = 0.3f;
			maxFlightDuration = 0.6f;
			speed = 0.7f;
			gy = -2.9f;
		}

		if (level == 2)
		{
			minTableX = -tableWidth / 2.4f + 0.1f;
			maxTableX = tableWidth / 2.4f - 0.15f;
			minTableZ = 0.1f;
			maxTableZ = tableLength / 2.15f - 0.2f;
			minFlightDuration = 0.25f;
			maxFlightDuration = 0.6f;
			speed = 0.8f;
			gy = -2.8f;
		}
	}

	// Player hits the ball
	protected override void DoHit()
	{
		Vector3 target = new Vector3();
		target.x = Random.Range(minTableX, maxTableX);
		target.z = Random.Range(minTableZ, maxTableZ) * otherPlayerSide;
		target.y = tableHeight;

		float spinSpeed = Random.Range(-1f, 1f);

		// With level 0's range of 0.35 to 0.65, any flight under 0.5 makes Hit play the smash
		// sound.
		ballController.Hit(this, target, spinSpeed, Random.Range(minFlightDuration, maxFlightDuration), false, gy);

		canMoveRandomly = true;
		game.StartCoroutine(MovePaddleRandomly());
	}

	private IEnumerator MovePaddleRandomly()
	{
		Vector3 randomPosition = new Vector3();
		randomPosition.x = Random.Range(minTableX + 0.2f, maxTableX - 0.15f);
		randomPosition.z = Random.Range(tableLength/6 - 0.1f, tableLength/6 + 0.3f);
		randomPosition.y = paddleController.Position.y;

		yield return new WaitForSeconds(Random.Range(0.3f, 0.5f));

		if (canMoveRandomly)
			paddleController.GoTo(randomPosition, speed / 4);
	}

	// Player must react to the incoming ball
	public override void React()
	{
		canMoveRandomly = false;
		// Aims at where the ball will be 0.25 s after bouncing, using the state stored by the last
		// Hit.
		paddleController.GoTo(ballController.GetPositionAfterBounce(AIPlayer.WaitTimeAfterBounce), this.speed);
	}
}
