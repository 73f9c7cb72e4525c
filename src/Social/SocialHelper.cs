using UnityEngine;

namespace Assets.Scripts.Social
{
    public static class SocialHelper
    {
        public static void ShowLeaderboardUI(bool authenticate)
        {
            Show(UnityEngine.Social.ShowLeaderboardUI, authenticate);
        }

        public static void ShowAchievementUI(bool authenticate)
        {
            Show(UnityEngine.Social.ShowAchievementsUI, authenticate);
        }

        /// <summary>
        /// Shows the UI when the local user is signed in; else, when authenticate, signs in first
        /// and shows it on success.
        /// </summary>
        static void Show(System.Action show, bool authenticate)
        {
            if (UnityEngine.Social.localUser.authenticated)
            {
                show();
            }
            else if (authenticate)
            {
                UnityEngine.Social.localUser.Authenticate(success =>
                {
                    if (success)
                    {
                        show();
                    }
                    else
                    {
                        Debug.Log("Sign-in failed");
                    }
                });
            }
        }
    }
}
