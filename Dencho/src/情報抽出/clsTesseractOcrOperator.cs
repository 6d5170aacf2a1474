/*
 * Runs Japanese Tesseract OCR on an image and returns the recognized text with Windows line
 * breaks. The image can be passed as an Image object or as a file path. Each call builds its own
 * engine and disposes it when done.
 */
using System;
using System.Drawing;
using TesseractOCR;
using TesseractOCR.Enums;

namespace 情報抽出
{
    public class clsTesseractOcrOperator
    {
        public string RecognizeText(Image img)
        {
            string temp = "";
            ImageConverter imgConv = new ImageConverter();
            byte[] bImg = (byte[])imgConv.ConvertTo(img, typeof(byte[]));

            // Loads the "jpn" language data from the "traineddata" directory; the engine, the
            // pixel image and the page are all disposed together when the block ends.
            using (var engine = new Engine("traineddata", "jpn", EngineMode.Default))
            using (var image = TesseractOCR.Pix.Image.LoadFromMemory(bImg))
            using (var page = engine.Process(image))
            {
                temp = page.Text.Replace("\n", "\r\n");
            }

            return temp;
        }

        public string RecognizeText(string strPath)
        {
            string temp = "";
            Image img = Image.FromFile(strPath);
            ImageConverter imgConv = new ImageConverter();
            byte[] bImg = (byte[])imgConv.ConvertTo(img, typeof(byte[]));
            // Disposed as soon as the bytes are taken, so the image file is not held open while
            // recognition runs.
            img.Dispose();

            using (var engine = new Engine("traineddata", "jpn", EngineMode.Default))
            using (var image = TesseractOCR.Pix.Image.LoadFromMemory(bImg))
            using (var page = engine.Process(image))
            {
                temp = page.Text.Replace("\n","\r\n");
            }

            return temp;
        }
    }
}
