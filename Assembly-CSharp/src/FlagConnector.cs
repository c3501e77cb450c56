/*
 * Draws, once at start, two thick lines joining three flags. The first runs from flag1 through two
 * midpoints to flag2, and the second is a stem from the middle of those midpoints to flag3. The
 * static helpers read x and y as fractions of the screen and turn them into world points one unit
 * in front of the main camera. Border uses Convert to outline GUI elements.
 */
using System.Linq;
using UnityEngine;
using Vectrosity;

public class FlagConnector : MonoBehaviour
{
	/// <summary>
	/// Flag to draw between
	/// </summary>
	public GameObject flag1, flag2, flag3;

	public Material material;

	// Use this for initialization
	void Start()
	{
		VectorLine.SetCamera(CameraClearFlags.Nothing);
		VectorLine.SetVectorCamDepth(-20);

		var pos1 = this.flag1.transform.position;
		var pos2 = this.flag2.transform.position;
		var pos3 = this.flag3.transform.position;

		// Each midpoint lies halfway toward flag3 but keeps its own flag's height.
		Vector3 mid1 = (pos1 + pos3) / 2f;
		mid1.y = pos1.y;

		Vector3 mid2 = (pos2 + pos3) / 2f;
		mid2.y = pos2.y;

		var line1 = new VectorLine("Shadow", ConvertMore(new[] { pos1, mid1, mid2, pos2 }), 
			Color.white, this.material, Screen.height * 0.1f, LineType.Continuous);
		line1.joins = Joins.Weld;

		var line2 = new VectorLine("Shadow", ConvertMore(new[] { (mid1 + mid2) / 2f, pos3 }), 
			Color.white, this.material, Screen.height * 0.1f, LineType.Continuous);
		line2.joins = Joins.Weld;

		line1.Draw();
		line2.Draw();
		
	}

	public static Vector3[] Convert(Rect rect)
	{
		Vector3 pos1 = new Vector3(rect.x, rect.y + rect.height, 1);
		Vector3 pos2 = new Vector3(rect.x + rect.width, rect.y, 1);

		return ConvertMore(new [] { pos1, pos2 });
	}

	public static Vector3[] ConvertMore(params Vector3[] points)
	{
		return points.Select(i => Convert(i)).ToArray();
	}

	public static Vector3 Convert(Vector3 tPos)
	{
		float x = tPos.x * Screen.width;
		float y = tPos.y * Screen.height;

		var pos1 = new Vector3(x, y, 1);
		return Camera.main.ScreenToWorldPoint(pos1);
	}
}
