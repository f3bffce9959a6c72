using UnityEngine;
using Umeng;

public class UmengManager : MonoBehaviour {
    
    /// <summary>
    /// Starts true because Awake already resumed, so the first pause callback pauses.
    /// </summary>
    private bool isPause = true;
    
    void Awake() {
        DontDestroyOnLoad(transform.gameObject);

		Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
    }

    /// <summary>
    /// Unity's pause flag is not read. Each call simply alternates between pause and resume.
    /// </summary>
    void OnApplicationPause() {
        if (isPause)
        {
            Analytics.onPause();
        }
        else
        {
			Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
        }
        isPause = !isPause;
    }

	void OnApplicationQuit()
	{
		Analytics.onKillProcess ();
	}
}
