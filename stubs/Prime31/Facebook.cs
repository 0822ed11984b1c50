// Stand-in for Prime31's Facebook social plug-in (headless sign-in): no one is signed in, so logins
// are cancelled and profile pictures never arrive. Only a test's own call
// (Facebook.SetSignedInUserForTest) may set a signed-in user; then login succeeds and that user's
// picture arrives as a blank Texture2D. Every answer comes on a later frame (from Engine.Frame),
// never inside the call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class Facebook
    {
        private class Pending
        {
            public Action Deliver;
            public int IssuedAtFrame;
        }

        private static readonly Facebook s_Instance = new Facebook();
        private static readonly List<Pending> s_Pending = new List<Pending>();
        private static bool s_Hooked;
        private static string s_AccountId;
        private static string s_AccountName;
        private static bool s_SessionValid;

        public static Facebook instance { get { Hook(); return s_Instance; } }

        /// <summary>
        /// Test-facing: makes a Facebook account (id, name) available and signed in, as if the person
        /// had logged in on the device. Pass null to remove it. Engine.Reset removes it too, so set it
        /// after the scene is built.
        /// </summary>
        public static void SetSignedInUserForTest(string id, string name)
        {
            Hook();
            s_AccountId = id;
            s_AccountName = id == null ? null : name;
            s_SessionValid = id != null;
        }

        /// <summary>Test-facing: the id of the account a test set, or null.</summary>
        public static string SignedInUser { get { return s_AccountId; } }

        public string userId { get { return s_SessionValid ? s_AccountId : null; } }

        public string userName { get { return s_SessionValid ? s_AccountName : null; } }

        public bool isSessionValid()
        {
            return s_SessionValid;
        }

        /// <summary>Answers true on a later frame if a test set an account, false (cancelled) otherwise.</summary>
        public void login(Action<bool> completionHandler)
        {
            Defer(() =>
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
            Defer(() =>
            {
                if (s_SessionValid && userId == s_AccountId)
                    completionHandler(new Texture2D(50, 50));
            });
        }

        private static void Defer(Action deliver)
        {
            Hook();
            s_Pending.Add(new Pending { Deliver = deliver, IssuedAtFrame = Time.frameCount });
        }

        private static void Hook()
        {
            if (s_Hooked)
                return;
            s_Hooked = true;
            Engine.Frame += OnFrame;
            Engine.Resetting += OnResetting;
        }

        private static void OnFrame()
        {
            int frame = Time.frameCount;
            List<Pending> due = s_Pending.FindAll(p => p.IssuedAtFrame < frame);
            s_Pending.RemoveAll(p => p.IssuedAtFrame < frame);
            foreach (Pending p in due)
                p.Deliver();
        }

        private static void OnResetting()
        {
            s_Pending.Clear();
            s_AccountId = null;
            s_AccountName = null;
            s_SessionValid = false;
        }
    }
}
