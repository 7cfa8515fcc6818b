/*
 * Checks the cross-cutting helpers through their public calls: settings stored per application
 * name, Crypto's round trip and its two kinds of refusal, language files with an English fallback,
 * and the cause chain PSException reports. Several tests share static state.
 * Settings.ApplicationName is set once in the static constructor and switched and restored inside
 * one test. The current language is also kept in those settings, so the language test puts English
 * back in a finally block.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Settings;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Security;
using Xunit;

namespace CrossCutting.Tests
{
    public class CrossCuttingTests
    {
        /// <summary>
        /// Runs before any test, so every Settings call is made under this application name; a test
        /// that switches the name must set it back before it ends.
        /// </summary>
        static CrossCuttingTests()
        {
            Settings.ApplicationName = "CrossCutting.Tests.exe";
        }

        [Fact]
        public void SettingsStoreKeepsValuesInItsFileAndFallsBackToTheDefault()
        {
            // A fresh GUID key cannot exist yet, so the first read must return the default.
            string key = "key" + Guid.NewGuid().ToString("N");
            Assert.Equal("default", Settings.GetValue(key, "default"));

            Settings.SetValue(key, "~\\Standard");
            // Under another application name the same key reads as absent, and switching back
            // finds the stored value again, so the test requires values to be kept separately for
            // each application name.
            Settings.ApplicationName = "Other.exe";
            Assert.Equal("default", Settings.GetValue(key, "default"));
            Settings.ApplicationName = "CrossCutting.Tests.exe";

            Assert.Equal("~\\Standard", Settings.GetValue(key, "default"));
        }

        [Fact]
        public void CryptoRoundTripsAndRefusesTextItDidNotMake()
        {
            Crypto crypto = new Crypto();
            string stored = crypto.Encrypt("pässword");

            Assert.NotEqual("pässword", stored);
            // A second Crypto instance must decrypt the text, so the test requires that the key
            // not belong to one instance.
            Assert.Equal("pässword", new Crypto().Decrypt(stored));
            // DataSettings reads "password" when the registry holds none.
            Assert.ThrowsAny<CryptographicException>(() => crypto.Decrypt("password"));
            // "password" is eight Base64 characters and decodes, so it must give a
            // CryptographicException; text that is not Base64 must give a FormatException instead.
            Assert.Throws<FormatException>(() => crypto.Decrypt("not base64!"));
        }

        [Fact]
        public void LanguageReadsTheCurrentLanguageFileAndFallsBackToEnglishText()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Only a Spanish file exists, and it holds Caption_OK alone, so Caption_Cancel must
            // come from the English text.
            File.WriteAllText(Path.Combine(folder, "Language.es"), "<Language><Caption_OK>Aceptar</Caption_OK></Language>");
            try
            {
                Localization.SetCurrentLanguage(PSLanguage.Spanish);
                Assert.Equal("es", Settings.GetValue("currentLanguage", "en"));
                Assert.Equal("es", Localization.GetCurrentCulture().Name);

                Language.Path = folder;
                Assert.Equal("Aceptar", Language.Caption_OK);
                Assert.Equal("Cancel", Language.Caption_Cancel);

                // Portuguese has no file in the folder, so even Caption_OK falls back to English.
                Localization.SetCurrentLanguage(PSLanguage.Portugues);
                Assert.Equal("OK", Language.Caption_OK);
            }
            finally
            {
                // Puts English back for the tests that follow, because the language choice is read
                // from the shared settings.
                Localization.SetCurrentLanguage(PSLanguage.English);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CompleteMessageJoinsEveryCause()
        {
            // A three-deep chain: the expected result joins each message, outermost first, with ",
            // ", and null must give an empty string.
            Exception error = new PSException(4000, "A", new InvalidOperationException("B", new Exception("C")));

            Assert.Equal("A, B, C", PSException.CompleteMessage(error));
            Assert.Equal(string.Empty, PSException.CompleteMessage(null));
        }
    }
}
