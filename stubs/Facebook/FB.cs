// Plain stand-in for the Facebook SDK (a sign-in and share service), not the real SDK: init completes
// at once, and a share prints what would be posted and reports success.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public class ShareResult
    {
        public string Error;
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Action<ShareResult> callback)
        {
            Debug.Log("Facebook post: " + contentTitle + " - " + contentDescription + " " + contentURL);
            callback(new ShareResult());
        }
    }
}
