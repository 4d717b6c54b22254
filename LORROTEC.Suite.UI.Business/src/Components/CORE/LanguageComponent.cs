/*
 * Translates between the Language enum and the culture name strings used for mobile apps, and
 * falls back to English for anything unlisted. GetSupportedCulture combines both directions to
 * turn any culture name into a supported CultureInfo.
 */
namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    using LORROTEC.Suite.Common.Enums;
    using System.Globalization;

    /// <summary>
    /// Klasa do obsługi różnic w kodowaniu języka użytkownika aplikacji mobilnych
    /// </summary>
    public class LanguageComponent
    {
        /// <summary>
        /// Get culture code for the given language
        /// </summary>
        /// <param name="language">The ID of concrete language</param>
        /// <returns>CultureCode for APP mobile</returns>
        public static string GetCultureCode(Language language)
        {
            switch(language)
            {
                case Language.Polish:
                    {
                        return "pl-PL";
                    }
                case Language.Russian:
                    {
                        // GetIdLanguage accepts this casing as well as "ru-RU", so the Russian
                        // code maps back to Russian.
                        return "rU-RU";
                    }
                case Language.Spanish:
                    {
                        return "es-ES";
                    }
                case Language.Serbian:
                    {
                        return "sr-Latn-RS";
                    }
                case Language.French:
                    {
                        return "fr-FR";
                    }

                default:
                    {
                        // English and any language not listed above both map to en-GB.
                        return "en-GB"; //default culture
                    }
            }

        }

        public static CultureInfo GetSupportedCulture(string cultureName)
        {
            // The name is sent through the Language enum, so an unsupported name such as "de-DE"
            // becomes English and then "en-GB".
            return new CultureInfo(LanguageComponent.GetCultureCode(LanguageComponent.GetIdLanguage(cultureName)));
        }

        public static Language GetIdLanguage(string cultureCode)
        {
            // Matching is exact and case-sensitive: "pl" or "PL-pl" map to English.
            switch (cultureCode)
            {
                case "pl-PL":
                    {
                        return Language.Polish;
                    }
                case "ru-RU":
                case "rU-RU":
                    {
                        return Language.Russian;
                    }
                case "es-ES":
                    {
                        return Language.Spanish;
                    }
                case "sr-Latn-RS":
                    {
                        return Language.Serbian;
                    }
                case "fr-FR":
                    {
                        return Language.French;
                    }

                default:
                    {
                        return Language.English;
                    }
            }
        }
    }
}
