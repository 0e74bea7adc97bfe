using UnityEngine;

/// <summary>
/// On the loading page: shows the progress of the scene load on its bar.
/// </summary>
public class ProgressBar : MonoBehaviour
{
	public static ProgressBar Instance;
	public AsyncOperation AsyncOperationObj;
	public UnityEngine.UI.Image Bar;

	void Awake ()
	{
		Instance = this;
	}

	void Update ()
	{
		if (AsyncOperationObj != null) {
			Bar.fillAmount = AsyncOperationObj.progress;
		}
	}
}
