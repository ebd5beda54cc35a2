// Stand-in for Smart Localization (a Unity asset no registry serves): system language from CultureInfo.
using System.Globalization;
namespace SmartLocalization
{
	public class LanguageManager
	{
		public static LanguageManager Instance { get; } = new LanguageManager();
		public string currentLanguage { get; private set; }
		// Not a scene object here: it outlives every scene load as it is.
		public static void SetDontDestroyOnLoad() { }
		public string GetSystemLanguageEnglishName()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;
			return (culture.IsNeutralCulture || culture.Parent.Equals(CultureInfo.InvariantCulture) ? culture : culture.Parent).EnglishName;
		}
		public void ChangeLanguage(string languageCode) => currentLanguage = languageCode;
	}
}
