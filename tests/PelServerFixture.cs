using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the PEL stand-in on the port of the settings with records of the tests' own: for
    /// each service class name, key "k" reads "value of NAME".
    /// </summary>
    public sealed class PelServerFixture : IDisposable
    {
        public static readonly string[] Services =
        {
            "pel_list.PELLIST", "pel_login.PELLOGIN", "pel_manif.PELMANIF", "pel_manif_1.PELMANIF1",
            "pel_paral_ce.PELPARALCE", "pel_paral_de.PELPARALDE", "pel_paral_de1.PELPARALDE1",
            "pel_paral_in.PELPARALIN", "pel_paral_list_1.PELPARALLIST1", "pel_paral_se.PELPARALSE",
            "pel_paral_up.PELPARALUP", "pel_paral_vg.PELPARALVG", "pel_srv.PELSRV", "pel_status.PELTT",
            "pel_sur.PELSUR", "pel_tk.PELTK", "pel_tk_1.PELTK1", "pel_tk_box.PELTKBOX",
            "pel_tk_new.PELTKNEW", "pel_ver.PELVER", "pel_vg.PELVG", "pel_vg_01.PELVG01",
            "pel_vg_del.PELVGDEL", "pel_vg_in.PELVGIN", "pel_vg_up.PELVGUP",
        };

        readonly Process server;
        readonly string records = Path.GetTempFileName();

        public PelServerFixture()
        {
            ApplyAppConfigSettings();
            using (var w = new StreamWriter(records))
            {
                foreach (string s in Services)
                {
                    string name = s.Substring(s.IndexOf('.') + 1);
                    w.WriteLine(name + "\tk\tvalue of " + name);
                }
            }
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + records + "\" 9003")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The stand-in writes its first line once it listens.
            server.StandardOutput.ReadLine();
        }

        /// <summary>
        /// Mono reads applicationSettings only from the config of the entry assembly, and the test
        /// runner's domain has none: the values of the tests' App.config are applied to the
        /// settings here, as .NET Framework does by itself.
        /// </summary>
        static void ApplyAppConfigSettings()
        {
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/IXTALIA.Properties.Settings");
            var settings = (ApplicationSettingsBase)typeof(IXTALIA.pel_list.PELLIST).Assembly
                .GetType("IXTALIA.Properties.Settings").GetProperty("Default").GetValue(null);
            foreach (SettingElement setting in section.Settings)
            {
                settings[setting.Name] = setting.Value.ValueXml.InnerText;
            }
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
            File.Delete(records);
        }
    }
}
