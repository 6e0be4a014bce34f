// Stand-in for the Facebook SDK for Unity: the login signs in the account that FB_USER_ID names, else it is refused.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface ILoginResult
    {
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken;
        public string UserId;
    }

    public static class FB
    {
        public static bool IsInitialized;
        public static bool IsLoggedIn;

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp()
        {
        }

        /// <summary>
        /// Permissions are ignored and the callback runs at once, without the login dialog that the
        /// SDK shows.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
        {
            string userId = Environment.GetEnvironmentVariable("FB_USER_ID");
            IsLoggedIn = !string.IsNullOrEmpty(userId);
            AccessToken.CurrentAccessToken = IsLoggedIn ? new AccessToken { UserId = userId } : null;
            callback(new LoginResult());
        }

        class LoginResult : ILoginResult
        {
        }
    }
}
