/*
 * On wake, picks a child camera by screen height (and by width at 1024 tall), deactivates every
 * child, reactivates the chosen one and makes it current. Heights 480 and 960 share one camera;
 * any other height leaves the children unchanged.
 */
using UnityEngine;

public class CameraSelect : MonoBehaviour
{
	private void Awake()
	{
		GameObject selected = null;
		if (Screen.height == 854)
		{
			selected = base.transform.FindChild("camera480854").gameObject;
		}
		else if (Screen.height == 800)
		{
			selected = base.transform.FindChild("camera480800").gameObject;
		}
		else if (Screen.height == 480)
		{
			selected = base.transform.FindChild("camera320480").gameObject;
		}
		else if (Screen.height == 960)
		{
			selected = base.transform.FindChild("camera320480").gameObject;
		}
		else if (Screen.height == 1024)
		{
			if (Screen.width == 600)
			{
				selected = base.transform.FindChild("camera6001024").gameObject;
			}
			else
			{
				selected = base.transform.FindChild("camera7681024").gameObject;
			}
		}
		// Turning every child off first leaves only the chosen camera active.
		if (selected != null)
		{
			for (int i = 0; i < base.transform.GetChildCount(); i++)
			{
				GameObject child = base.transform.GetChild(i).gameObject;
				child.SetActiveRecursively(false);
			}
			selected.SetActiveRecursively(true);
			Camera.SetupCurrent(selected.GetComponent<Camera>());
		}
	}
}
