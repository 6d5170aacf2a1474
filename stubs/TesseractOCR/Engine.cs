// TesseractOCR (NuGet パッケージ) の代替。呼ばれているメンバーだけを、
// Debian の libtesseract.so.5 / liblept.so.5 の C API で実装する。
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using TesseractOCR.Enums;

// Windows OCR の代替(WindowsOcr)が同じエンジンを使う
[assembly: InternalsVisibleTo("WindowsOcr")]

namespace TesseractOCR.Enums
{
    /// <summary>
    /// OCRエンジンの種類
    /// </summary>
    public enum EngineMode
    {
        Default = 3,
    }
}

namespace TesseractOCR.Pix
{
    /// <summary>
    /// Leptonica の画像
    /// </summary>
    public class Image : IDisposable
    {
        internal IntPtr m_hPix;

        /// <summary>
        /// 画像ファイルのデータ(PNG, BMP, JPEG など)から読む
        /// </summary>
        public static Image LoadFromMemory(byte[] bytes)
        {
            IntPtr hPix = Native.pixReadMem(bytes, (UIntPtr)bytes.Length);
            if (hPix == IntPtr.Zero) throw new IOException("画像を読めません。");
            return new Image { m_hPix = hPix };
        }

        public void Dispose()
        {
            if (m_hPix != IntPtr.Zero) Native.pixDestroy(ref m_hPix);
        }
    }
}

namespace TesseractOCR
{
    /// <summary>
    /// OCRエンジン
    /// </summary>
    public class Engine : IDisposable
    {
        internal IntPtr m_hApi;

        /// <param name="dataPath">traineddata ファイルのフォルダ</param>
        /// <param name="language">言語(jpn など)</param>
        public Engine(string dataPath, string language, EngineMode engineMode)
        {
            m_hApi = Native.TessBaseAPICreate();
            if (Native.TessBaseAPIInit2(m_hApi, dataPath, language, (int)engineMode) != 0)
            {
                Dispose();
                throw new ArgumentException("OCRエンジンを初期化できません: " + dataPath + " " + language);
            }
        }

        ~Engine()
        {
            Dispose();
        }

        /// <summary>
        /// 画像を認識させる
        /// </summary>
        public Page Process(Pix.Image image)
        {
            // Unlike the TesseractOCR package, whose Process throws while an earlier page of the
            // same engine is still undisposed, this stub only hands the image to Tesseract and
            // returns. Recognition is left to the first text read from the page or the engine, and
            // a later Process replaces the image the engine holds.
            Native.TessBaseAPISetImage2(m_hApi, image.m_hPix);
            return new Page { m_engine = this };
        }

        public void Dispose()
        {
            if (m_hApi != IntPtr.Zero) Native.TessBaseAPIDelete(m_hApi);
            m_hApi = IntPtr.Zero;
        }
    }

    /// <summary>
    /// 認識結果のページ
    /// </summary>
    public class Page : IDisposable
    {
        internal Engine m_engine;

        /// <summary>
        /// 結果はエンジンが持つので、ここで解放するものはない
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 認識した文字列(行末は LF)
        /// </summary>
        public string Text => Native.TakeText(Native.TessBaseAPIGetUTF8Text(m_engine.m_hApi));
    }

    /// <summary>
    /// libtesseract, liblept の API
    /// </summary>
    internal static class Native
    {
        [DllImport("libtesseract.so.5")]
        internal static extern IntPtr TessBaseAPICreate();
        [DllImport("libtesseract.so.5")]
        internal static extern int TessBaseAPIInit2(IntPtr handle, string datapath, string language, int oem);
        [DllImport("libtesseract.so.5")]
        internal static extern void TessBaseAPISetImage2(IntPtr handle, IntPtr pix);
        [DllImport("libtesseract.so.5")]
        internal static extern IntPtr TessBaseAPIGetUTF8Text(IntPtr handle);
        [DllImport("libtesseract.so.5")]
        internal static extern IntPtr TessBaseAPIGetTsvText(IntPtr handle, int page_number);
        [DllImport("libtesseract.so.5")]
        internal static extern void TessDeleteText(IntPtr text);
        [DllImport("libtesseract.so.5")]
        internal static extern void TessBaseAPIDelete(IntPtr handle);
        [DllImport("liblept.so.5")]
        internal static extern IntPtr pixReadMem(byte[] data, UIntPtr size);
        [DllImport("liblept.so.5")]
        internal static extern void pixDestroy(ref IntPtr pix);

        /// <summary>
        /// Tesseract が返した UTF-8 文字列を読んで解放する
        /// </summary>
        internal static string TakeText(IntPtr pText)
        {
            int n = 0;
            while (Marshal.ReadByte(pText, n) != 0) n++;
            byte[] bytes = new byte[n];
            Marshal.Copy(pText, bytes, 0, n);
            TessDeleteText(pText);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
