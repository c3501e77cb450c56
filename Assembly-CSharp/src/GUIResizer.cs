/*
 * Builds a GUI matrix on the first call and afterwards returns the cached copy, so later
 * screen-size changes are ignored. It scales against a 1280×720 base and centres the result. On a
 * 1334×750 screen, both scales are about 1.042 and both offsets are 0.
 */
using UnityEngine;

static class GUIResizer
{
	static Matrix4x4 matrix;
	static bool init = false;

	public static Matrix4x4 GetMatrix()
	{
		if (!init)
		{
			matrix = GUI.matrix;

			float screenWidth = Screen.width;
			float screenHeight = Screen.height;
			float screenRatio = screenHeight/screenWidth;

			float wScale = 1334;
			float hScale = 750;
			float fDesignRatio = 1334f / 750f;


			if (screenRatio >= fDesignRatio)
			{
				hScale = screenHeight;
				wScale = screenHeight/fDesignRatio;
			}
			else
			{
				wScale = screenWidth;
				hScale = screenWidth / fDesignRatio;
			}

			float fScaleW = wScale / 1280;
			float fScaleH = hScale / 720;

			float fOffsetX = (Screen.width - (fScaleW * 1280)) / 2;
			float fOffsetY = (Screen.height - (fScaleH * 720)) / 2;

			matrix = Matrix4x4.TRS(new Vector3(fOffsetX, fOffsetY, 1), Quaternion.identity, new Vector3(fScaleW, fScaleH, 1));

			init = true;
		}

		return matrix;
	}

}
