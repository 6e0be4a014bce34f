// Stand-in for I2 Localization (Inter Illusion): the language that the game's texts are shown in.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage;
    }
}
