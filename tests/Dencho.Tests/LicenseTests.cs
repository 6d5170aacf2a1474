using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Dencho.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// With the licence server refusing, OK says so in a message box (closed here by a timer
        /// that finds it in Application.OpenForms), the dialog stays open and no key is written.
        /// </summary>
        [Fact]
        public void RefusedAuthentication_SaysSoStaysOpenWritesNoKey()
        {
            Directory.SetCurrentDirectory(TestEnv.NewFolder());
            using (var dlg = new ライセンス認証.dlgLicense { EmailAddress = "user@example.com" })
            using (var timer = new Timer { Interval = 100 })
            {
                string strCaption = null;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f != dlg) { strCaption = f.Text; timer.Stop(); f.Close(); return; }
                };
                dlg.Show();
                timer.Start();
                ((Button)dlg.Controls["btnOk"]).PerformClick();

                Assert.Equal("エラー", strCaption);
                Assert.True(dlg.Visible);
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                Assert.False(File.Exists("AuthenticationKey.md5"));
            }
            Directory.SetCurrentDirectory(TestEnv.BinDir);
        }
    }
}
