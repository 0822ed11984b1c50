// Stand-in for Prime31's Facebook social plug-in (headless sign-in): the device's Facebook account
// is the setting FB_ACCOUNT=<id>:<name> (an environment variable); without it there is none, so
// logins are cancelled and profile pictures never arrive. A test's own call
// (Facebook.SetSignedInUserForTest) may set a signed-in user. With an account, login succeeds as it
// and its own picture arrives as a blank Texture2D; logout ends the session. Every answer comes on
// a later frame (Engine.Later), never inside the call.
using System;
using UnityEngine;

namespace Prime31
{
    public class Facebook
    {
        private static readonly Facebook s_Instance = new Facebook();
        private static string s_AccountId;
        private static string s_AccountName;
        private static bool s_SessionValid;

        static Facebook()
        {
            Engine.Resetting += OnResetting;
            OnResetting();
        }

        public static Facebook instance { get { return s_Instance; } }

        /// <summary>
        /// Test-facing: makes a Facebook account (id, name) available and signed in, as if the person
        /// had logged in on the device. Pass null to remove it. Engine.Reset puts back the device's
        /// account (FB_ACCOUNT), so set it after the scene is built.
        /// </summary>
        public static void SetSignedInUserForTest(string id, string name)
        {
            s_AccountId = id;
            s_AccountName = id == null ? null : name;
            s_SessionValid = id != null;
        }

        public string userId { get { return s_SessionValid ? s_AccountId : null; } }

        public string userName { get { return s_SessionValid ? s_AccountName : null; } }

        /// <summary>Answers true on a later frame if the device has an account, false (cancelled) otherwise.</summary>
        public void login(Action<bool> completionHandler)
        {
            Engine.Later(() =>
            {
                s_SessionValid = s_AccountId != null;
                if (completionHandler != null)
                    completionHandler(s_SessionValid);
            });
        }

        public void logout()
        {
            s_SessionValid = false;
        }

        /// <summary>
        /// The signed-in user's own picture arrives on a later frame as a blank texture; any other
        /// picture (or with no one signed in) never arrives.
        /// </summary>
        public void fetchProfileImageForUserId(string userId, Action<Texture2D> completionHandler)
        {
            if (!s_SessionValid || userId == null || userId != s_AccountId || completionHandler == null)
                return;
            Engine.Later(() =>
            {
                if (s_SessionValid && userId == s_AccountId)
                    completionHandler(new Texture2D(50, 50));
            });
        }

        private static void OnResetting()
        {
            string[] account = (Environment.GetEnvironmentVariable("FB_ACCOUNT") ?? "").Split(new[] { ':' }, 2);
            s_AccountId = account[0].Length > 0 ? account[0] : null;
            s_AccountName = s_AccountId != null && account.Length > 1 ? account[1] : null;
            s_SessionValid = false;
        }
    }
}
