/*
 * On start, initializes analytics with a fixed key and channel, enables logging, and starts a
 * level.
 */
using UnityEngine;
using Umeng;

public class Example : MonoBehaviour {
    void Start() {
        //统计App
        Analytics.StartWithAppKeyAndChannelId("app key", "App Store");
        Analytics.SetLogEnabled(true);

        //统计游戏关卡(需使用GA统计)
        GA.StartLevel("your level name");
    }
}
