using UnityEngine;
using Umeng;

public class UmengManager : MonoBehaviour {
    
    /// <summary>
    /// Starts true because Awake already resumed, so a pause is due next.
    /// </summary>
    private bool isPause = true;
    
    void Awake() {
        DontDestroyOnLoad(transform.gameObject);

		Analytics.onResume(Analytics.AppKey, Analytics.ChannelId);
    }

    /// <summary>
    /// Alternates between pause and resume; a callback whose flag is not the one due, such as
    /// the not-paused one at startup, is skipped.
    /// </summary>
    void OnApplicationPause(bool pause) {
        if (pause != isPause) return;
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
