/*
 * Runs the Windows built-in OCR on an image and rebuilds its words into plain text by their
 * positions. A caller first turns a path or an Image into a SoftwareBitmap with
 * GetSoftwareSnapShot, passes that bitmap to RecognizeText, and then hands the resulting OcrResult
 * to GetLines. GetLines sorts every word into reading order, top to bottom and left to right. It
 * then joins the words, choosing newlines, tabs or spaces from the gaps between neighbouring
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using System.IO;

using Windows.Graphics.Imaging;
using System.Drawing.Imaging;
using Windows.Media.Ocr;

namespace 情報抽出
{
    public class clsWindowsOcrOperator
    {
        public Task<SoftwareBitmap> GetSoftwareSnapShot(string strPath)
        {
            Bitmap bmp = new Bitmap(strPath);
            MemoryStream memoryStream = new MemoryStream();
            bmp.Save(memoryStream, ImageFormat.Bmp);
            bmp.Dispose();

            // Both overloads encode the picture as BMP in memory, so one decoder path handles any
            // source format.
            return ConvSoftwareSnapShot(memoryStream.GetBuffer());
        }

        public Task<SoftwareBitmap> GetSoftwareSnapShot(Image image)
        {
            MemoryStream memoryStream = new MemoryStream();
            image.Save(memoryStream, ImageFormat.Bmp);

            return ConvSoftwareSnapShot(memoryStream.GetBuffer());
        }

        /// <summary>
        /// Decodes the encoded bytes through the WinRT BitmapDecoder; any failure while decoding
        /// returns null instead of throwing.
        /// </summary>
        private async Task<SoftwareBitmap> ConvSoftwareSnapShot(byte[] bImg)
        {
            SoftwareBitmap softwareBitmap = null;
            try
			{
				try
                {
                    using (MemoryStream ms = new MemoryStream(bImg))
                    using (var IstreamWithContentType = ms.AsRandomAccessStream())
                    {
                        var decoder = await Windows.Graphics.Imaging.BitmapDecoder.CreateAsync(IstreamWithContentType);
                        softwareBitmap = await decoder.GetSoftwareBitmapAsync();
                    }
                    return softwareBitmap;
                }
				catch
				{
                    return null;
				}
            }
			finally
			{
            }

        }

        public async Task<OcrResult> RecognizeText(SoftwareBitmap bmp)
        {
            // The recognition language comes from the user's profile languages, not from the
            // caller.
            OcrEngine ocrEngine = OcrEngine.TryCreateFromUserProfileLanguages();

            OcrResult result = await ocrEngine.RecognizeAsync(bmp);

            return result;
        }

        public string GetLines(OcrResult res)
        {
            string temp = "";
            List<OcrWord> lstList = new List<OcrWord>();

            foreach (OcrLine line in res.Lines)
            {
                foreach (OcrWord word in line.Words)
                {
                    // The first word starts the list. Each later word is placed by scanning the
                    // already sorted list for the first entry it should come before.
                    if (lstList.Count == 0)
                    {
                        lstList.Add(word);
                        continue;
                    }

                    int i = 0;
                    for (i = 0; i < lstList.Count; i++)
                    {
                        double bottomGap = Math.Abs(lstList[i].BoundingRect.Bottom - word.BoundingRect.Bottom);
                        // Two boxes count as the same row when their bottoms or their vertical
                        // centres differ by less than a fifth of the taller box; for example,
                        // heights 20 and 18 give a limit of 4, so bottoms at 100 and 103 are on
                        // the same row.
                        double bottomLimit = ((lstList[i].BoundingRect.Height > word.BoundingRect.Height) ? lstList[i].BoundingRect.Height : word.BoundingRect.Height) / 5;
                        double centerGap = Math.Abs((lstList[i].BoundingRect.Bottom + lstList[i].BoundingRect.Top) / 2 - (word.BoundingRect.Bottom + word.BoundingRect.Top) / 2);
                        double centerLimit = ((lstList[i].BoundingRect.Height > word.BoundingRect.Height) ? lstList[i].BoundingRect.Height : word.BoundingRect.Height) / 5;

                        // A long dash and a comma are never compared with each other, so neither
                        // one can stop the scan at the other's position.
                        if ((word.Text == "ー" && lstList[i].Text == ",")
                            || (word.Text == "," && lstList[i].Text == "ー")
                            )
                        {
                            continue;
                        }

                        // If the two words are on different rows, the new word goes before the
                        // first lower entry; if they are on the same row, it goes before the first
                        // entry further right.
                        if (bottomGap > bottomLimit && centerGap > centerLimit)
                        {
                            if (lstList[i].BoundingRect.Bottom > word.BoundingRect.Bottom)
                            {
                                break;
                            }
                        }
                        else if(bottomGap < bottomLimit || centerGap < centerLimit)
                        {
                            if (lstList[i].BoundingRect.Left > word.BoundingRect.Left)
                            {
                                break;
                            }
                        }
                    }
                    // Reaching the end of the list means no entry should follow the word, so it is
                    // appended.
                    if (i == lstList.Count)
                    {
                        lstList.Add(word);
                    }
                    else
                    {
                        lstList.Insert(i, word);
                    }

                }
            }

            for (int i = 0; i < lstList.Count; i++)
            {
                if (i == 0)
                {
                    temp = lstList[i].Text;
                    continue;
                }

                double bottomGap = Math.Abs(lstList[i].BoundingRect.Bottom - lstList[i - 1].BoundingRect.Bottom);
                double bottomLimit = ((lstList[i].BoundingRect.Height > lstList[i-1].BoundingRect.Height) ? lstList[i].BoundingRect.Height : lstList[i-1].BoundingRect.Height) / 5;
                double centerGap = Math.Abs((lstList[i].BoundingRect.Bottom + lstList[i].BoundingRect.Top) / 2 - (lstList[i - 1].BoundingRect.Bottom + lstList[i - 1].BoundingRect.Top) / 2);
                double centerLimit = ((lstList[i].BoundingRect.Height > lstList[i-1].BoundingRect.Height) ? lstList[i].BoundingRect.Height : lstList[i-1].BoundingRect.Height) / 5;
                double leftGap = Math.Abs(lstList[i].BoundingRect.Left - lstList[i - 1].BoundingRect.Left);
                // These thresholds scale with the previous word's width: a distance between left
                // edges of more than three widths adds spaces, and more than nine widths adds a
                // tab.
                double spaceWidth = lstList[i-1].BoundingRect.Width * 3;
                double tabWidth = lstList[i - 1].BoundingRect.Width * 9;

                // Commas and long dashes attach directly to the preceding text, even when they sit
                // on a different row.
                if (lstList[i].Text == ",")
                {
                    temp = temp + lstList[i].Text;
                    continue;
                }

                if (lstList[i].Text == "ー")
                {
                    temp = temp + lstList[i].Text;
                    continue;
                }

                if (bottomGap > bottomLimit && centerGap > centerLimit)
                {
                    temp = temp + "\r\n" + lstList[i].Text;
                }
                else if(leftGap > tabWidth)
                {
                    temp = temp + "\t" + lstList[i].Text;
                }
                else if (leftGap > spaceWidth)
                {
                    string s = "";
                    // Adds one space for each started spaceWidth of gap; for example, a width of
                    // 10 gives a spaceWidth of 30, and a leftGap of 75 gives a ratio of 2.5, so j
                    // runs 0, 1, 2 and three spaces are added.
                    for (int j = 0; j < leftGap / spaceWidth; j++)
                    {
                        s = s + " ";
                    }
                    temp = temp + s + lstList[i].Text;
                }
                else
                {
                    temp = temp + lstList[i].Text;
                }
            }

            return temp;
        }

    }
}
