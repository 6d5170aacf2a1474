/*
 * Renders every page of an in-memory PDF to an image, shows the images stacked in a scrolling
 * panel, and prints the same images on demand. The PictureBoxes display the Image objects held in
 * m_lstPage, printing walks that list with m_intPrintPage, and closing disposes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
using PdfiumViewer;

namespace Dencho
{
  /// <summary>
  /// PDF表示・印刷ダイアログ
  /// </summary>
  public partial class dlgPdfViewer : Form
  {
    #region 変数
    /// <summary>
    /// 描画したページ画像(1pt = 1px)
    /// </summary>
    private List<Image> m_lstPage = new List<Image>();

    /// <summary>
    /// 次に印刷するページ番号
    /// </summary>
    private int m_intPrintPage = 0;
    #endregion

    /// <summary>
    /// PDFを開けた時true。パスワード入力がキャンセルされたか、開けなかった時はfalse(表示しないこと)。
    /// </summary>
    public bool PaswordSuccess { get; private set; }

    /// <summary>
    /// dlgPdfViewerのコンストラクタ
    /// PDFを開き(暗号化されていればパスワードを入力させ)、全ページを表示します。
    /// </summary>
    /// <param name="bytPdf">PDFファイルのデータ</param>
    public dlgPdfViewer(byte[] bytPdf)
    {
      InitializeComponent();

      string strPassword = "";
      using (dlgPdfPassword dlg = new dlgPdfPassword())
      {
        // まず空のパスワードで試し、開けない時だけパスワードを入力させます。
        if (!dlg.CheckPdfPassword(bytPdf, ""))
        {
          dlg.Message = "PDFはパスワードで保護されています。";
          // Cancelling returns with no pages loaded and PaswordSuccess left false.
          if (dlg.ShowDialog() != DialogResult.OK) return;
          strPassword = dlg.Password;
        }
      }

      try
      {
        using (MemoryStream ms = new MemoryStream(bytPdf))
        using (PdfDocument pdf = PdfDocument.Load(ms, strPassword))
        {
          for (int intPage = 0; intPage < pdf.PageSizes.Count; intPage++)
          {
            // 72 dpi makes one PDF point one pixel; the image is kept in m_lstPage and also shown
            // by the PictureBox, so it is disposed once, on close.
            Image img = pdf.Render(intPage, 72, 72, PdfRenderFlags.Annotations);
            m_lstPage.Add(img);
            flpPage.Controls.Add(new PictureBox { Image = img, Size = img.Size });
          }
        }
        PaswordSuccess = true;
      }
      catch (Exception ex)
      {
        // Pages rendered before the failure stay in the list, and PaswordSuccess remains false.
        clsLog.FileSave("PDFの表示に失敗しました。 ex:" + ex.ToString());
      }
    }

    /// <summary>
    /// 印刷ボタン押下時、プリンタを選んで全ページを印刷します。
    /// </summary>
    private void btnPrint_Click(object sender, EventArgs e)
    {
      clsCommon.LastOperationTime = DateTime.Now;
      using (PrintDialog dlg = new PrintDialog())
      {
        dlg.Document = pdPage;
        if (dlg.ShowDialog(this) != DialogResult.OK) return;
      }
      // PrintPage advances this counter, so without the reset a second print would start past the
      // last page.
      m_intPrintPage = 0;
      pdPage.Print();
    }

    /// <summary>
    /// 1ページずつ、縦横比を保って余白内に印刷します。
    /// </summary>
    private void pdPage_PrintPage(object sender, PrintPageEventArgs e)
    {
      Image img = m_lstPage[m_intPrintPage++];
      // Example: margins of 650 by 900 and a 595 by 842 page give scales of 1.092 and 1.069; the
      // smaller one fits both sides, drawing about 636 by 900.
      float fltScale = Math.Min((float)e.MarginBounds.Width / img.Width, (float)e.MarginBounds.Height / img.Height);
      e.Graphics.DrawImage(img, e.MarginBounds.X, e.MarginBounds.Y, img.Width * fltScale, img.Height * fltScale);
      e.HasMorePages = m_intPrintPage < m_lstPage.Count;
    }

    /// <summary>
    /// 閉じる時、ページ画像を解放します。
    /// </summary>
    private void dlgPdfViewer_FormClosed(object sender, FormClosedEventArgs e)
    {
      foreach (Image img in m_lstPage) img.Dispose();
      m_lstPage.Clear();
    }
  }
}
