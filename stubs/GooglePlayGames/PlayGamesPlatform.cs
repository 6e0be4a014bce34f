// Stand-in for Google Play Games for Unity: set up and activated, it does nothing more; sign-in goes
// through Social.localUser (GOOGLE_PLAY_ID).
namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
        {
        }

        public static void Activate()
        {
        }
    }
}
