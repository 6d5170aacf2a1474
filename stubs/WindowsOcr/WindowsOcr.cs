// Windows の OCR API (Windows.Media.Ocr, Windows.Graphics.Imaging と System.IO の
// Stream.AsRandomAccessStream) の代替。呼ばれているメンバーだけを、Windows 内蔵のエンジンの
// 代わりに Debian の libtesseract (日本語)で実装し、その行と単語を位置付きで返す。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;

namespace Windows.Foundation
{
    /// <summary>
    /// 矩形(ピクセル)
    /// </summary>
    public struct Rect
    {
        public double X, Y, Width, Height;
        public double Left => X;
        public double Top => Y;
        public double Bottom => Y + Height;
    }
}

namespace Windows.Storage.Streams
{
    /// <summary>
    /// ランダムアクセスできるストリーム
    /// </summary>
    public interface IRandomAccessStream : IDisposable
    {
    }
}

namespace System.IO
{
    /// <summary>
    /// Stream を Windows のストリームとして渡す拡張メソッド
    /// </summary>
    public static class WindowsRuntimeStreamExtensions
    {
        public static IRandomAccessStream AsRandomAccessStream(this Stream stream)
        {
            return new RandomAccessStream { m_stream = stream };
        }
    }

    internal class RandomAccessStream : IRandomAccessStream
    {
        internal Stream m_stream;

        public void Dispose()
        {
            m_stream.Dispose();
        }
    }
}

namespace Windows.Graphics.Imaging
{
    /// <summary>
    /// ビットマップ
    /// </summary>
    public class SoftwareBitmap
    {
        internal Bitmap m_bitmap;
    }

    /// <summary>
    /// 画像のデコーダー
    /// </summary>
    public class BitmapDecoder
    {
        private Bitmap m_bitmap;

        /// <summary>
        /// ストリームの画像をデコードする(画像でなければ例外)
        /// </summary>
        public static Task<BitmapDecoder> CreateAsync(IRandomAccessStream stream)
        {
            // This stub decodes at once and throws from the call itself when the stream holds no
            // image. Windows instead returns an asynchronous operation, and that operation fails.
            using (Image image = Image.FromStream(((RandomAccessStream)stream).m_stream))
            {
                return Task.FromResult(new BitmapDecoder { m_bitmap = new Bitmap(image) });
            }
        }

        public Task<SoftwareBitmap> GetSoftwareBitmapAsync()
        {
            return Task.FromResult(new SoftwareBitmap { m_bitmap = m_bitmap });
        }
    }
}

namespace Windows.Media.Ocr
{
    /// <summary>
    /// OCRエンジン
    /// </summary>
    public class OcrEngine
    {
        /// <summary>
        /// ユーザーの言語のエンジンを作る(ここでは日本語)
        /// </summary>
        public static OcrEngine TryCreateFromUserProfileLanguages()
        {
            // This stub always returns an engine, and every engine recognizes Japanese only.
            // Windows returns null when no language of the user profile is supported.
            return new OcrEngine();
        }

        /// <summary>
        /// 画像を認識し、Tesseract の行ごとに単語を返す
        /// </summary>
        public Task<OcrResult> RecognizeAsync(SoftwareBitmap bitmap)
        {
            // Recognition runs synchronously on the calling thread, so the returned task is
            // already complete. On Windows, RecognizeAsync is an asynchronous operation.
            OcrResult result = new OcrResult();
            MemoryStream ms = new MemoryStream();
            bitmap.m_bitmap.Save(ms, ImageFormat.Png);
            // データは Debian の既定のフォルダ(/usr/share/tesseract-ocr/5/tessdata)から読む
            using (TesseractOCR.Engine engine = new TesseractOCR.Engine(null, "jpn", TesseractOCR.Enums.EngineMode.Default))
            using (TesseractOCR.Pix.Image image = TesseractOCR.Pix.Image.LoadFromMemory(ms.ToArray()))
            {
                engine.Process(image);
                // TSV の列: level page block par line word left top width height conf text
                string strTsv = TesseractOCR.Native.TakeText(TesseractOCR.Native.TessBaseAPIGetTsvText(engine.m_hApi, 0));
                string strLineKey = null;
                foreach (string strRow in strTsv.Split('\n'))
                {
                    string[] cols = strRow.Split('\t');
                    if (cols.Length < 12 || cols[0] != "5" || cols[11].Trim() == "") continue;
                    string strKey = cols[2] + "-" + cols[3] + "-" + cols[4];
                    if (strKey != strLineKey)
                    {
                        result.Lines.Add(new OcrLine());
                        strLineKey = strKey;
                    }
                    result.Lines[result.Lines.Count - 1].Words.Add(new OcrWord
                    {
                        Text = cols[11].Trim(),
                        BoundingRect = new Rect { X = double.Parse(cols[6]), Y = double.Parse(cols[7]), Width = double.Parse(cols[8]), Height = double.Parse(cols[9]) },
                    });
                }
            }
            return Task.FromResult(result);
        }
    }

    /// <summary>
    /// 認識結果
    /// </summary>
    public class OcrResult
    {
        public List<OcrLine> Lines { get; } = new List<OcrLine>();
    }

    /// <summary>
    /// 認識した行
    /// </summary>
    public class OcrLine
    {
        public List<OcrWord> Words { get; } = new List<OcrWord>();
    }

    /// <summary>
    /// 認識した単語と、その位置
    /// </summary>
    public class OcrWord
    {
        public string Text { get; internal set; }
        public Rect BoundingRect { get; internal set; }
    }
}
