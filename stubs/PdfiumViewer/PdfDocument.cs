// PdfiumViewer (NuGet パッケージ) の代替。呼ばれているメンバーだけを、
// bblanchon.PDFium.Linux のネイティブ PDFium (libpdfium.so) で実装する。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace PdfiumViewer
{
    /// <summary>
    /// PDFドキュメント
    /// </summary>
    public class PdfDocument : IDisposable
    {
        /// <summary>PDFium が読む間保持するPDFデータ</summary>
        private IntPtr m_pData;
        /// <summary>PDFium のドキュメントハンドル</summary>
        private IntPtr m_hDocument;

        /// <summary>
        /// 各ページの大きさ(ポイント)
        /// </summary>
        public IList<SizeF> PageSizes { get; } = new List<SizeF>();

        static PdfDocument()
        {
            FPDF_InitLibrary();
        }

        private PdfDocument(Stream stream, string password)
        {
            MemoryStream ms = new MemoryStream();
            // PdfiumViewer と同じく、ストリームの現在位置ではなく先頭から読む
            stream.Position = 0;
            stream.CopyTo(ms);
            byte[] bytData = ms.ToArray();
            m_pData = Marshal.AllocHGlobal(bytData.Length);
            Marshal.Copy(bytData, 0, m_pData, bytData.Length);

            m_hDocument = FPDF_LoadMemDocument(m_pData, bytData.Length, password);
            if (m_hDocument == IntPtr.Zero)
            {
                PdfError error = (PdfError)FPDF_GetLastError();
                Dispose();
                throw new PdfException(error);
            }
            for (int i = 0; i < FPDF_GetPageCount(m_hDocument); i++)
            {
                FPDF_GetPageSizeByIndex(m_hDocument, i, out double dWidth, out double dHeight);
                PageSizes.Add(new SizeF((float)dWidth, (float)dHeight));
            }
        }

        /// <summary>
        /// パスワードなしでPDFを開く
        /// </summary>
        public static PdfDocument Load(Stream stream)
        {
            // Only stream overloads exist here; PdfiumViewer also has Load(string path), so
            // loading from a path must open a stream first.
            return new PdfDocument(stream, null);
        }

        /// <summary>
        /// パスワードを指定してPDFを開く
        /// </summary>
        public static PdfDocument Load(Stream stream, string password)
        {
            return new PdfDocument(stream, password);
        }

        /// <summary>
        /// ページを画像にする。PdfiumViewer と同じく、画像はページの大きさ(1ポイント=1ピクセル)で、
        /// dpiX, dpiY は画像の解像度になる。
        /// </summary>
        public Image Render(int page, float dpiX, float dpiY, PdfRenderFlags flags)
        {
            // Only this Render overload exists here, and the bitmap size always comes from
            // PageSizes; PdfiumViewer also has an overload that renders at a given pixel width and
            // height.
            int width = (int)PageSizes[page].Width;
            int height = (int)PageSizes[page].Height;
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            bitmap.SetResolution(dpiX, dpiY);

            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            IntPtr hBitmap = FPDFBitmap_CreateEx(width, height, FPDFBitmap_BGRA, data.Scan0, data.Stride);
            FPDFBitmap_FillRect(hBitmap, 0, 0, width, height, (flags & PdfRenderFlags.Transparent) != 0 ? 0x00FFFFFFUL : 0xFFFFFFFFUL);
            IntPtr hPage = FPDF_LoadPage(m_hDocument, page);
            // Transparent 以外のフラグは PDFium の FPDF_ANNOT などと同じ値
            FPDF_RenderPageBitmap(hBitmap, hPage, 0, 0, width, height, 0, (int)(flags & ~PdfRenderFlags.Transparent));
            FPDF_ClosePage(hPage);
            FPDFBitmap_Destroy(hBitmap);
            bitmap.UnlockBits(data);
            return bitmap;
        }

        public void Dispose()
        {
            if (m_hDocument != IntPtr.Zero)
            {
                FPDF_CloseDocument(m_hDocument);
                m_hDocument = IntPtr.Zero;
            }
            if (m_pData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(m_pData);
                m_pData = IntPtr.Zero;
            }
        }

        #region 'API宣言
        private const int FPDFBitmap_BGRA = 4;
        [DllImport("pdfium")]
        private static extern void FPDF_InitLibrary();
        [DllImport("pdfium")]
        private static extern IntPtr FPDF_LoadMemDocument(IntPtr data_buf, int size, string password);
        // unsigned long は Linux 64bit では 8 バイト
        [DllImport("pdfium")]
        private static extern ulong FPDF_GetLastError();
        [DllImport("pdfium")]
        private static extern int FPDF_GetPageCount(IntPtr document);
        [DllImport("pdfium")]
        private static extern int FPDF_GetPageSizeByIndex(IntPtr document, int page_index, out double width, out double height);
        [DllImport("pdfium")]
        private static extern IntPtr FPDF_LoadPage(IntPtr document, int page_index);
        [DllImport("pdfium")]
        private static extern void FPDF_ClosePage(IntPtr page);
        [DllImport("pdfium")]
        private static extern void FPDF_CloseDocument(IntPtr document);
        [DllImport("pdfium")]
        private static extern IntPtr FPDFBitmap_CreateEx(int width, int height, int format, IntPtr first_scan, int stride);
        [DllImport("pdfium")]
        private static extern int FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, ulong color);
        [DllImport("pdfium")]
        private static extern void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int start_x, int start_y, int size_x, int size_y, int rotate, int flags);
        [DllImport("pdfium")]
        private static extern void FPDFBitmap_Destroy(IntPtr bitmap);
        #endregion
    }

    /// <summary>
    /// 描画フラグ
    /// </summary>
    [Flags]
    public enum PdfRenderFlags
    {
        /// <summary>注釈も描く</summary>
        Annotations = 0x01,
        /// <summary>背景を透明にする</summary>
        Transparent = 0x1000,
    }

    /// <summary>
    /// PDFium のエラー番号(FPDF_ERR_*)
    /// </summary>
    public enum PdfError
    {
        Success = 0,
        Unknown = 1,
        CannotOpenFile = 2,
        InvalidFormat = 3,
        PasswordProtected = 4,
        UnsupportedSecurityScheme = 5,
        PageNotFound = 6,
    }

    /// <summary>
    /// PDFを開けなかった時の例外
    /// </summary>
    public class PdfException : Exception
    {
        public PdfError Error { get; }

        public PdfException(PdfError error) : base("PDFを開けません: " + error)
        {
            Error = error;
        }
    }
}
