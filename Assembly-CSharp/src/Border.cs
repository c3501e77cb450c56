using UnityEngine;
using Vectrosity;

public class Border : MonoBehaviour
{
	/// <summary>
	/// True to need refresh.
	/// </summary>
	private bool needsRefresh;
	/// <summary>
	/// Minimum width of the line
	/// </summary>
	public float minWidth;
	/// <summary>
	/// Rectangle of the line
	/// </summary>
	private Rect rectangle;
	/// <summary>
	/// Old position of the line
	/// </summary>
	private Vector3 oldPos;
	/// <summary>
	/// True to disabled
	/// </summary>
	private bool disabled;
	/// <summary>
	/// Border transform
	/// </summary>
	private Transform correctedTransform;
	/// <summary>
	/// Line to draw around GUI elements.
	/// </summary>
	private VectorLine line;

	// Use this for initialization
	void Start()
	{
		// Helper transform created here is not parented to a camera.
		correctedTransform = new GameObject().transform;
		VectorLine.SetCamera();
	}

	void OnEnable()
	{
		disabled = false;
		needsRefresh = true;
	}

	void OnDisable()
	{
		disabled = true;
		// Disabling destroys the line; OnEnable triggers a rebuild on the next LateUpdate.
		VectorLine.Destroy(ref line);
	}

	public void Refresh()
	{
		float EXPAND = 0.0f;
		if (guiText)
		{
			// Text borders get a 0.025 margin in viewport units on each side.
			EXPAND = 0.025f;
			rectangle = guiText.GetScreenRect();
		}
		else
		{
			rectangle = guiTexture.GetScreenRect();
		}

		// minWidth is a fraction of screen width; narrower rectangles widen around their centre.
		float minW = minWidth * Screen.width;
		if (rectangle.width < minW)
		{
			Vector3 c = rectangle.center;
			rectangle.xMin = c.x - minW / 2f;
			rectangle.xMax = c.x + minW / 2f;
		}

		var topLeft = FlagConnector.Convert(new Vector3(
			rectangle.xMin / Screen.width - EXPAND,
			rectangle.yMin / Screen.height - EXPAND));
		var topRight = FlagConnector.Convert(new Vector3(
			rectangle.xMax / Screen.width + EXPAND,
			rectangle.yMin / Screen.height - EXPAND));
		var bottomRight = FlagConnector.Convert(new Vector3(
			rectangle.xMax / Screen.width + EXPAND,
			rectangle.yMax / Screen.height + EXPAND));
		var bottomLeft = FlagConnector.Convert(new Vector3(
			rectangle.xMin / Screen.width - EXPAND,
			rectangle.yMax / Screen.height + EXPAND));

		if (line != null)
		{
			// The old line is destroyed before replacement so one object remains.
			VectorLine.Destroy(ref line);
		}

		// The last point repeats the first to close the rectangle.
		line = new VectorLine("Shadow", new[] { topLeft, topRight, bottomRight, bottomLeft, topLeft }, null,
			0.01f, LineType.Continuous);
		
		line.joins = Joins.Weld;
		oldPos = transform.position;
	}

	public Rect Rectangle
	{
		get { return rectangle; }
	}

	// Update is called once per frame
	void LateUpdate()
	{
		// Refresh is deferred to LateUpdate, so the GUI rect is read after the frame's layout has
		// settled.
		if (needsRefresh)
		{
			needsRefresh = false;
			Refresh();
		}

		if (!disabled)
		{
			if (transform.position != oldPos)
			{
				// A moved element hides its border until a refresh rebuilds it.
				line.active = false;
			}

			line.Draw();
		}
	}
}
