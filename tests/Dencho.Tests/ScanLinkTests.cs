using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Dencho.Tests
{
    public class ScanLinkTests
    {
        /// <summary>
        /// ImageConnectionsForHome.exe, started from the output folder with a scan result file as
        /// ScanSnap starts it, moves the two listed images into its TempDirectory and sends them
        /// on the pipe "Dencho", where the register screen of a started frmMain opens each in a
        /// tab. The helper's "FindWindow Failed" box (no ScanSnap here) stays in its own process,
        /// which is killed.
        /// </summary>
        [Fact]
        public void ScanResultFile_HelperMovesFiles_RegisterOpensTabs()
        {
            TestEnv.NewDatabase();
            clsCommon.RestrictionMode = false;
            string dir = TestEnv.NewFolder();
            string[] names = { "scan1-" + Guid.NewGuid().ToString("N") + ".png", "scan2-" + Guid.NewGuid().ToString("N") + ".png" };
            foreach (string name in names)
            {
                using (var bmp = new Bitmap(200, 100))
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.DrawString(name, SystemFonts.DefaultFont, Brushes.Black, 10, 40);
                    bmp.Save(Path.Combine(dir, name));
                }
            }
            string ini = Path.Combine(dir, "result.ini");
            File.WriteAllText(ini, "[FILES]\nFileCount=2\nFile1=" + Path.Combine(dir, names[0]) + "\nFile2=" + Path.Combine(dir, names[1]) + "\n");
            string temp = Path.Combine(Path.GetTempPath(), "ImageConnectionsForHome");

            var main = new frmMain();
            main.Show();
            var tab = Ui.Find<TabControl>(main.MdiChildren.OfType<frmRegister>().Single(), "tabRegist");
            Process helper = Process.Start("ImageConnectionsForHome.exe", "\"" + ini + "\"");
            try
            {
                for (int i = 0; i < 600 && tab.TabPages.Count < 2; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Equal(names, new[] { tab.TabPages[0].Text, tab.TabPages[1].Text });
                Assert.False(File.Exists(ini));
                foreach (string name in names)
                {
                    Assert.False(File.Exists(Path.Combine(dir, name)));
                    Assert.True(File.Exists(Path.Combine(temp, name)));
                }
            }
            finally
            {
                helper.Kill();
                main.Close();
                foreach (string name in names)
                {
                    File.Delete(Path.Combine(temp, name));
                }
            }
        }

        /// <summary>
        /// The helper's start reserves the scanner. FindWindow finds no ScanSnap Manager here, so
        /// the reservation stops at "FindWindow Failed": no reserve command is sent after it.
        /// </summary>
        [Fact]
        public void Reserve_ManagerNotFound_SendsNoCommand()
        {
            // As the helper's Main does: ShowInTaskbar set first keeps Load from recreating the window.
            var form = new ImageConnectionsForHome.FormImageConnections { ShowInTaskbar = false };
            using (var ans = new Ui.Answerer())
            {
                try
                {
                    form.Show();
                    Assert.Equal(new[] { "Image Connections:FindWindow Failed" }, ans.Messages);
                    Assert.False(form.ReserveCommandSuccess);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
