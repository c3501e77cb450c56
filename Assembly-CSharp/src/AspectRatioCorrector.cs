/*
 * Fits a GUI element laid out for 1334×750 onto the real screen. Awake saves the starting scale,
 * position and text height, then calls ChangeTransform. ChangeTransform scales the element to the
 * largest area of the design's shape that fits, and steps the font size until the text's share of
 * the screen height is back at its saved value. Unless onlyAspect is set, it also moves the
 * element into that area.
 */
using UnityEngine;

public class AspectRatioCorrector : MonoBehaviour
{
	static float DesignWidth = 1334f;
	static float DesignHeight = 750f;
	static float WantedAspectRatio = DesignWidth / DesignHeight;

	public bool onlyAspect = false;

	// Use this for initialization
	void Awake()
	{
		originalScale = transform.localScale;
		originalPos = transform.position;

		lastScreenSize.x = Screen.width;
		lastScreenSize.y = Screen.height;

		if (guiText)
		{
			originalFontRectRatio = guiText.GetScreenRect().height / DesignHeight;
		}
				

		ChangeTransform();

	}

	void ChangeTransform()
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;

		float screenRatio = screenHeight / screenWidth;

		float wScale = DesignWidth;
		float hScale = DesignHeight;

		float xOffsetRatio = 0;
		float yOffsetRatio = 0;

		Vector3 newScale = transform.localScale;

		// For example, a 1024×768 screen has a ratio of 0.75, above 750/1334 ≈ 0.562. So wScale =
		// 1024, hScale ≈ 576, yOffsetRatio ≈ 0.125, and the y scale becomes about 0.75 of the
		// original.
		if(screenRatio > DesignHeight / DesignWidth)
		{
			wScale = screenWidth;
			hScale = screenWidth * (DesignHeight / DesignWidth);
		}
		else
		{
			hScale = screenHeight;
			wScale = screenHeight / (DesignHeight / DesignWidth);
		}

		xOffsetRatio = (screenWidth - wScale)/(screenWidth) / 2 ;
		yOffsetRatio = (screenHeight - hScale) / screenHeight / 2;

		newScale.x = originalScale.x * wScale / screenWidth;
		newScale.y = originalScale.y * hScale / screenHeight;

		transform.localScale = newScale;

		int fontDir = 1;

		if(guiText){
			
			bool largerThanOriginal = false;

			if(guiText.GetScreenRect().height / Screen.height > originalFontRectRatio){
				// A negative step shrinks the font when the text is already taller than its saved
				// share. The loop stops once the share, rounded to four decimals, reaches or
				// crosses the saved one.
				fontDir = -1;
			}
			else{
				fontDir = 1;
			}

			while(!largerThanOriginal){
				Rect hitboxR = guiText.GetScreenRect();
				
				if(fontDir > 0 && Mathf.Round((hitboxR.height / Screen.height) * 10000) >= Mathf.Round(originalFontRectRatio * 10000)){
					largerThanOriginal = true;
				}
				else{
					if(fontDir < 0){
						if(Mathf.Round((hitboxR.height / Screen.height) * 10000) <= Mathf.Round(originalFontRectRatio * 10000)){
							largerThanOriginal = true;
						}
						else{
							largerThanOriginal = false;
						}
					}
					else{
						largerThanOriginal = false;
					}
				}


				if(!largerThanOriginal)
					guiText.fontSize = guiText.fontSize + fontDir;
			}
			
		}

		if (!onlyAspect)
		{
			Vector3 newPos = Vector3.zero;
			newPos.x = originalPos.x * wScale / Screen.width + xOffsetRatio;
			newPos.y = originalPos.y * hScale / Screen.height + yOffsetRatio;

			transform.position = newPos;
		}

	}


	float originalFontRectRatio = 1;
	Vector3 originalScale;
	Vector3 originalPos;
	Vector2 lastScreenSize;
}
