// Stand-in for AxAcroPDFLib.AxAcroPDF, the Windows Forms wrapper (AxHost) of the Adobe Acrobat
// Reader ActiveX control. Acrobat Reader is a host program that cannot be had here and COM does
// not run under Mono, so this is a plain Control: LoadFile takes the file and the control shows
// its name in place of the document.
using System.IO;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Control
    {
        /// <summary>
        /// ファイルを読み込む（ファイルが無い時は false）
        /// </summary>
        public virtual bool LoadFile(string fileName)
        {
            Text = fileName;
            Invalidate();
            return File.Exists(fileName);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
        }
    }
}
