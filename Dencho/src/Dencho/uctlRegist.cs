/*
 * A user control that holds one document and its transaction entry form, and shows the document
 * beside the form. A file path, a dropped file or a database record comes in through
 * OpenDocumentFile or LoadRecord, and both pass the bytes to SetDocument. SetDocument clears the
 * previous state with Close, asks for a PDF password when the file is encrypted, and hands off to
 * ShowDocument. ShowDocument either feeds the Acrobat control a file path or puts an image from
 * RenderDocument into the PictureBox. For opened files, page one is run through OCR and the parsed
 * fields fill the inputs. The host calls InputErrorCheck before RegistTransaction, RegistMaster or
 * SaveDocumentFile, and listens to the three events to manage tabs and the list view.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;
using PdfiumViewer;
using 情報抽出;

namespace Dencho
{
    /// <summary>
    /// 登録画面のタブ１枚分：書類の表示と登録情報の入力
    /// </summary>
    public partial class uctlRegist : UserControl
    {
        /// <summary>
        /// Signatures for the events below: a string carries a file path, a registration ID or
        /// "New", and an int carries a transaction class code.
        /// </summary>
        public delegate void MyEventHandler(string strValue);
        public delegate void MyEventHandler2(int intValue);

        /// <summary>ドロップされたファイルを新しいタブで開く</summary>
        public event MyEventHandler RequestCreateNewTab;
        /// <summary>タブ名を変える（ファイルパスまたは登録ID）</summary>
        public event MyEventHandler RequestRenameTab;
        /// <summary>登録した銀行取引を一覧に表示させる（取引区分）</summary>
        public event MyEventHandler2 RequestViewCsv;

        /// <summary>
        /// Set only through RegistId, so the read-only text box always matches it.
        /// </summary>
        private string m_strRegistId = "";
        /// <summary>
        /// Stays "" for documents loaded from the database, which is how ShowDocument knows to
        /// write a temp file for Acrobat.
        /// </summary>
        private string m_strFilePath = "";          // 開いているファイル（無い時は""）
        private byte[] m_bytDocument = null;        // 書類のデータ
        private string m_strPdfPassword = "";
        /// <summary>
        /// False only while an encrypted PDF is held and no password has been accepted; viewing and
        /// OCR are skipped until it turns true.
        /// </summary>
        private bool m_bPdfPasswordPass = true;
        /// <summary>
        /// Owned by this control; Close deletes it and resets this to "".
        /// </summary>
        private string m_strTempFile = "";          // Acrobat Reader に渡すために書き出したファイル

        /// <summary>
        /// InitInput runs last so that the combo boxes are filled and a fresh registration ID
        /// exists before the control is shown.
        /// </summary>
        public uctlRegist()
        {
            InitializeComponent();

            if (clsCommon.RestrictionMode)
            {
                // 制限モードではインボイスNoと伝票Noを隠し、その行を詰める
                lblInvoiceNo.Visible = false;
                txtInvoiceNo.Visible = false;
                lblVoucherNo.Visible = false;
                txtVoucherNo.Visible = false;
                // Rows 4 and 5 of tlpInput hold the invoice and voucher fields; a zero absolute
                // height collapses them, so the rows below move up.
                tlpInput.RowStyles[4] = new RowStyle(SizeType.Absolute, 0F);
                tlpInput.RowStyles[5] = new RowStyle(SizeType.Absolute, 0F);
            }
            // PictureBox の AllowDrop はデザイナーに出ないので、ここでドロップを受けるようにする
            picViewer.AllowDrop = true;
            picViewer.DragEnter += new DragEventHandler(picViewer_DragEnter);
            picViewer.DragDrop += new DragEventHandler(picViewer_DragDrop);
            InitInput();
        }

        /// <summary>
        /// Assigning this also updates the read-only ID box, which is why other methods set
        /// RegistId rather than the field.
        /// </summary>
        public string RegistId
        {
            get { return m_strRegistId; }
            set
            {
                m_strRegistId = value;
                txtRegistId.Text = value;
            }
        }

        public string FilePath
        {
            get { return m_strFilePath; }
        }

        public bool PdfPasswordPass
        {
            get { return m_bPdfPasswordPass; }
        }

        public bool InputClearEnable
        {
            get { return btnInputClear.Enabled; }
            set { btnInputClear.Enabled = value; }
        }

        /// <summary>
        /// 入力と書類を空にし、新しい登録IDにする
        /// </summary>
        public void InitInput()
        {
            // Reloads every combo list from the database, so master entries added by RegistMaster
            // show up after a clear.
            clsSqliteData.SetCmbTransactionClass(ref cmbTransactionClass, clsCommon.TransactionSearchContdition, false);
            clsSqliteData.SetCmbDistributor(ref cmbDistributor, "", false);
            clsSqliteData.SetCmbItem(ref cmbItem, "", false);
            clsSqliteData.SetCmbReceiver(ref cmbReceiver, "", false);
            clsSqliteData.SetCmbFixedPhrase(ref cmbMemo, "", false);

            dtpTransactionDate.Value = DateTime.Today;
            cmbTransactionClass.SelectedIndex = -1;
            // Clearing the distributor fires cmbDistributor_TextChanged, which writes a looked-up
            // invoice number; the next line then blanks it, so this order matters.
            cmbDistributor.Text = "";
            txtInvoiceNo.Text = "";
            txtVoucherNo.Text = "";
            cmbItem.Text = "";
            txtPrice.Text = "";
            cmbReceiver.Text = "";
            cmbMemo.Text = "";

            // Frees the viewer image and any temp file; the file path is reset separately here
            // because Close leaves it alone.
            Close();
            m_strFilePath = "";
            // The ID is the date as yyyyMMdd, a hyphen, then the number from
            // GetLastTranscationNumber padded with D3; for example 7 becomes "007", and 1000 stays
            // "1000".
            RegistId = DateTime.Now.ToString("yyyyMMdd") + "-" + clsSqliteData.GetLastTranscationNumber(DateTime.Now).ToString("D3");
        }

        /// <summary>
        /// 書類とビューアを手放す
        /// </summary>
        public void Close()
        {
            SetViewerImage(null);
            m_bytDocument = null;
            m_strPdfPassword = "";
            m_bPdfPasswordPass = true;
            if (m_strTempFile != "")
            {
                try
                {
                    File.Delete(m_strTempFile);
                }
                catch (Exception ex)
                {
                    clsLog.FileSave("ex:" + ex.ToString());
                }
                m_strTempFile = "";
            }
        }

        /// <summary>
        /// PDF・画像ファイルを開いて表示し、OCRで読んだ内容を入力欄に入れる（"New"は空のパネル）
        /// </summary>
        public void OpenDocumentFile(string strPath)
        {
            // "New" is a sentinel for an empty tab, not a path.
            if (strPath == "New")
            {
                InitInput();
                return;
            }
            if (!clsCommon.CheckPdfFileExtension(strPath) && !clsCommon.CheckImageFileExtension(strPath))
            {
                MsgBox.Show(this, "PDFファイルか画像ファイルを指定して下さい。", "エラー");
                return;
            }

            // Set before SetDocument so that the password dialog can show the file name.
            m_strFilePath = strPath;
            SetDocument(File.ReadAllBytes(strPath));
            // The user cancelled the password dialog; with no readable PDF there is nothing to
            // OCR.
            if (!m_bPdfPasswordPass)
            {
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                string strText;
                // RenderDocument(1) renders only the first page, which keeps OCR fast; the using
                // block disposes the bitmap after both OCR engines have used it.
                using (Image img = RenderDocument(1))
                {
                    // WinRTの非同期処理はUIスレッド外で待つ
                    clsWindowsOcrOperator wo = new clsWindowsOcrOperator();
                    // Task.Run moves the awaits onto the thread pool so .Result does not block the
                    // UI thread's own continuations; the chain takes a snapshot, recognizes it,
                    // then joins the lines.
                    strText = Task.Run(async () => wo.GetLines(await wo.RecognizeText(await wo.GetSoftwareSnapShot(img)))).Result;
                    // A blank result from Windows OCR triggers a second pass with Tesseract on the
                    // same image.
                    if (strText.Trim() == "")
                    {
                        strText = new clsTesseractOcrOperator().RecognizeText(img);
                    }
                }

                // Only the first row of the analysis is used; an empty table throws and ends in
                // the catch, leaving the fields that were already filled.
                DataRow dr = clsSlipAnalysis.AnalyzeVoucher(strText).Rows[0];
                DateTime dt;
                if (DateTime.TryParse(dr["日付"].ToString(), out dt))
                {
                    dtpTransactionDate.Value = dt;
                }
                int intIndex = cmbTransactionClass.FindStringExact(dr["種別"].ToString());
                if (intIndex >= 0)
                {
                    cmbTransactionClass.SelectedIndex = intIndex;
                }
                // This fires cmbDistributor_TextChanged, so the master's invoice number lands
                // first and the OCR value below replaces it only when non-empty.
                cmbDistributor.Text = dr["会社名"].ToString();
                // 制限モードでは隠れている欄なので入れない（配布元のインボイスNoはマスタから入る）
                if (!clsCommon.RestrictionMode)
                {
                    if (dr["登録番号"].ToString() != "")
                    {
                        txtInvoiceNo.Text = dr["登録番号"].ToString();
                    }
                    txtVoucherNo.Text = dr["伝票"].ToString();
                }
                cmbItem.Text = dr["取引内容"].ToString();
                txtPrice.Text = dr["金額"].ToString();
                cmbReceiver.Text = dr["取引相手"].ToString();
            }
            catch (Exception ex)
            {
                clsLog.FileSave("ex:" + ex.ToString());
            }
            // Placed after the catch so the wait cursor is reset on both success and failure.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 今選ばれているビューアで書類を表示し直す（パスワード未入力なら先に聞く）。表示できない時は false
        /// </summary>
        public bool UpdateViewer()
        {
            // Gives the user another chance at a password they cancelled earlier; a second cancel
            // makes ShowDocument return false.
            if (!m_bPdfPasswordPass)
            {
                AskPdfPassword();
            }
            return ShowDocument();
        }

        /// <summary>
        /// 登録できない時はメッセージを出して false
        /// </summary>
        public bool InputErrorCheck()
        {
            string strMessage = "";
            int intPrice;
            // The checks run in order and only the first failure is reported, so a missing
            // document hides a bad price.
            if (m_bytDocument == null)
            {
                strMessage = "書類が読み込まれていません。";
            }
            else if (cmbTransactionClass.SelectedIndex < 0)
            {
                strMessage = "取引区分を選択して下さい。";
            }
            else if (!int.TryParse(txtPrice.Text, NumberStyles.Number, null, out intPrice))
            {
                strMessage = "取引金額は数値で入力して下さい。";
            }

            if (strMessage != "")
            {
                MsgBox.Show(this, strMessage, "入力エラー");
            }
            return strMessage == "";
        }

        /// <summary>
        /// Assumes InputErrorCheck passed; int.Parse throws on a price it rejected, and
        /// SelectedValue needs a selected class.
        /// </summary>
        public bool RegistTransaction()
        {
            return clsSqliteData.WriteTransaction(m_strRegistId, dtpTransactionDate.Value, Convert.ToInt32(cmbTransactionClass.SelectedValue)
                                                    , cmbDistributor.Text, txtInvoiceNo.Text, txtVoucherNo.Text, cmbItem.Text, cmbReceiver.Text
                                                    , int.Parse(txtPrice.Text, NumberStyles.Number), cmbMemo.Text, m_bytDocument);
        }

        /// <summary>
        /// マスタに無い配布元・品名・配布先・備考を追加し、変わった配布元のインボイスNoを書き込む
        /// </summary>
        public bool RegistMaster()
        {
            bool bResult = true;
            // &= does not short-circuit, so all four masters are tried even after one fails, and
            // the result is false if any failed.
            bResult &= RegistMaster("m_Distributor", cmbDistributor.Text);
            bResult &= RegistMaster("m_Item", cmbItem.Text);
            bResult &= RegistMaster("m_Receiver", cmbReceiver.Text);
            bResult &= RegistMaster("m_FixedPhrase", cmbMemo.Text);
            return bResult;
        }

        /// <summary>
        /// Returns true when there is nothing to write; otherwise the result of WriteMasterTable.
        /// </summary>
        private bool RegistMaster(string strTableName, string strContents)
        {
            if (strContents == "")
            {
                return true;
            }
            // マスタにある時は、配布元のインボイスNoが変わった時だけ書き込む
            bool bDistributor = (strTableName == "m_Distributor");
            int intCode = clsSqliteData.GetMaterTableCode(strTableName, strContents);
            // A non-negative code means the entry exists; for the distributor table a match still
            // rewrites it when the invoice box differs from the stored number.
            if (intCode >= 0 && (!bDistributor || clsSqliteData.GetDistributorInvoiceCode(strContents) == txtInvoiceNo.Text))
            {
                return true;
            }

            // intCode は先頭の列にする（WriteMasterTable の UPDATE 文の組み立て方）
            DataTable dt = new DataTable();
            dt.Columns.Add("intCode", typeof(int));
            dt.Columns.Add("strContents", typeof(string));
            if (bDistributor)
            {
                dt.Columns.Add("strInvoiceCode", typeof(string));
            }
            DataRow dr = dt.NewRow();
            // An existing entry keeps its code, so the write updates it; a new entry gets the next
            // code from GetMasterTableNewCode.
            dr["intCode"] = intCode >= 0 ? intCode : clsSqliteData.GetMasterTableNewCode(strTableName);
            dr["strContents"] = strContents;
            if (bDistributor)
            {
                dr["strInvoiceCode"] = txtInvoiceNo.Text;
            }
            return clsSqliteData.WriteMasterTable(strTableName, dr);
        }

        /// <summary>
        /// 書類を、ExportDb と同じ規則のファイル名でフォルダに書き出す
        /// </summary>
        public bool SaveDocumentFile(string strFolderPath)
        {
            // Any failure, including an unparsable price while building the name, is logged and
            // reported as false rather than thrown.
            bool bOut = true;
            try
            {
                string strFileName = clsCommon.CreateTransactionFileName(dtpTransactionDate.Value, cmbDistributor.Text, int.Parse(txtPrice.Text, NumberStyles.Number)
                                            , cmbItem.Text, cmbReceiver.Text, txtInvoiceNo.Text, Convert.ToInt32(cmbTransactionClass.SelectedValue)
                                            , clsSqliteData.GetDistributorCertificationCode(cmbDistributor.Text)
                                            , clsSqliteData.GetTransactionRecordStatus(m_strRegistId) != 0, txtVoucherNo.Text, m_strRegistId);
                // The extension comes from the document bytes, not from the original file, so a
                // document loaded from the database still gets a matching suffix.
                File.WriteAllBytes(strFolderPath + @"\" + strFileName + "." + clsCommon.GetFilebinarydataExtension(m_bytDocument), m_bytDocument);
            }
            catch (Exception ex)
            {
                bOut = false;
                clsLog.FileSave("ex:" + ex.ToString());
            }
            return bOut;
        }

        /// <summary>
        /// テーブル（t_Transaction またはアーカイブ）のレコードを読み込む
        /// </summary>
        public void LoadRecord(string strRegistId, string strTableName)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            // The read-only mode means loading a record can never change the database.
            builder.DataSource = Properties.Settings.Default.DbFilePath.Replace('\\', Path.DirectorySeparatorChar);
            builder.Mode = SqliteOpenMode.ReadOnly;
            if (clsCommon.DbPassword != "")
            {
                builder.Password = clsCommon.DbPassword;
            }

            try
            {
                using (SqliteConnection cnn = new SqliteConnection(builder.ToString()))
                using (SqliteCommand cmd = cnn.CreateCommand())
                {
                    cnn.Open();
                    // The table name cannot be a parameter, so it is quoted in backticks with any
                    // embedded backtick doubled; the ID goes through @id.
                    cmd.CommandText = string.Format("SELECT * FROM `{0}` WHERE strRegistId = @id", strTableName.Replace("`", "``"));
                    cmd.Parameters.AddWithValue("@id", strRegistId);
                    using (SqliteDataReader dr = cmd.ExecuteReader())
                    {
                        // A missing ID makes the column reads below throw, which ends in the
                        // catch.
                        dr.Read();
                        RegistId = strRegistId;
                        dtpTransactionDate.Value = clsCommon.Conv_dTransactionToDate(dr["dTransaction"].ToString());
                        clsCommon.SetCombobox(ref cmbTransactionClass, dr["intTransactionClass"].ToString());
                        // The invoice number is not read from the record; this assignment fires
                        // cmbDistributor_TextChanged, which fills it from the distributor master.
                        cmbDistributor.Text = dr["strDistributor"].ToString();
                        txtVoucherNo.Text = dr["strVoucherNo"].ToString();
                        cmbItem.Text = dr["strItem"].ToString();
                        txtPrice.Text = dr["intPrice"].ToString();
                        cmbReceiver.Text = dr["strReciever"].ToString();
                        cmbMemo.Text = dr["strMemo"].ToString();
                        // SetDocument calls Close first, which drops the previous document and
                        // temp file; m_strFilePath is not cleared here.
                        SetDocument(dr["blobImage"] as byte[]);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.FileSave("ex:" + ex.ToString());
                MsgBox.Show(this, "レコードの読み込みに失敗しました。", "DBエラー");
                // Returning here skips the tab rename, so the tab keeps its old title after a
                // failed load.
                return;
            }

            RequestRenameTab?.Invoke(strRegistId);
        }

        /// <summary>
        /// 銀行取引CSVの各レコードを、その銀行の取引区分で登録する
        /// </summary>
        public void RegistCsvData(string strPath)
        {
            // The recognized format selects a fixed transaction class code for every row of the
            // file.
            clsCsvAnalyze ca = new clsCsvAnalyze(strPath);
            int intTransactionClass;
            switch (ca.Format)
            {
                case clsCsvAnalyze.CSVFormat.Shinkin:
                    intTransactionClass = 21;
                    break;
                case clsCsvAnalyze.CSVFormat.Rakuten:
                    intTransactionClass = 22;
                    break;
                case clsCsvAnalyze.CSVFormat.PayPay:
                    intTransactionClass = 23;
                    break;
                case clsCsvAnalyze.CSVFormat.GMO:
                    intTransactionClass = 24;
                    break;
                default:
                    MsgBox.Show(this, "取り込めない形式のCSVファイルです。", "エラー");
                    return;
            }

            // 開いているタブの登録IDは、そのタブの書類が後で保存するので使わない
            var heldIds = ((TabControl)Parent.Parent).TabPages.Cast<TabPage>().SelectMany(t => t.Controls.OfType<uctlRegist>()).Select(u => u.RegistId).ToList();
            foreach (DataRow dr in ca.Record.Rows)
            {
                // 登録IDは取引日の次の空き番号
                DateTime dt = (DateTime)dr["日付"];
                int intPrice;
                // A price that does not parse is registered as 0.
                int.TryParse(dr["金額"].ToString(), out intPrice);
                int intNumber = clsSqliteData.GetLastTranscationNumber(dt);
                // Starting from the database's next number, any ID held by an open tab is skipped,
                // so, for example, 5 held gives 6.
                while (heldIds.Contains(dt.ToString("yyyyMMdd") + "-" + intNumber.ToString("D3")))
                {
                    intNumber++;
                }
                string strRegistId = dt.ToString("yyyyMMdd") + "-" + intNumber.ToString("D3");
                clsSqliteData.WriteTransaction(strRegistId, dt, intTransactionClass, dr["配布元"].ToString(), "", "", dr["品名"].ToString()
                                                , dr["配布先"].ToString(), intPrice, dr["備考"].ToString());
            }

            // Lets the host list the newly registered rows for this class.
            RequestViewCsv?.Invoke(intTransactionClass);
        }

        /// <summary>
        /// 書類を持ち、暗号化PDFならパスワードを聞いてから表示する
        /// </summary>
        private void SetDocument(byte[] bytDocument)
        {
            // Releasing the old document first also deletes its temp file, so a new document never
            // reuses the previous temp path.
            Close();
            m_bytDocument = bytDocument;
            // The pass flag is true for no document, a non-PDF, or an unencrypted PDF; only an
            // encrypted PDF starts out false.
            m_bPdfPasswordPass = bytDocument == null || clsCommon.GetFilebinarydataExtension(bytDocument) != "PDF" || !clsCommon.IsEncryptionPdf(bytDocument);
            if (!m_bPdfPasswordPass)
            {
                AskPdfPassword();
            }
            ShowDocument();
        }

        /// <summary>
        /// On OK the password is stored and the pass flag is raised; on cancel both stay as they
        /// were.
        /// </summary>
        private void AskPdfPassword()
        {
            dlgPdfPassword dlg = new dlgPdfPassword();
            // OK時に確かめる書類を渡しておく
            dlg.CheckPdfPassword(m_bytDocument, "");
            // An opened file is named by its file name, and a database record by its registration
            // ID.
            dlg.Message = string.Format("「{0}」はパスワードで保護されています。", m_strFilePath != "" ? Path.GetFileName(m_strFilePath) : m_strRegistId);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_strPdfPassword = dlg.Password;
                m_bPdfPasswordPass = true;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// 書類をビューアに表示する。PDFは clsCommon.PdfViewer で Acrobat Reader か PdfiumViewer を使う
        /// </summary>
        private bool ShowDocument()
        {
            // Both viewers are hidden first so a failed or refused load leaves an empty panel, not
            // the previous document.
            SetViewerImage(null);
            axAcroPDF1.Visible = false;
            if (m_bytDocument == null || !m_bPdfPasswordPass)
            {
                return false;
            }

            try
            {
                // The Acrobat control is used only when clsCommon.PdfViewer is set and the bytes
                // are a PDF; images always use the PictureBox.
                if (clsCommon.PdfViewer && clsCommon.GetFilebinarydataExtension(m_bytDocument) == "PDF")
                {
                    // Acrobat Reader はファイルから読むので、DBから読んだ書類は一時ファイルにする
                    string strPath = m_strFilePath;
                    if (strPath == "")
                    {
                        // The temp file is written once per document and reused on later refreshes
                        // until Close deletes it.
                        if (m_strTempFile == "")
                        {
                            m_strTempFile = Path.Combine(Path.GetTempPath(), m_strRegistId + ".pdf");
                            File.WriteAllBytes(m_strTempFile, m_bytDocument);
                        }
                        strPath = m_strTempFile;
                    }
                    axAcroPDF1.Visible = true;
                    // The result of LoadFile is returned as is, so a false from Acrobat reaches
                    // UpdateViewer's caller.
                    return axAcroPDF1.LoadFile(strPath);
                }
                // int.MaxValue means all pages, because RenderDocument caps the count at the
                // document's page count.
                SetViewerImage(RenderDocument(int.MaxValue));
            }
            catch (Exception ex)
            {
                clsLog.FileSave("ex:" + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 書類の画像。PDFは先頭から intPageCount ページを縦に並べる
        /// </summary>
        private Image RenderDocument(int intPageCount)
        {
            if (clsCommon.GetFilebinarydataExtension(m_bytDocument) != "PDF")
            {
                // Non-PDF bytes are decoded directly, and the stream is left open because the
                // Bitmap reads from it.
                return new Bitmap(new MemoryStream(m_bytDocument));
            }

            using (PdfDocument pdf = PdfDocument.Load(new MemoryStream(m_bytDocument), m_strPdfPassword))
            {
                // The request is capped to the real page count, so 1 gives the first page and
                // int.MaxValue gives them all.
                int intCount = Math.Min(intPageCount, pdf.PageSizes.Count);
                int intWidth = 0;
                int intHeight = 0;
                Image[] pages = new Image[intCount];
                for (int i = 0; i < intCount; i++)
                {
                    // Pages render at 72 dpi with annotations; the width is the widest page and
                    // the height is the sum, so 600×800 and 500×700 give a 600×1500 canvas.
                    pages[i] = pdf.Render(i, 72, 72, PdfRenderFlags.Annotations);
                    intWidth = Math.Max(intWidth, pages[i].Width);
                    intHeight += pages[i].Height;
                }

                Bitmap bmp = new Bitmap(intWidth, intHeight);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    int intTop = 0;
                    foreach (Image page in pages)
                    {
                        // Pages are stacked top to bottom at x = 0, and each one is disposed after
                        // it is drawn because only the combined bitmap is returned.
                        g.DrawImage(page, 0, intTop, page.Width, page.Height);
                        intTop += page.Height;
                        page.Dispose();
                    }
                }
                return bmp;
            }
        }

        /// <summary>
        /// The PictureBox takes the new image, and the old one is disposed only after it is
        /// detached so the control never paints a disposed image.
        /// </summary>
        private void SetViewerImage(Image img)
        {
            Image imgOld = picViewer.Image;
            picViewer.Image = img;
            if (imgOld != null)
            {
                imgOld.Dispose();
            }
        }

        private void cmbDistributor_TextChanged(object sender, EventArgs e)
        {
            // Any text change, whether typed, selected or set by code, replaces the invoice number
            // with the one stored for that distributor.
            txtInvoiceNo.Text = clsSqliteData.GetDistributorInvoiceCode(cmbDistributor.Text);
        }

        private void btnInputClear_Click(object sender, EventArgs e)
        {
            InitInput();
            // "New" tells the host to reset the tab title, matching the sentinel that
            // OpenDocumentFile accepts.
            RequestRenameTab?.Invoke("New");
            clsCommon.LastOperationTime = DateTime.Now;
        }

        private void picViewer_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the copy effect; other data leaves the effect at None, so the
            // drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void picViewer_DragDrop(object sender, DragEventArgs e)
        {
            // Each dropped file goes to the host as its own new-tab request; this tab's document
            // is left unchanged.
            foreach (string strPath in (string[])e.Data.GetData(DataFormats.FileDrop))
            {
                RequestCreateNewTab?.Invoke(strPath);
            }
        }
    }
}
