/*
 * Puts the current Android activity into immersive-sticky full screen by setting the decor view's
 * system UI flags on the UI thread. Each activity it handles is kept in a static list, so
 * ContainsCurrentActivity can tell whether the current one has already been set up. Clear empties
 * that list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
    /// <summary>
    /// Android's immersive-sticky full-screen mode, set on each activity it is given.
    /// </summary>
    public static class AndroidImmersiveMode
    {
        // View.SYSTEM_UI_FLAG_* values
        private const int LAYOUT_STABLE = 0x100;
        private const int LAYOUT_HIDE_NAVIGATION = 0x200;
        private const int LAYOUT_FULLSCREEN = 0x400;
        private const int HIDE_NAVIGATION = 0x2;
        private const int FULLSCREEN = 0x4;
        private const int IMMERSIVE_STICKY = 0x1000;

        /// <summary>
        /// Holds every activity passed to AddCurrentActivity since the last Clear. Duplicates are
        /// not filtered out.
        /// </summary>
        private static List<AndroidJavaObject> s_m_activities = new List<AndroidJavaObject>();

        /// <summary>
        /// Sets the flags on the current activity's decor view, on the UI thread, and remembers the
        /// activity.
        /// </summary>
        public static void AddCurrentActivity()
        {
            AndroidJavaObject activity = GetCurrentActivity();
            // The lambda captures the activity and runs later on Android's UI thread.
            activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                AndroidJavaObject decorView = activity.Call<AndroidJavaObject>("getWindow").Call<AndroidJavaObject>("getDecorView");
                // The OR of the six flags is 0x100 | 0x200 | 0x400 | 0x1000 | 0x2 | 0x4 = 0x1706.
                decorView.Call("setSystemUiVisibility", LAYOUT_STABLE | LAYOUT_HIDE_NAVIGATION | LAYOUT_FULLSCREEN | HIDE_NAVIGATION | FULLSCREEN | IMMERSIVE_STICKY);
            }));
            // The activity is recorded right after the runnable is posted, without waiting for it
            // to run.
            s_m_activities.Add(activity);
        }

        public static bool ContainsCurrentActivity()
        {
            AndroidJavaObject activity = GetCurrentActivity();
            // Activities are compared through Java's equals rather than by C# reference, because
            // each lookup returns its own wrapper object.
            return s_m_activities.Exists(known => known.Call<bool>("equals", activity));
        }

        public static void Clear()
        {
            s_m_activities.Clear();
        }

        private static AndroidJavaObject GetCurrentActivity()
        {
            // Only the UnityPlayer class wrapper is disposed here; the returned activity object is
            // not.
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                return unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }
    }
}
