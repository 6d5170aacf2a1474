using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using PdfSharp.Drawing;
using Xunit;
using 情報抽出;

namespace Dencho.Tests
{
    public class OcrAndPdfTests
    {
        /// <summary>A one-page PDF written by PDFsharp, with a user password when one is given.</summary>
        private static byte[] MakePdf(string strPassword)
        {
            var doc = new PdfSharp.Pdf.PdfDocument();
            using (var gfx = XGraphics.FromPdfPage(doc.AddPage()))
                gfx.DrawRectangle(XBrushes.Black, 50, 50, 200, 100);
            if (strPassword != null) doc.SecuritySettings.UserPassword = strPassword;
            var ms = new MemoryStream();
            doc.Save(ms);
            return ms.ToArray();
        }

        /// <summary>Two words far apart on the upper row and one on the lower row, in large IPA Gothic.</summary>
        private static Bitmap DrawText()
        {
            var bmp = new Bitmap(1200, 400);
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font("IPAGothic", 48))
            {
                g.Clear(Color.White);
                g.DrawString("請求書", font, Brushes.Black, 40, 40);
                g.DrawString("御中", font, Brushes.Black, 800, 40);
                g.DrawString("合計金額", font, Brushes.Black, 40, 220);
            }
            return bmp;
        }

        /// <summary>The CRLF-separated lines of a text, without the spaces and tabs between words.</summary>
        private static string[] Rows(string strText)
        {
            return strText.Split(new[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Replace(" ", "").Replace("\t", "")).Where(s => s != "").ToArray();
        }

        /// <summary>
        /// Only a PDF with a password counts as encrypted (a file that is no PDF does not), and it
        /// opens with its password and not with another.
        /// </summary>
        [Fact]
        public void EncryptedPdf_IsDetectedAndOpensOnlyWithItsPassword()
        {
            byte[] bytEncrypted = MakePdf("abc");

            Assert.False(clsCommon.IsEncryptionPdf(MakePdf(null)));
            Assert.False(clsCommon.IsEncryptionPdf(Encoding.ASCII.GetBytes("no pdf")));
            Assert.True(clsCommon.IsEncryptionPdf(bytEncrypted));
            Assert.True(clsCommon.CheckPdfPassword(bytEncrypted, "abc"));
            Assert.False(clsCommon.CheckPdfPassword(bytEncrypted, "xyz"));
        }

        /// <summary>
        /// The password dialog opens (its close button removed through USER32), says a missing
        /// password is wrong, and OK accepts the right password only.
        /// </summary>
        [Fact]
        public void PdfPasswordDialog_OpensAndOkAcceptsOnlyTheRightPassword()
        {
            byte[] bytPdf = MakePdf("abc");
            using (var dlg = new dlgPdfPassword())
            {
                dlg.Show();
                Assert.False(dlg.CheckPdfPassword(bytPdf, ""));
                Assert.Equal("パスワードが違います。", dlg.Message);

                var btnOk = (Button)dlg.Controls.Find("btnOk", true)[0];
                dlg.Password = "xyz";
                btnOk.PerformClick();
                Assert.Equal(DialogResult.None, dlg.DialogResult);
                dlg.Password = "abc";
                btnOk.PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                dlg.Close();
            }
        }

        /// <summary>Tesseract reads the Japanese rows, one CRLF line each.</summary>
        [Fact]
        public void TesseractOcr_ReadsJapaneseRowsAsCrLfLines()
        {
            Directory.SetCurrentDirectory(TestEnv.BinDir);
            string strText = new clsTesseractOcrOperator().RecognizeText(DrawText());

            Assert.Equal(new[] { "請求書御中", "合計金額" }, Rows(strText));
        }

        /// <summary>
        /// Both overloads free their engine, so repeated calls do not each keep the Japanese data
        /// (tens of MB) loaded.
        /// </summary>
        [Fact]
        public void TesseractOcr_FreesItsEngineOnEveryCall()
        {
            Directory.SetCurrentDirectory(TestEnv.BinDir);
            var ocr = new clsTesseractOcrOperator();
            Bitmap bmp = DrawText();
            string strPath = Path.Combine(TestEnv.NewFolder(), "text.png");
            bmp.Save(strPath, System.Drawing.Imaging.ImageFormat.Png);
            ocr.RecognizeText(bmp);
            ocr.RecognizeText(strPath);
            long lngBefore = System.Diagnostics.Process.GetCurrentProcess().WorkingSet64;

            for (int i = 0; i < 2; i++)
            {
                ocr.RecognizeText(bmp);
                ocr.RecognizeText(strPath);
            }

            Assert.True(System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 - lngBefore < 30 * 1024 * 1024);
        }

        /// <summary>
        /// The Windows OCR path (snapshot, recognition, GetLines) reads the Japanese words, and
        /// GetLines puts the two words of the upper row on one line and the lower row on the next.
        /// </summary>
        [Fact]
        public async Task WindowsOcr_GetLinesPutsEachRowOnItsOwnLine()
        {
            var ocr = new clsWindowsOcrOperator();
            string strText = ocr.GetLines(await ocr.RecognizeText(await ocr.GetSoftwareSnapShot(DrawText())));

            Assert.Equal(new[] { "請求書御中", "合計金額" }, Rows(strText));
        }
    }
}
