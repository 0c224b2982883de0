// Stand-in for the app's Android side that shows ads (com.unity3d.player.UnityPlayer and its
// current activity). No ad is shown: each call is recorded, and a rewarded video answers as the
// Java side does when one is watched to its end.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static readonly AdActivity currentActivity = new AdActivity();
    }

    public class AdActivity
    {
        /// <summary>Each call, as its method name followed by its arguments.</summary>
        public readonly List<string> calls = new List<string>();

        /// <summary>Rewarded video: on its end the Java side messages AndroidObj with the type's index.</summary>
        public void GameVideo1(string index)
        {
            calls.Add("GameVideo1 " + index);
            GameObject.Find("AndroidObj").SendMessage("AdSuccessCallBack", index);
        }

        public void ChaPing() => calls.Add("ChaPing");
        public void KeFu() => calls.Add("KeFu");
        public void MoreGame() => calls.Add("MoreGame");
        public void Quit() => calls.Add("Quit");
        public void YinSi() => calls.Add("YinSi");
    }
}
