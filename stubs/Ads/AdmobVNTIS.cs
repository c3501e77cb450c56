// Stand-in for the AdMob banner plug-in, an ad service not rebuilt here: it keeps the banner's state and says each call with Debug.Log.
using System.Linq;
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public enum Rules { ALIGN_PARENT_LEFT, CENTER_VERTICAL, ALIGN_PARENT_BOTTOM }

	public bool bannerShown;
	public float marginLeft, marginTop;
	public Rules[] rules = new Rules[0];

	public void showBanner()
	{
		bannerShown = true;
		Debug.Log("banner shown");
	}

	public void hideBanner()
	{
		bannerShown = false;
		Debug.Log("banner hidden");
	}

	public void setMargins(float left, float top)
	{
		marginLeft = left;
		marginTop = top;
		Debug.Log("banner margins " + left + " " + top);
	}

	public void setRules(Rules[] rules, int count)
	{
		this.rules = rules.Take(count).ToArray();
		Debug.Log("banner rules " + string.Join(" ", this.rules));
	}
}
