using System;
using Xunit;

namespace dalsavan.Tests
{
    /// <summary>
    /// The settings that Form1 saves at exit (Form1.3.cs) and loads at start (Form1.2.cs).
    /// </summary>
    public class SettingsTests
    {
        // Runs in its own AppDomain, so Settings.Default there is a new instance that reads the
        // saved file (Mono names the file after the domain, so both domains share one name).
        public class Session : MarshalByRefObject
        {
            public void Save(string nom, double pixel)
            {
                dalsavan.Properties.Settings.Default.ESHEL_NOM = nom;
                dalsavan.Properties.Settings.Default.ESHEL_PIXEL = pixel;
                dalsavan.Properties.Settings.Default.Save();
            }

            public string Load()
            {
                return dalsavan.Properties.Settings.Default.ESHEL_NOM + "|" + dalsavan.Properties.Settings.Default.ESHEL_PIXEL.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        private static string InNewSession(Func<Session, string> run)
        {
            AppDomain d = AppDomain.CreateDomain("dalsavan.SettingsTests", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                return run((Session)d.CreateInstanceAndUnwrap(typeof(Session).Assembly.FullName, typeof(Session).FullName));
            }
            finally
            {
                AppDomain.Unload(d);
            }
        }

        [Fact]
        public void A_saved_setting_is_read_back_by_the_next_session()
        {
            string nom = Guid.NewGuid().ToString("N");
            double pixel = new Random().Next(1, 1000) / 10.0;

            InNewSession(s => { s.Save(nom, pixel); return null; });

            Assert.Equal(nom + "|" + pixel.ToString(System.Globalization.CultureInfo.InvariantCulture), InNewSession(s => s.Load()));
        }
    }
}
