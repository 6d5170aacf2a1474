/*
 * Shows stored transaction records in a paged, read-only grid, filtered by the conditions in the
 * search panel above it. The search controls feed CreateWhere_Data, and that condition string goes
 * to clsSqliteData twice: once for one page of rows and once for a total count. UpdateDataViewer
 * then fills the grid, the page bar, the file-count label and the price total. Grid cells and the
 * context menu act on a row's registration id: they toggle status bits, open the record for
 * editing through RequestUpdate, print it, verify its hash or copy fields. Excel, folder and
 * merged-PDF outputs reuse the same filters, and most handlers stamp clsCommon.LastOperationTime.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfiumViewer;

namespace Dencho
{
  public partial class frmViewer : Form
  {
    #region delegate
    /// <summary>
    /// Signature of the edit request that EditData raises with a row's registration id and its
    /// source table name.
    /// </summary>
    public delegate void RegisterUpdateRequestEvent(string strRegistId, string strTableName);
    /// <summary>
    /// EditData checks for subscribers first, so with no handler attached, editing from the grid or
    /// the menu does nothing.
    /// </summary>
    public event RegisterUpdateRequestEvent RequestUpdate;
    #endregion

    #region 変数

    /// <summary>
    /// Row whose cells were switched to wrapping by the previous selection change, so the next
    /// change can switch it back; null when no row is selected.
    /// </summary>
    private DataGridViewRow m_drPreSelectRow = null;
    #endregion

    #region 画面コントロールイベント
    /// <summary>
    /// frmViewerのコンストラクタ
    /// </summary>
    public frmViewer()
    {
      // Must run before the restriction block, which changes controls and column styles that exist
      // only after the designer code has built them.
      InitializeComponent();

      // In restricted mode the PDF preview, NP toggle, invoice and voucher boxes, two-terms-ago
      // radio, today toggle and bank toggles are hidden, and only one grid row can be selected at
      // a time.
      if (clsCommon.RestrictionMode)
      {
        this.btnPreviewerPdf.Visible = false;
        this.dataGridView1.MultiSelect = false;
        this.chkSearchNp.Visible = false;
        this.txtSearchInvoiceNo.Visible = false;
        this.txtSearchVoucherNo.Visible = false;
        // Columns 4 and 5 of tlpSearch hold the invoice and voucher boxes; setting them to 0
        // percent closes the gap the hidden boxes would otherwise leave.
        this.tlpSearch.ColumnStyles[4].SizeType = SizeType.Percent;
        this.tlpSearch.ColumnStyles[4].Width = 0.0f;
        this.tlpSearch.ColumnStyles[5].SizeType = SizeType.Percent;
        this.tlpSearch.ColumnStyles[5].Width = 0.0f;
        this.btnSearchTwoPreTerm.Visible = false;
        this.chkSearchToday.Visible = false;
        // Columns 0 and 3 of tlpSearchDate hold the two-terms-ago radio and the today toggle; zero
        // width lets the remaining term radios close up.
        this.tlpSearchDate.ColumnStyles[0].Width = 0.0f;
        this.tlpSearchDate.ColumnStyles[3].Width = 0.0f;
        this.tlpSearchBank.Visible = false;
      }
    }

    /// <summary>
    /// 画面ロード終了時の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void frmViewer_Load(object sender, EventArgs e)
    {
      // The left page message is blank and the right one states the per-page limit from settings;
      // for example, a limit of 100 ends the text with "１ページあたり：100件".
      lblPageMessage1.Text = "";
      lblPageMessage2.Text = "データ数が多いので複数ページに分けます。" +
                             "１ページあたり：" + Properties.Settings.Default.DisplayNumberLimit.ToString() + "件";

      // Resets the search controls before the grid columns exist; the first search waits until
      // Shown, when the grid is ready.
      InitCondition();

      // データグリッドビュー列を初期化
      DataGridViewCheckBoxColumn cNC1 = new DataGridViewCheckBoxColumn();
      cNC1.Name = "chkNC";
      cNC1.HeaderText = "NC";
      cNC1.TrueValue = true;
      cNC1.FalseValue = false;
      // The NC and NP checkbox columns go in at indexes 0 and 1 so they stay left of the data
      // columns. Their names "chkNC" and "chkNP" are the keys that CellContentClick, CalcPriceSum,
      // the Excel export and the row fill use.
      this.dataGridView1.Columns.Insert(0, cNC1);
      
      DataGridViewCheckBoxColumn cNP1 = new DataGridViewCheckBoxColumn();
      cNP1.Name = "chkNP";
      cNP1.HeaderText = "NP";
      cNP1.TrueValue = true;
      cNP1.FalseValue = false;
      this.dataGridView1.Columns.Insert(1, cNP1);

      // Data column names must equal the column captions of the dataset from
      // ReadTransaction_Viewer, because UpdateDataViewer copies each value by caption; a caption
      // with no matching grid column throws inside that copy loop.
      this.dataGridView1.Columns.Add("登録ID", "登録ID");
      this.dataGridView1.Columns.Add("タイムスタンプ", "タイムスタンプ");
      this.dataGridView1.Columns.Add("レコードステータス", "レコードステータス");
      this.dataGridView1.Columns.Add("取引日", "取引日");
      this.dataGridView1.Columns.Add("取引区分", "取引区分");

      this.dataGridView1.Columns.Add("配布元", "配布元");
      this.dataGridView1.Columns.Add("ｲﾝﾎﾞｲｽNo", "ｲﾝﾎﾞｲｽNo");
      this.dataGridView1.Columns.Add("伝票No", "伝票No");

      this.dataGridView1.Columns.Add("品名", "品名");
      this.dataGridView1.Columns.Add("取引金額", "取引金額");
      this.dataGridView1.Columns.Add("配布先", "配布先");
      this.dataGridView1.Columns.Add("備考", "備考");

      // Hidden column that carries each record's source table name, which is passed to EditData
      // and PrintData.
      this.dataGridView1.Columns.Add("テーブル名", "テーブル名");

      DataGridViewButtonColumn cEdit = new DataGridViewButtonColumn();
      cEdit.Name = "btnEdit";
      cEdit.Text = "呼出";
      cEdit.HeaderText = "";
      cEdit.UseColumnTextForButtonValue = true;
      // Button columns show fixed text; dataGridView1_CellContentClick tells the clicks apart by
      // the column names "btnEdit" and "btnPrint".
      this.dataGridView1.Columns.Add(cEdit);

      DataGridViewButtonColumn cPrint = new DataGridViewButtonColumn();
      cPrint.Name = "btnPrint";
      cPrint.Text = "印刷";
      cPrint.HeaderText = "";
      cPrint.UseColumnTextForButtonValue = true;
      this.dataGridView1.Columns.Add(cPrint);

      // Replaces the designer's AutoSize header mode, so column headers can be resized by the
      // user.
      dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
      dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

    }

    private void frmViewer_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    private void frmViewer_Activated(object sender, EventArgs e)
    {
      // Runs only when the form is hosted inside frmMain as an MDI child; the parent restores the
      // saved size for slot 1.
      if (this.MdiParent != null)
      {
        frmMain main = (frmMain)this.MdiParent;
        main.LoadWindowsSize(1);

        // When a class is selected and no bank toggle is on, the class list is rebuilt from the
        // database and the previous choice is restored by value. Otherwise the combo is left with
        // no selection, so the bank code decides the filter in CreateWhere_Data.
        int TransactionClass = this.cmbSearchTransactionClass.SelectedIndex;
        if (TransactionClass >= 0 && !IsBankChecked())
        {
          string strSelectedValue = "";
          if (this.cmbSearchTransactionClass.Items.Count > 0)
          {
            // The selected value is read before SetCmbTransactionClass replaces the items; an
            // empty list restores nothing.
            strSelectedValue = this.cmbSearchTransactionClass.SelectedValue.ToString();
          }
          clsSqliteData.SetCmbTransactionClass(ref this.cmbSearchTransactionClass, clsCommon.TransactionSearchContdition, true);
          clsCommon.SetCombobox(ref this.cmbSearchTransactionClass, strSelectedValue);
        }
        else
        {
          this.cmbSearchTransactionClass.SelectedIndex = -1;
        }
      }
    }

    private void frmViewer_Deactivate(object sender, EventArgs e)
    {
      if (this.MdiParent != null)
      {
        frmMain main = (frmMain)this.MdiParent;
        // Stores this form's size in slot 1, which Activated reads back the next time the form is
        // activated.
        main.StoreWindowsSize(1);

      }
    }

    private void frmViewer_Shown(object sender, EventArgs e)
    {
      // Runs the first search once the form is visible: the click sets both pickers to the current
      // term, and btnSearchTerm_Click then clicks btnSearch.
      btnSearchThisTerm.PerformClick();
    }

    private void frmViewer_MouseMove(object sender, MouseEventArgs e)
    {
      // Mouse movement over the form counts as user activity and updates the shared last-operation
      // time.
      clsCommon.LastOperationTime = DateTime.Now;
    }

    #region データグリッドビューア

    /// <summary>
    /// データグリッドビューアの更新
    /// </summary>
    private void UpdateDataViewer()
    {
      // DoEvents lets the wait cursor appear before the blocking database call.
      Cursor.Current = Cursors.WaitCursor;
      Application.DoEvents();

      // 抽出条件
      string strWhere = CreateWhere_Data();
      // The count condition holds only the date part of the filter, so the file-count label
      // compares this page's rows against every record in the date range.
      string strCountWhere = CreateWhere_Count();

      // The offset passed to the query is limit × (page − 1); for example, a limit of 100 on page
      // 3 skips 200 rows and returns rows 201 to 300 of the date-descending order.
      int intLimit = Properties.Settings.Default.DisplayNumberLimit;
      int intPageNum = 0;
      int.TryParse(this.txtPageNum.Text, out intPageNum);

      // レコードセットで返してもらう
      DataSet ds = clsSqliteData.ReadTransaction_Viewer(strWhere, " `取引日` DESC ", intLimit , (intLimit * (intPageNum - 1)));

      // A null dataset means the read failed; the grid is emptied so that rows from an earlier
      // search are not mistaken for results.
      if (ds == null)
      {
        dataGridView1.Rows.Clear();
        MsgBox.Show(this, "取引レコードの取得に失敗しました。");
      }
      else
      {
        try
        {
          dataGridView1.Rows.Clear();

          // データ循環
          foreach (DataRow dr in ds.Tables[0].Rows)
          {
            // Each grid row is created against the grid's own columns, added first, and then
            // filled cell by cell using the dataset column captions.
            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            dataGridViewRow.CreateCells(dataGridView1);

            int intDataGridRow = dataGridView1.Rows.Add(dataGridViewRow);
            foreach (DataColumn col in ds.Tables[0].Columns)
            {
              string strColName = col.Caption;
              dataGridView1[strColName, intDataGridRow].Value = dr[strColName];
            }

            // チェックセット
            if (dr["レコードステータス"] != null)
            {
              // A status value that does not parse as an integer counts as 0, so both flag
              // checkboxes show unchecked for that row.
              int intRecordStatus = 0;
              int.TryParse(dr["レコードステータス"].ToString(), out intRecordStatus);

              // Each row's checkbox cell holds whether the flag bit is set in the record status.
              dataGridView1["chkNC", intDataGridRow].Value = (intRecordStatus & clsCommon.RecordSatusBit_NC) != 0;
              dataGridView1["chkNP", intDataGridRow].Value = (intRecordStatus & clsCommon.RecordSatusBit_NP) != 0;
            }

            //金額がマイナスはフレコレ設定
            int intPrice = 0;
            // Negative amounts are drawn in red; an amount that does not parse counts as 0 and is
            // drawn in black.
            int.TryParse(dr["取引金額"].ToString(), out intPrice);
            dataGridView1.Rows[intDataGridRow].Cells["取引金額"].Style.ForeColor = (intPrice < 0) ? System.Drawing.Color.Red : System.Drawing.Color.Black;
          }
          // Column widths are fitted again after the rows are loaded so they line up with the
          // search controls.
          AdjustDatagridView();


          // The page count comes from the full data condition using ceiling division; for example,
          // 250 matches at 100 per page gives 250 / 100 = 2 plus 1 for the remainder 50, so 3
          // pages.
          int intPageCount = clsSqliteData.CountTransaction(strWhere);
          int intPageLimit = intPageCount / intLimit + (intPageCount % intLimit > 0 ? 1 : 0);
          // Row 2 of tlpForm holds the page bar; it is 30 pixels tall only when there is more than
          // one page and 0 otherwise.
          if (intPageLimit > 1)
          {
            this.tlpForm.RowStyles[2] = new RowStyle(SizeType.Absolute, 30.0f);
            this.lblPageLimit.Text = intPageLimit.ToString();
            if (txtPageNum.Text == "")
            {
              // Changing the page box text raises txtPageNum_TextChanged, which runs
              // UpdateDataViewer again for page 1.
              this.txtPageNum.Text = "1";
            }
          }
          else
          {
            this.tlpForm.RowStyles[2] = new RowStyle(SizeType.Absolute, 0.0f);
            this.lblPageLimit.Text = "1";
            // If the box already reads "1", no TextChanged event fires; otherwise the handler
            // starts another refresh for page 1.
            this.txtPageNum.Text = "1";
          }

          lblFileNum.Text = "ファイル数";
          lblFileNum.Text += "　";
          lblFileNum.Text += dataGridView1.Rows.Count.ToString();
          lblFileNum.Text += "／";
          lblFileNum.Text += clsSqliteData.CountTransaction(strCountWhere).ToString();

          // The total is computed from the freshly loaded grid rows, so it covers only the current
          // page.
          CalcPriceSum();
          dataGridView1.Refresh();

          this.Focus();
        }
        catch (Exception ex)
        {
          // Any failure while filling is written to the log and shown as full exception text; the
          // cursor reset below still runs.
          clsLog.FileSave(ex.ToString());
          MessageBox.Show(ex.ToString());
        }

      }

      Cursor.Current = Cursors.Default;
      Application.DoEvents();

      clsCommon.LastOperationTime = DateTime.Now;
    }

    /// <summary>
    /// 抽出条件からWhere句文を生成する。
    /// </summary>
    private string CreateWhere_Data()
    {
      // 抽出条件
      string strWhere = "";

      //画面に入力された情報から抽出条件文を生成する
      if (chkSearchToday.Checked)
      {
        // The today toggle overrides both pickers and matches the timestamp column by a prefix of
        // today's date in yyyy/MM/dd form followed by %.
        strWhere += string.Format(" t_Transaction.dtTimestamp LIKE '{0}%' ", DateTime.Today.ToString("yyyy/MM/dd"));
      }
      else if (dtpSearchDateLower.Value.Year == dtpSearchDateUpper.Value.Year &&
               dtpSearchDateLower.Value.Month == dtpSearchDateUpper.Value.Month &&
               dtpSearchDateLower.Value.Day == dtpSearchDateUpper.Value.Day)
      {
        // The pickers are compared by calendar day only, so their time of day never matters. Equal
        // days give an equality test, and different days give an inclusive BETWEEN on yyyyMMdd
        // strings, which sort correctly as text.
        strWhere += string.Format(" dTransaction = '{0}' ", dtpSearchDateLower.Value.ToString("yyyyMMdd"));
      }
      else
      {
        strWhere += string.Format(" dTransaction BETWEEN '{0}' AND '{1}' ",
          dtpSearchDateLower.Value.ToString("yyyyMMdd"),
          dtpSearchDateUpper.Value.ToString("yyyyMMdd"));
      }

      // 取引区分 （クラス直下に表示されるチェックボックスを優先して検索条件とする）
      if (chkSearchBankShinkin.Checked)
      {
        // Bank toggles take priority over the combo and are checked in fixed order; the toggle
        // handler keeps at most one of them on.
        strWhere += " AND intTransactionClass = '21' ";
      }
      else if (chkSearchBankRakuten.Checked)
      {
        strWhere += " AND intTransactionClass = '22' ";
      }
      else if (chkSearchBankPayPay.Checked)
      {
        strWhere += " AND intTransactionClass = '23' ";
      }
      else if (chkSearchBankGMO.Checked)
      {
        strWhere += " AND intTransactionClass = '24' ";
      }
      else if (this.cmbSearchTransactionClass.SelectedIndex > 0)
      {
        // Index 0 of the combo is the show-all entry; any later entry filters on the Value of its
        // clsComboBoxMember.
        strWhere += string.Format(" AND intTransactionClass = '{0}' ", ((clsComboBoxMember)cmbSearchTransactionClass.SelectedItem).Value.ToString());
      }
      else
      {
        // 全て表示時には、銀行取引を表示しない
        strWhere += string.Format(" AND intTransactionClass < 20 ");
      }

      if (this.txtSearchDistributor.Text != "")
      {
        // Text filters are substring LIKE matches with single quotes doubled by EscapeSqlString;
        // any % or _ the user types still acts as a LIKE wildcard.
        strWhere += string.Format(" AND strDistributor LIKE '%{0}%' ", EscapeSqlString(this.txtSearchDistributor.Text));
      }

      // The invoice box always keeps its "T" prefix, so only a length above 1 means digits were
      // typed; this filter matches from the start of the code, not anywhere inside it.
      if (this.txtSearchInvoiceNo.Text.Length > 1)
      {
        strWhere += string.Format(" AND m_Distributor.strInvoiceCode LIKE '{0}%' ", EscapeSqlString(this.txtSearchInvoiceNo.Text));
      }

      if (this.txtSearchVoucherNo.Text != "")
      {
        strWhere += string.Format(" AND strVoucherNo LIKE '%{0}%' ", EscapeSqlString(this.txtSearchVoucherNo.Text));
      }

      if (this.txtSearchItem.Text != "")
      {
        strWhere += string.Format(" AND strItem LIKE '%{0}%' ", EscapeSqlString(this.txtSearchItem.Text));
      }

      if (this.txtSearchReceiver.Text != "")
      {
        strWhere += string.Format(" AND strReciever LIKE '%{0}%' ", EscapeSqlString(this.txtSearchReceiver.Text));
      }

      if (this.txtSearchMemo.Text != "")
      {
        strWhere += string.Format(" AND `備考` LIKE '%{0}%' ", EscapeSqlString(this.txtSearchMemo.Text));
      }

      // Equal bounds give an exact price match; otherwise an inclusive BETWEEN is used with the
      // bounds in the order the user set them.
      if (nudSearchPriceLower.Value == nudSearchPriceUpper.Value)
      {
        strWhere += string.Format(" AND intPrice = '{0}' ", this.nudSearchPriceLower.Value);
      }
      else
      {
        strWhere += string.Format(" AND intPrice BETWEEN '{0}' AND '{1}' ", this.nudSearchPriceLower.Value, this.nudSearchPriceUpper.Value);
      }

      if (chkSearchNp.Checked)
      {
        // With the NP toggle on, rows are kept only when the NP bit of intRecordStatus is clear.
        strWhere += string.Format(" AND (intRecordStatus & {0}) = 0 ", clsCommon.RecordSatusBit_NP);
      }

      return strWhere;
    }

    /// <summary>
    /// 抽出条件からWhere句文を生成する。
    /// </summary>
    private string CreateWhere_Count()
    {
      // 抽出条件
      string strWhere = "";

      //画面に入力された情報から抽出条件文を生成する
      if (chkSearchToday.Checked)
      {
        // Repeats only the date branch of CreateWhere_Data; the class, text, price and NP filters
        // are left out of this count.
        strWhere += string.Format(" t_Transaction.dtTimestamp LIKE '{0}%' ", DateTime.Today.ToString("yyyy/MM/dd"));
      }
      else if (dtpSearchDateLower.Value.Year == dtpSearchDateUpper.Value.Year &&
                dtpSearchDateLower.Value.Month == dtpSearchDateUpper.Value.Month &&
                dtpSearchDateLower.Value.Day == dtpSearchDateUpper.Value.Day)
      {
        strWhere += string.Format(" dTransaction = '{0}' ", dtpSearchDateLower.Value.ToString("yyyyMMdd"));
      }
      else
      {
        strWhere += string.Format(" dTransaction BETWEEN '{0}' AND '{1}' ",
                                  dtpSearchDateLower.Value.ToString("yyyyMMdd"),
                                  dtpSearchDateUpper.Value.ToString("yyyyMMdd"));
      }

      return strWhere;
    }

    private void btnSearch_Click(object sender, EventArgs e)
    {
      // 入力済みだと次からの多ページ目に飛ぶので、クリアする
      this.txtPageNum.Text = "1";
      // Setting the page to "1" may already have caused a refresh through txtPageNum_TextChanged
      // if the text changed; this call refreshes again with the same conditions.
      UpdateDataViewer();

    } // btnSearch_Click

    /// <summary>
    /// 検索条件初期化ボタンをクリックさせます
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnSearchReset_Click(object sender, EventArgs e)
    {
      // The reset can fire bank and date handlers that search on their own along the way; the
      // final click searches on the finished reset state.
      InitCondition();
      btnSearch.PerformClick();
    }

    private void chkSearchBank_CheckedChanged(object sender, EventArgs e)
    {
      // One handler serves all four bank toggles and picks the branch by the sender's control
      // name.
      var chk = (CheckBox)sender;
      switch (chk.Name)
      {
        case nameof(chkSearchBankShinkin):
          // A checked toggle turns lime and unchecks the other three, so at most one is on. Each
          // uncheck that changes a state re-enters this handler, which runs its own search.
          this.chkSearchBankShinkin.BackColor = chk.Checked ? Color.Lime : Color.WhiteSmoke;
          if (chk.Checked)
          {
            this.chkSearchBankRakuten.Checked = !chk.Checked;
            this.chkSearchBankPayPay.Checked = !chk.Checked;
            this.chkSearchBankGMO.Checked = !chk.Checked;
          }
          break;
        case nameof(chkSearchBankRakuten):
          this.chkSearchBankRakuten.BackColor = chk.Checked ? Color.Lime : Color.WhiteSmoke;
          if (chk.Checked)
          {
            this.chkSearchBankShinkin.Checked = !chk.Checked;
            this.chkSearchBankPayPay.Checked = !chk.Checked;
            this.chkSearchBankGMO.Checked = !chk.Checked;
          }
          break;
        case nameof(chkSearchBankPayPay):
          this.chkSearchBankPayPay.BackColor = chk.Checked ? Color.Lime : Color.WhiteSmoke;
          if (chk.Checked)
          {
            this.chkSearchBankShinkin.Checked = !chk.Checked;
            this.chkSearchBankRakuten.Checked = !chk.Checked;
            this.chkSearchBankGMO.Checked = !chk.Checked;
          }
          break;
        case nameof(chkSearchBankGMO):
          this.chkSearchBankGMO.BackColor = chk.Checked ? Color.Lime : Color.WhiteSmoke;
          if (chk.Checked)
          {
            this.chkSearchBankShinkin.Checked = !chk.Checked;
            this.chkSearchBankRakuten.Checked = !chk.Checked;
            this.chkSearchBankPayPay.Checked = !chk.Checked;
          }
          break;
        default:
          break;
      }

      // 銀行以外のチェックボタンをオフ
      if (IsBankChecked())
      {
        // Clearing the combo selection makes CreateWhere_Data fall through to the bank code rather
        // than a combo class.
        this.cmbSearchTransactionClass.SelectedIndex = -1;
      }

      // 検索エンジン起動
      btnSearch.PerformClick();
    }

    private void cmbSearchTransactionClass_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only a real class choice, at index above 0, clears the bank toggles; this handler does not
      // search by itself.
      var cmb = (ComboBox)sender;

      // 銀行取引チェックボタンをオフ
      // A bank button's SelectedIndex = -1 falls back to 0 (すべて) on the bound combo, which must
      // not clear that bank again.
      if (cmb.SelectedIndex > 0)
      {
        // Each toggle that was on raises chkSearchBank_CheckedChanged as it clears, and that
        // handler searches.
        chkSearchBankShinkin.Checked = false;
        chkSearchBankRakuten.Checked = false;
        chkSearchBankPayPay.Checked = false;
        chkSearchBankGMO.Checked = false;
      }

    }

    private void chkSearchNp_CheckedChanged(object sender, EventArgs e)
    {
      // The NP toggle is lime while on, and every change runs a new search.
      this.chkSearchNp.BackColor = this.chkSearchNp.Checked ? Color.Lime : Color.Transparent;
      btnSearch.PerformClick();
    }

    private void dtpSearchDate_ValueChanged(object sender, EventArgs e)
    {
      // どのボタンがオンかを判定する
      DateTime saveDateTimeLower = new DateTime();
      // Each term compares both pickers with the stored period bounds shifted by −2, −1 or 0
      // years. A parameter that does not parse leaves the previous value, which at first is the
      // default DateTime and matches no picker value.
      DateTime saveDateTimeUpper = new DateTime();
      string strTemp;
      DateTime dtTemp;

      // 前々期情報の取得
      strTemp = clsSqliteData.ReadParameter("PeriodStart");
      if (DateTime.TryParse(strTemp, out dtTemp)) saveDateTimeLower = dtTemp.AddYears(-2);
      strTemp = clsSqliteData.ReadParameter("PeriodEnd");
      if (DateTime.TryParse(strTemp, out dtTemp)) saveDateTimeUpper = dtTemp.AddYears(-2);

      // The comparison is exact DateTime equality, so a picker whose time of day differs from the
      // parsed parameter matches no term.
      if (saveDateTimeLower == dtpSearchDateLower.Value && saveDateTimeUpper == dtpSearchDateUpper.Value)
      {
        this.btnSearchTwoPreTerm.Checked = true;
        this.btnSearchTwoPreTerm.BackColor = Color.Lime;
      }
      else
      {
        this.btnSearchTwoPreTerm.Checked = false;
        this.btnSearchTwoPreTerm.BackColor = Color.Transparent;
      }

      // 前期情報の取得
      strTemp = clsSqliteData.ReadParameter("PeriodStart");
      if (DateTime.TryParse(strTemp, out dtTemp)) saveDateTimeLower = dtTemp.AddYears(-1);
      strTemp = clsSqliteData.ReadParameter("PeriodEnd");
      if (DateTime.TryParse(strTemp, out dtTemp)) saveDateTimeUpper = dtTemp.AddYears(-1);
      if (saveDateTimeLower == dtpSearchDateLower.Value && saveDateTimeUpper == dtpSearchDateUpper.Value)
      {
        this.btnSearchPreTerm.Checked = true;
        this.btnSearchPreTerm.BackColor = Color.Lime;
      }
      else
      {
        this.btnSearchPreTerm.Checked = false;
        this.btnSearchPreTerm.BackColor = Color.Transparent;
      }

      // 当期情報の取得
      strTemp = clsSqliteData.ReadParameter("PeriodStart");
      if (DateTime.TryParse(strTemp, out dtTemp)) saveDateTimeLower = dtTemp.AddYears(0);
      strTemp = clsSqliteData.ReadParameter("PeriodEnd");
      if (DateTime.TryParse(strTemp, out dtTemp)) saveDateTimeUpper = dtTemp.AddYears(0);
      if (saveDateTimeLower == dtpSearchDateLower.Value && saveDateTimeUpper == dtpSearchDateUpper.Value)
      {
        this.btnSearchThisTerm.Checked = true;
        this.btnSearchThisTerm.BackColor = Color.Lime;
      }
      else
      {
        this.btnSearchThisTerm.Checked = false;
        this.btnSearchThisTerm.BackColor = Color.Transparent;
      }
    }

    private void btnSearchTerm_Click(object sender, EventArgs e)
    {
      RadioButton radioButton = (RadioButton)sender;
      // Click fires on the radio that is checked after the click; a sender that is not checked is
      // ignored.
      if (!radioButton.Checked) return;

      // Clears the today toggle so that the picker range, not today's timestamp prefix, drives the
      // search.
      this.chkSearchToday.Checked = false;
      string strSearchStart = clsSqliteData.ReadParameter("PeriodStart");
      string strSearchEnd = clsSqliteData.ReadParameter("PeriodEnd");

      DateTime dt;
      switch (radioButton.Name)
      {
        case nameof(btnSearchTwoPreTerm):
          // Each term range is the stored period moved by whole years. Each picker assignment
          // raises dtpSearchDate_ValueChanged, which lights the matching radio.
          if (DateTime.TryParse(strSearchStart, out dt)) dtpSearchDateLower.Value = dt.AddYears(-2);
          if (DateTime.TryParse(strSearchEnd, out dt)) dtpSearchDateUpper.Value = dt.AddYears(-2);
          break;
        case nameof(btnSearchPreTerm):
          if (DateTime.TryParse(strSearchStart, out dt)) dtpSearchDateLower.Value = dt.AddYears(-1);
          if (DateTime.TryParse(strSearchEnd, out dt)) dtpSearchDateUpper.Value = dt.AddYears(-1);
          break;
        case nameof(btnSearchThisTerm):
          if (DateTime.TryParse(strSearchStart, out dt)) dtpSearchDateLower.Value = dt;
          if (DateTime.TryParse(strSearchEnd, out dt)) dtpSearchDateUpper.Value = dt;
          break;
        default:
          break;
      }

      // 検索エンジン起動
      btnSearch.PerformClick();
    }

    private void btnSearchTerm_CheckedChanged(object sender, EventArgs e)
    {
      // Only updates colours: the radio is lime while checked and transparent otherwise.
      RadioButton radio = (RadioButton)sender;
      string strSearchStart = clsSqliteData.ReadParameter("PeriodStart");
      string strSearchEnd = clsSqliteData.ReadParameter("PeriodEnd");

      switch (radio.Name)
      {
        case nameof(btnSearchTwoPreTerm):
          btnSearchTwoPreTerm.BackColor = radio.Checked ? Color.Lime : Color.Transparent;
          break;
        case nameof(btnSearchPreTerm):
          btnSearchPreTerm.BackColor = radio.Checked ? Color.Lime : Color.Transparent;
          break;
        case nameof(btnSearchThisTerm):
          btnSearchThisTerm.BackColor = radio.Checked ? Color.Lime : Color.Transparent;
          break;
        default:
          break;
      }
    }

    private void chkSearchToday_Click(object sender, EventArgs e)
    {
      // When the toggle is turned on, term radios are unchecked and both pickers are set to today;
      // the pickers are disabled while it is on.
      var cbkSearchToday = (CheckBox)sender;
      if (cbkSearchToday.Checked)
      {
        this.btnSearchThisTerm.Checked = false;
        this.btnSearchPreTerm.Checked = false;
        this.btnSearchThisTerm.Checked = false;
        this.dtpSearchDateLower.Value = DateTime.Today;
        this.dtpSearchDateUpper.Value = DateTime.Today;
      }
      // Turning the toggle off enables the pickers again, but they keep today's date until a term
      // or a date is chosen.
      this.dtpSearchDateLower.Enabled = !cbkSearchToday.Checked;
      this.dtpSearchDateUpper.Enabled = !cbkSearchToday.Checked;

      // 検索エンジン起動
      btnSearch.PerformClick();
    }

    private void chkSearchToday_CheckedChanged(object sender, EventArgs e)
    {
      // Ignores any sender other than the today toggle; the default branch returns before the
      // radios are recoloured.
      var chk = (CheckBox)sender;
      switch (chk.Name)
      {
        case nameof(chkSearchToday):
          chk.BackColor = chk.Checked ? Color.Lime : Color.WhiteSmoke;
          break;
        default:
          return;
      }

      // While today is on, every term radio is drawn transparent even if one is still checked. For
      // example, with today off and the current-term radio checked, only that radio turns lime.
      btnSearchTwoPreTerm.BackColor = !chk.Checked && btnSearchTwoPreTerm.Checked ? Color.Lime : Color.Transparent;
      btnSearchPreTerm.BackColor = !chk.Checked && btnSearchPreTerm.Checked ? Color.Lime : Color.Transparent;
      btnSearchThisTerm.BackColor = !chk.Checked && btnSearchThisTerm.Checked ? Color.Lime : Color.Transparent;

    }

    /// <summary>
    /// マスタ参照ボタンのボタンクリックイベント
    /// マスタデータ選択ダイアログを起動し、結果を戻します。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnSelect_Click(object sender, System.EventArgs e)
    {
      // Shared by the four "…" buttons. It opens dlgSelectMasterData on the matching master table
      // and writes the chosen content into that filter box.
      var btn = (Button)sender;
      string strMasterTable = "";
      dlgSelectMasterData dlgSelect;
      DialogResult ret;
      var dtMasterTable = new DataTable();
      dtMasterTable.Columns.Add("intCode", typeof(int));
      dtMasterTable.Columns.Add("strLastSearched", typeof(string));
      var drMasterTable = dtMasterTable.NewRow();
      var strNow = DateTime.Now.ToString();

      // Sort choices for the four dialogs are kept as one comma list in the
      // ViewerMasterDialogOrderBy parameter: index 0 distributor, 1 item, 2 receiver, 3 memo. A
      // list with fewer than four parts leaves all four at 0, and a part that does not parse stays
      // 0.
      int[] intOrderBy = new int[4];
      string strOrderBy = clsSqliteData.ReadParameter("ViewerMasterDialogOrderBy");
      if (strOrderBy != "")
      {
        var temp = strOrderBy.Split(',');
        if (temp.Length >= 4)
        {
          int intTemp = 0;
          for (int intRow = 0; intRow < intOrderBy.Length; intRow++)
          {
            if (int.TryParse(temp[intRow], out intTemp))
            {
              intOrderBy[intRow] = intTemp;
            }
          }
        }
      }

      switch (btn.Name)
      {
        case nameof(btnSelectDistributor):
          strMasterTable = "m_Distributor";
          dlgSelect = new dlgSelectMasterData(strMasterTable, intOrderBy[0]);
          ret = dlgSelect.ShowDialog();
          // The dialog's sort choice is kept whatever button closed it, so it is saved even after
          // a cancel.
          intOrderBy[0] = dlgSelect.SelectedOrderBy();

          // OK copies the chosen text and stamps that master row's strLastSearched with the
          // current time; No clears the box; any other result leaves the box as it was.
          if (ret == DialogResult.OK)
          {
            txtSearchDistributor.Text = dlgSelect.SelectRow.Cells["strContents"].Value.ToString();
            // The master code is looked up again from the chosen text, so it is the code that the
            // master-table write targets.
            int intCode = clsSqliteData.GetMaterTableCode(strMasterTable, txtSearchDistributor.Text);
            drMasterTable["intCode"] = intCode;
            drMasterTable["strLastSearched"] = strNow;
            clsSqliteData.WriteMasterTable(strMasterTable, drMasterTable);
          }
          else if (ret == DialogResult.No)
          {
            txtSearchDistributor.Text = "";
          }
          break;
        case nameof(btnSelectItem):
          strMasterTable = "m_Item";
          dlgSelect = new dlgSelectMasterData(strMasterTable, intOrderBy[1]);
          ret = dlgSelect.ShowDialog();
          intOrderBy[1] = dlgSelect.SelectedOrderBy();

          if (ret == DialogResult.OK)
          {
            txtSearchItem.Text = dlgSelect.SelectRow.Cells["strContents"].Value.ToString();
            int intCode = clsSqliteData.GetMaterTableCode(strMasterTable, txtSearchItem.Text);
            drMasterTable["intCode"] = intCode;
            drMasterTable["strLastSearched"] = strNow;
            clsSqliteData.WriteMasterTable(strMasterTable, drMasterTable);
          }
          else if (ret == DialogResult.No)
          {
            txtSearchItem.Text = "";
          }
          break;
        case nameof(btnSelectReceiver):
          strMasterTable = "m_Receiver";
          dlgSelect = new dlgSelectMasterData(strMasterTable, intOrderBy[2]);
          ret = dlgSelect.ShowDialog();
          intOrderBy[2] = dlgSelect.SelectedOrderBy();

          if (ret == DialogResult.OK)
          {
            txtSearchReceiver.Text = dlgSelect.SelectRow.Cells["strContents"].Value.ToString();
            int intCode = clsSqliteData.GetMaterTableCode(strMasterTable, txtSearchReceiver.Text);
            drMasterTable["intCode"] = intCode;
            drMasterTable["strLastSearched"] = strNow;
            clsSqliteData.WriteMasterTable(strMasterTable, drMasterTable);
          }
          else if (ret == DialogResult.No)
          {
            txtSearchReceiver.Text = "";
          }
          break;
        case nameof(btnSelectMemo):
          strMasterTable = "m_FixedPhrase";
          dlgSelect = new dlgSelectMasterData(strMasterTable, intOrderBy[3]);
          ret = dlgSelect.ShowDialog();
          intOrderBy[3] = dlgSelect.SelectedOrderBy();

          if (ret == DialogResult.OK)
          {
            txtSearchMemo.Text = dlgSelect.SelectRow.Cells["strContents"].Value.ToString();
            int intCode = clsSqliteData.GetMaterTableCode(strMasterTable, txtSearchMemo.Text);
            drMasterTable["intCode"] = intCode;
            drMasterTable["strLastSearched"] = strNow;
            clsSqliteData.WriteMasterTable(strMasterTable, drMasterTable);
          }
          else if (ret == DialogResult.No)
          {
            txtSearchMemo.Text = "";
          }
          break;
        default:
          break;
      }

      // Writes all four sort values back in order; for example, the array {2,0,1,0} becomes
      // "2,0,1,0".
      strOrderBy = "";
      for (int intRow = 0; intRow < intOrderBy.Length; intRow++)
      {
        if (intRow > 0) strOrderBy += ",";
        strOrderBy += intOrderBy[intRow].ToString();
      }

      clsSqliteData.WriteParameter("ViewerMasterDialogOrderBy", strOrderBy);

      clsCommon.LastOperationTime = DateTime.Now;
    }

    private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      // Header and row-header clicks carry negative indexes and are ignored.
      if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

      try
      {

        DataGridView dgv = sender as DataGridView;
        int RowIndex = e.RowIndex; //行番号
        string strRegistId = dataGridView1.Rows[RowIndex].Cells["登録ID"].Value.ToString();
        // The status is read from the database, not the grid's hidden column, so the toggle starts
        // from the current stored value.
        int intRecordStatus = clsSqliteData.GetTransactionRecordStatus(strRegistId);
        string strTableName = dataGridView1.Rows[RowIndex].Cells["テーブル名"].Value.ToString();

        switch (dgv.Columns[e.ColumnIndex].Name)
        {
          case "chkNC":
            DataGridViewCheckBoxCell cellNC = (DataGridViewCheckBoxCell)dataGridView1.Rows[e.RowIndex].Cells["chkNC"];
            // The cell still holds the old value here. When it is true, XOR clears the set NC bit;
            // when false, OR sets it. Either way the stored status then matches the new checkbox
            // state.
            bool bolNCValue = (bool)cellNC.Value;
            if (bolNCValue)
              intRecordStatus ^= clsCommon.RecordSatusBit_NC;
            else
              intRecordStatus |= clsCommon.RecordSatusBit_NC;
            clsSqliteData.SetTransactionRecordStatus(strRegistId, intRecordStatus);
            // The grid is read-only, so the checkbox is flipped in code only after the status has
            // been written.
            cellNC.Value = !bolNCValue;

            // The total skips NC rows, so it is recomputed here; NP does not affect the total, so
            // that case does not recompute.
            CalcPriceSum();
            break;

          case "chkNP":
            DataGridViewCheckBoxCell cellNP = (DataGridViewCheckBoxCell)dataGridView1.Rows[e.RowIndex].Cells["chkNP"];
            bool bolNPValue = (bool)cellNP.Value;
            if (bolNPValue)
              intRecordStatus ^= clsCommon.RecordSatusBit_NP;
            else
              intRecordStatus |= clsCommon.RecordSatusBit_NP;
            clsSqliteData.SetTransactionRecordStatus(strRegistId, intRecordStatus);
            cellNP.Value = !bolNPValue;
            break;

          case "btnEdit":
            EditData(strRegistId, strTableName);
            break;

          case "btnPrint":
            PrintData(strRegistId, strTableName);
            break;

          case "btnDel":
            break;

          default:
            break;
        }
      }
      catch (Exception ex)
      {
        MsgBox.Show(this, ex.ToString());
      }

      dataGridView1.Refresh();

      clsCommon.LastOperationTime = DateTime.Now;
    }

    private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Double-clicks on headers are ignored, and a double-click on a flag or print column does
      // not open the editor.
      if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

      try
      {

        DataGridView dgv = sender as DataGridView;
        int RowIndex = e.RowIndex; //行番号
        string strRegistId = dataGridView1.Rows[RowIndex].Cells["登録ID"].Value.ToString();
        int intRecordStatus = 0;
        int.TryParse(dataGridView1.Rows[RowIndex].Cells["レコードステータス"].Value.ToString(), out intRecordStatus);
        string strTableName = dataGridView1.Rows[RowIndex].Cells["テーブル名"].Value.ToString();

        switch (dgv.Columns[e.ColumnIndex].Name)
        {
          case "chkNC":
            return;

          case "chkNP":
            return;

          case "btnPrint":
            return;

          case "btnDel":
            return;

          default:
            break;
        }

        // Any other column, including the data cells, opens the row through EditData.
        EditData(strRegistId, strTableName);
      }
      catch (Exception ex)
      {
        MsgBox.Show(this, ex.ToString());
      }

      clsCommon.LastOperationTime = DateTime.Now;

    }

    private void dataGridView1_SizeChanged(object sender, EventArgs e)
    {
      // Column widths follow the search controls, so they are recomputed whenever the grid is
      // resized.
      AdjustDatagridView();
      clsCommon.LastOperationTime = DateTime.Now;
    }

    private void dataGridView1_SelectionChanged(object sender, EventArgs e)
    {
      // Only the current selection wraps its text, so long values show in full; the previous row
      // goes back to a single line.
      if (m_drPreSelectRow != null)
      {
        m_drPreSelectRow.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
      }

      if (dataGridView1.SelectedRows.Count > 0)
      {
        dataGridView1.SelectedRows[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        m_drPreSelectRow = dataGridView1.SelectedRows[0];
      }
      else
      {
        m_drPreSelectRow = null;
      }
    }

    #endregion

    /// <summary>
    /// 抽出した一覧をExcelに書き出す。ライブラリ直呼出し。
    /// </summary>
    private void btnOutputExcel_Click(object sender, EventArgs e)
    {
      string strFilePath = "";
      SaveFileDialog dlgSave = new SaveFileDialog();
      // The default file name starts with the current time in yyyyMMddHHmmss form, followed by a
      // fixed suffix.
      dlgSave.FileName = DateTime.Now.ToString("yyyyMMddHHmmss")+ "保存データ一覧.xlsx";
      dlgSave.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      dlgSave.Filter = "Excelファイル(*.xlsx)|*.xlsx";
      dlgSave.Title = "保存先のファイル名を入力して下さい";
      // ダイアログを表示する
      if (dlgSave.ShowDialog() == DialogResult.OK)
      {
        strFilePath = dlgSave.FileName;
      }
      else
      {
        return;
      }


      Cursor.Current = Cursors.WaitCursor;

      // エクセル帳票の開く
      string strTemplateFile = Path.Combine(clsCommon.TemplateExcelDirectry, "ViewerToExcel.xltx");
      clsExcelOperation cls = new clsExcelOperation();

      try
      {
        // Excelファイルを開く
        cls.OpenExcelFile(strTemplateFile);

        // シート選択
        cls.SelectSheet(1);

        int intRow = 3;
        for (int intViewerRow = 0; intViewerRow < dataGridView1.Rows.Count; intViewerRow++)      // 画面データ行回し
        {
          // NP rows are skipped and intRow advances only when a row is written, so the written
          // rows stay consecutive. Only the rows on the current grid page are exported.
          DataGridViewCheckBoxCell cellNP = (DataGridViewCheckBoxCell)dataGridView1.Rows[intViewerRow].Cells["chkNP"];
          if ((bool)cellNP.Value) continue;

          int intCol = 1;
          // Nine values are written in fixed order, with intCol++ moving from column 1 to column 9
          // along each row.
          cls.SetCellValue(intRow, intCol++, dataGridView1.Rows[intViewerRow].Cells["取引日"].Value.ToString());
          cls.SetCellValue(intRow, intCol++, dataGridView1.Rows[intViewerRow].Cells["取引区分"].Value.ToString());
          cls.SetCellValue(intRow, intCol++, dataGridView1.Rows[intViewerRow].Cells["配布元"].Value.ToString());
          cls.SetCellValue(intRow, intCol++, dataGridView1.Rows[intViewerRow].Cells["品名"].Value.ToString());
          cls.SetCellValue(intRow, intCol++, dataGridView1.Rows[intViewerRow].Cells["取引金額"].Value.ToString());
          cls.SetCellValue(intRow, intCol++, dataGridView1.Rows[intViewerRow].Cells["配布先"].Value.ToString());
          cls.SetCellValue(intRow, intCol++, dataGridView1.Rows[intViewerRow].Cells["ｲﾝﾎﾞｲｽNo"].Value.ToString());
          cls.SetCellValue(intRow, intCol++, dataGridView1.Rows[intViewerRow].Cells["備考"].Value.ToString());
          cls.SetCellValue(intRow, intCol++, dataGridView1.Rows[intViewerRow].Cells["タイムスタンプ"].Value.ToString());
          intRow++;
        }

        cls.SaveExcelFile(strFilePath);

        MessageBox.Show("Excel出力しました。", "完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      catch (Exception ex) 
      {
        // A failure shows a short message and sends the full exception to the log; the cursor is
        // still reset after the finally block.
        MessageBox.Show("Excel失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
        clsLog.FileSave("Excel出力中に例外エラーが発生しました。 ex:" + ex.ToString());
      }
      finally
      {
        cls = null;
      }
      Cursor.Current = Cursors.Default;

      clsCommon.LastOperationTime = DateTime.Now;
    }

    /// <summary>
    /// 抽出条件に該当する取引データを選択したフォルダへ出力する。
    /// </summary>
    private void btnDownload_Click(object sender, EventArgs e)
    {
      // ダウンロード先を任意に選択します
      FolderBrowserDialog dialog = new FolderBrowserDialog();
      dialog.Description = "フォルダを指定してください。";
      dialog.ShowNewFolderButton = true;

      if (dialog.ShowDialog(this) == DialogResult.Cancel)
      {

      }
      else
      {
        // 抽出条件
        string strWhere = CreateWhere_Data();
        // Unlike the grid, this reads every matching row with no page limit, in ascending date
        // order, and ExportDb writes that table to the chosen folder.
        DataSet ds = clsSqliteData.ReadTransaction_Viewer(strWhere, " `取引日` ASC ");
        if (ds != null && ds.Tables.Count > 0)
        {
          clsCommon.ExportDb(ds.Tables[0], dialog.SelectedPath, true);
        }

        clsCommon.LastOperationTime = DateTime.Now;
      }
    }

    /// <summary>
    /// 抽出した取引データを印刷する。
    /// </summary>
    private void btnPreviewerPdf_Click(object sender, EventArgs e)
    {
      // Bank records carry no file image, so the merged preview refuses to run while a bank toggle
      // is on.
      if (IsBankChecked())
      {
        MsgBox.Show(this, "銀行取引情報は抽出プレビューできません。", "確認");
        return;
      }

      // 保存ダイアログを開く
      SaveFileDialog dlgSave = new SaveFileDialog();
      // The default name joins both picker dates in yyyyMMdd form with a hyphen, and adds "_" and
      // the combo index when a class is selected.
      dlgSave.FileName = dtpSearchDateLower.Value.ToString("yyyyMMdd") + "-" + dtpSearchDateUpper.Value.ToString("yyyyMMdd")
                        + (cmbSearchTransactionClass.SelectedIndex > 0 ? "_" + cmbSearchTransactionClass.SelectedIndex.ToString() : "")
                        + ".pdf";
      dlgSave.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
      dlgSave.Filter = "PDFファイル(*.pdf)|*.pdf";

      // ダイアログを表示する
      if (dlgSave.ShowDialog(this) == DialogResult.Cancel) return;

      Cursor.Current = Cursors.WaitCursor;
      Application.DoEvents();

      PdfSharp.Pdf.PdfDocument outputDocument = new PdfSharp.Pdf.PdfDocument();

      // intTargetRow counts the grid rows attempted and intOutputRow the rows that reached the end
      // of the loop body; the final message shows them as output／target.
      int intTargetRow = 0;
      int intOutputRow = 0;
      foreach(DataGridViewRow vr in dataGridView1.Rows)
      {
        intTargetRow++;
        try
        {
          // 対象行の画像と金額を取得し、画像を表示する
          string strWhere = string.Format(" strRegistId = '{0}' ", EscapeSqlString(vr.Cells["登録ID"].Value.ToString()));
          string strOrderBy = string.Format("");

          var dtRow = clsSqliteData.ReadTransaction(strWhere, strOrderBy);
          if (dtRow == null || dtRow.Tables[0].Rows.Count == 0) continue;

          // blobをMemoryStreamに変換
          byte[] bytBuffer = (byte[])dtRow.Tables[0].Rows[0]["blobImage"];

          // ファイルの拡張子を判定
          string strextension = clsCommon.GetFilebinarydataExtension(bytBuffer);
          MemoryStream imageMemoryStream = new MemoryStream(bytBuffer);
          PdfSharp.Pdf.PdfDocument inputDocument = new PdfSharp.Pdf.PdfDocument();
          if (strextension == "PDF")
          {
            dlgPdfPassword dlg = new dlgPdfPassword();
            dlg.Owner = this.ParentForm;
            // A PDF that opens with an empty password has all of its pages imported directly into
            // the output.
            if (dlg.CheckPdfPassword(bytBuffer, ""))
            {
              inputDocument = PdfReader.Open(imageMemoryStream, PdfDocumentOpenMode.Import);
              foreach (PdfPage page in inputDocument.Pages)
              {
                outputDocument.AddPage(page);
              }
            }
            else
            {
              dlg.Message = string.Format("「{0}」はパスワードで保護されています。", dtRow.Tables[0].Rows[0]["strRegistId"]);
              // A protected PDF prompts for a password; only its first page is rendered to a
              // bitmap with Pdfium and added as an image page. Cancelling skips the row.
              if (dlg.ShowDialog() == DialogResult.OK)
              {
                // memoryStream を pdfium を使った PDFに変換
                PdfiumViewer.PdfDocument pdfium = PdfiumViewer.PdfDocument.Load(imageMemoryStream, dlg.Password);

                // 最初のページを画像データに変換するのでXImage.FromStreamしてページ追加
                System.Drawing.Image imagePdfPage = pdfium.Render(0, (int)(pdfium.PageSizes[0].Width / 2.54), (int)(pdfium.PageSizes[0].Height / 2.54), PdfRenderFlags.Transparent);
                System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
                byte[] bytePdfPaje = (byte[])converter.ConvertTo(imagePdfPage, typeof(byte[]));

                XImage image = XImage.FromStream(new MemoryStream(bytePdfPaje));
                PdfPage page = outputDocument.AddPage();
                XGraphics gfx = XGraphics.FromPdfPage(page);

                // XImageで DrawImage
                XGraphicsDrawImage(ref gfx, image, page);

                image.Dispose();
                image = null;
                imagePdfPage.Dispose();
                imagePdfPage = null;
                pdfium.Dispose();
                pdfium = null;
              }
              else continue;
            }

            inputDocument.Close();
          }
          else if (strextension == "JPG" || strextension == "PNG")
          {
            // JPG and PNG data is read straight from the stream into a new page and fitted by
            // XGraphicsDrawImage.
            XImage image = XImage.FromStream(imageMemoryStream);
            PdfPage page = outputDocument.AddPage();
            XGraphics gfx = XGraphics.FromPdfPage(page);

            // XImageで DrawImage
            XGraphicsDrawImage(ref gfx, image, page);

            image.Dispose();
            image = null;
          }
          else
          {
            // Unsupported types leave through continue, so they are not counted in intOutputRow.
            continue;
          }

          if (imageMemoryStream != null)
          {
            imageMemoryStream.Dispose();
            imageMemoryStream = null;
          }
        }
        catch (Exception ex)
        {
          // A failure on one row is logged and the loop moves on; that row is not counted as
          // output.
          clsLog.FileSave(ex.ToString());
          continue;
        }
        intOutputRow++;
      }

      // A document with no pages cannot be saved: no file is written when no row was output.
      if (outputDocument.PageCount > 0)
      {
        // The file goes to the name chosen in the dialog; the document is closed afterwards
        // whether or not anything was saved.
        outputDocument.Save(dlgSave.FileName);
      }
      outputDocument.Close();

      Cursor.Current = Cursors.Default;
      Application.DoEvents();
      // Reports how many rows produced output out of how many were tried, for example (8／10).
      MessageBox.Show(string.Format("ファイル出力完了しました。({0}／{1})", intOutputRow, intTargetRow), "出力結果");

    }

    /// <summary>
    /// データを持つ行が右クリックされた場合の処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cmsDatagridview_Opening(object sender, CancelEventArgs e)
    {
      DataGridView dgv = sender as DataGridView;

      // With no selection the header says so, and edit and print are hidden; the copy items are
      // hidden further down.
      if (dataGridView1.SelectedRows.Count <= 0)
      {
        this.tsmiRegistId.Text = "データが選択されていません。";
        this.tsmiEdit.Visible = false;
        this.tsmiPrint.Visible = false;
      }
      else if (dataGridView1.SelectedRows.Count == 1)
      {
        var strRegistId = dataGridView1.SelectedRows[0].Cells["登録ID"].Value.ToString();
        this.tsmiRegistId.Text = "識別番号：" + strRegistId;
        this.tsmiEdit.Visible = true;
        this.tsmiPrint.Visible = true;
      }
      else
      {
        string strRegistIdAll = "";
        foreach (DataGridViewRow viewdr in dataGridView1.SelectedRows)
        {
          strRegistIdAll += viewdr.Cells["登録ID"].Value.ToString();
          strRegistIdAll += ",";
        }
        // Several ids are joined with commas and the trailing comma is cut off.
        this.tsmiRegistId.Text = "識別番号：" + strRegistIdAll.Substring(0, strRegistIdAll.Length - 1);
        this.tsmiEdit.Visible = true;
        // Print stays hidden for multiple rows because PrintData and pd_PrintPage work on one row,
        // and pd_PrintPage reads SelectedRows[0].
        this.tsmiPrint.Visible = false;
      }

      this.tsmiCopyDistributor.Visible = (dataGridView1.SelectedRows.Count == 1);
      // Invoice copy is also hidden in restricted mode, where the invoice column is hidden.
      this.tsmiCopyInvoice.Visible = (dataGridView1.SelectedRows.Count == 1 && clsCommon.RestrictionMode == false);
      this.tsmiCopyItem.Visible = (dataGridView1.SelectedRows.Count == 1);
      this.tsmiCopyReceiver.Visible = (dataGridView1.SelectedRows.Count == 1);
      this.tsmiCopyMemo.Visible = (dataGridView1.SelectedRows.Count == 1);

      clsCommon.LastOperationTime = DateTime.Now;
    }

    /// <summary>
    /// 編集(呼出)ボタンのクリックイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiEdit_Click(object sender, EventArgs e)
    {
      DataGridView dgv = sender as DataGridView;

      if (dataGridView1.SelectedRows.Count <= 0)
      {
        return;
      }
      else
      {
        // Raises one edit request for each selected row, in the order of the SelectedRows
        // collection.
        foreach (DataGridViewRow viewdr in dataGridView1.SelectedRows)
        {
          var strRegistId = viewdr.Cells["登録ID"].Value.ToString();
          var strTableName = viewdr.Cells["テーブル名"].Value.ToString();
          EditData(strRegistId, strTableName);
        }
      }
    }

    /// <summary>
    /// 印刷ボタンのイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiPrint_Click(object sender, EventArgs e)
    {
      DataGridView dgv = sender as DataGridView;

      if (dataGridView1.SelectedRows.Count <= 0)
      {
        return;
      }
      else
      {
        var strRegistId = dataGridView1.SelectedRows[0].Cells["登録ID"].Value.ToString();
        var strTableName = dataGridView1.SelectedRows[0].Cells["テーブル名"].Value.ToString();
        // Prints only the first entry of SelectedRows; the menu item is shown only when exactly
        // one row is selected.
        PrintData(strRegistId, strTableName);
      }
    }

    /// <summary>
    /// 右クリックメニュー「データチェック」ボタンのクリックイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiCheckFile_Click(object sender, EventArgs e)
    {
      DataGridView dgv = sender as DataGridView;

      if (dataGridView1.SelectedRows.Count <= 0)
      {
        return;
      }
      else
      {
        foreach (DataGridViewRow viewdr in dataGridView1.SelectedRows)
        {
          var strRegistId = viewdr.Cells["登録ID"].Value.ToString();
          var strTableName = viewdr.Cells["テーブル名"].Value.ToString();
          // Each selected row is checked separately and gets its own result message.
          CheckData(strRegistId);
        }
      }
    }

    /// <summary>
    /// 配布元項目をコピーします
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiCopyDistributor_Click(object sender, EventArgs e)
    {
      DataGridView dgv = sender as DataGridView;

      if (dataGridView1.SelectedRows.Count <= 0)
      {
        return;
      }
      else
      {
        // The copy items are shown only for a single selection, so the loop sets at most one
        // value; an empty field leaves the clipboard unchanged.
        foreach (DataGridViewRow viewdr in dataGridView1.SelectedRows)
        {
          var cell = viewdr.Cells["配布元"].Value.ToString();
          if (cell != "")
          {
            Clipboard.SetText(cell);
          }
        }
      }
    }

    /// <summary>
    /// インボスNo.項目をコピーします
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiCopyInvoice_Click(object sender, EventArgs e)
    {
      DataGridView dgv = sender as DataGridView;

      if (dataGridView1.SelectedRows.Count <= 0)
      {
        return;
      }
      else
      {
        foreach (DataGridViewRow viewdr in dataGridView1.SelectedRows)
        {
          // Copies the invoice code exactly as the grid shows it.
          var cell = viewdr.Cells["ｲﾝﾎﾞｲｽNo"].Value.ToString();
          if (cell != "")
          {
            Clipboard.SetText(cell);
          }
        }
      }
    }

    /// <summary>
    /// 品名項目をコピーします
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiCopyItem_Click(object sender, EventArgs e)
    {
      DataGridView dgv = sender as DataGridView;

      if (dataGridView1.SelectedRows.Count <= 0)
      {
        return;
      }
      else
      {
        foreach (DataGridViewRow viewdr in dataGridView1.SelectedRows)
        {
          // Same rule as the other copy items: only a non-empty item name replaces the clipboard
          // text.
          var cell = viewdr.Cells["品名"].Value.ToString();
          if (cell != "")
          {
            Clipboard.SetText(cell);
          }
        }
      }
    }

    /// <summary>
    /// 配布先をコピーします
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiCopyReceiver_Click(object sender, EventArgs e)
    {
      DataGridView dgv = sender as DataGridView;

      if (dataGridView1.SelectedRows.Count <= 0)
      {
        return;
      }
      else
      {

        foreach (DataGridViewRow viewdr in dataGridView1.SelectedRows)
        {
          // An empty receiver value leaves whatever the clipboard already held.
          var cell = viewdr.Cells["配布先"].Value.ToString();
          if (cell != "")
          {
            Clipboard.SetText(cell);
          }
        }
      }
    }

    /// <summary>
    /// 備考欄をコピーします
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tsmiCopyMemo_Click(object sender, EventArgs e)
    {
      DataGridView dgv = sender as DataGridView;

      if (dataGridView1.SelectedRows.Count <= 0)
      {
        return;
      }
      else
      {

        foreach (DataGridViewRow viewdr in dataGridView1.SelectedRows)
        {
          // An empty memo value leaves the clipboard untouched.
          var cell = viewdr.Cells["備考"].Value.ToString();
          if (cell != "")
          {
            Clipboard.SetText(cell);
          }
        }
      }
    }

    /// <summary>
    /// インボスNo.入力制御
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void txtSearchInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
    {
      var txt = (TextBox)sender;
      // At length 1 or less (the "T" alone) only digits pass, so backspace cannot delete the
      // prefix. From length 2 to 13, digits and backspace pass. At 14 or more only backspace
      // passes, which caps typed input at "T" plus 13 digits.
      if (txt.Text.Length <= 1)
      {
        if (e.KeyChar < '0' || '9' < e.KeyChar) { e.Handled = true; return; }
      }
      else if (txt.Text.Length < 14)
      {
        if (e.KeyChar == 8) { e.Handled = false; return; }
        if (e.KeyChar < '0' || '9' < e.KeyChar) { e.Handled = true; return; }
      }
      else
      {
        if (e.KeyChar == 8) { e.Handled = false; return; }
        e.Handled = true; return;
      }
      e.Handled = false; return;

    }

    /// <summary>
    /// 「抽出」→検索条件：インボスNo.の入力制御
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void txtSearchInvoiceNo_KeyUp(object sender, KeyEventArgs e)
    {
      var txt = (TextBox)sender;

      // KeyUp puts the prefix back whenever the text does not start with "T"; for example, pasted
      // "123" becomes "T123".
      if (txt.Text.Length >= 1 && txt.Text[0] != 'T')
      {
        txt.Text = "T" + txt.Text;
      }
    }

    /// <summary>
    /// 「抽出」→ページ操作：「次頁へ」ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnPageNext_Click(object sender, EventArgs e)
    {
      int intPage = 1;
      int.TryParse(this.txtPageNum.Text, out intPage);
      int intLimit = 1;
      int.TryParse(this.lblPageLimit.Text, out intLimit);

      // Next moves up only while below lblPageLimit. Changing the text triggers a refresh through
      // TextChanged, and this call refreshes again.
      if (intPage < intLimit)
      {
        this.txtPageNum.Text = (intPage + 1).ToString();
        UpdateDataViewer();
      }
    }

    /// <summary>
    /// 「抽出」→ページ操作：「前頁へ」ボタンクリック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnPagePre_Click(object sender, EventArgs e)
    {
      int intPage = 1;
      int.TryParse(this.txtPageNum.Text, out intPage);
      int intLimit = 1;
      int.TryParse(this.lblPageLimit.Text, out intLimit);

      // Previous stops at page 1; a page box that does not parse reads as 0 and is not changed.
      if (intPage > 1)
      {
        this.txtPageNum.Text = (intPage - 1).ToString();
        UpdateDataViewer();
      }
    }

    /// <summary>
    /// 「抽出」→ページ操作：「ﾍﾟｰｼﾞ数」入力
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void txtPageNum_TextChanged(object sender, EventArgs e)
    {
      int intPage = 1;
      int.TryParse(this.txtPageNum.Text, out intPage);
      int intLimit = 1;
      int.TryParse(this.lblPageLimit.Text, out intLimit);

      // Page numbers above the limit are ignored while typing; text that does not parse counts as
      // 0, which is within the limit and triggers a refresh.
      if (intPage <= intLimit)
      {
        UpdateDataViewer();
      }

    }

    /// <summary>
    /// 「抽出」→ページ操作：「ﾍﾟｰｼﾞ数」入力チェック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void txtPageNum_KeyPress(object sender, KeyPressEventArgs e)
    {
      var txt = (TextBox)sender;
      // Allows only digits and control keys such as backspace in the page box.
      if((e.KeyChar < '0' || '9' < e.KeyChar) && !Char.IsControl(e.KeyChar))
      {
        e.Handled = true;
      }
    }
    #endregion

    #region public



    /// <summary>
    /// データグリッド更新要求
    /// </summary>
    public void UpdateList()
    {
      // Lets other forms refresh the grid using the conditions currently on screen.
      UpdateDataViewer();
    }
    /// <summary>
    /// データグリッド更新要求
    /// </summary>
    public void UpdateList(int intTransactionClass)
    {
      // Codes 1 to 19 are used directly as the combo index; codes 21 to 24 turn on the matching
      // bank toggle in the same order as CreateWhere_Data; any other code searches with the reset
      // conditions.
      InitCondition();
      if (intTransactionClass > 0 && intTransactionClass < 20)
      {
        cmbSearchTransactionClass.SelectedIndex = intTransactionClass;
      }
      else if (intTransactionClass == 21)
      {
        chkSearchBankShinkin.Checked = true;
      }
      else if (intTransactionClass == 22)
      {
        chkSearchBankRakuten.Checked = true;
      }
      else if (intTransactionClass == 23)
      {
        chkSearchBankPayPay.Checked = true;
      }
      else if (intTransactionClass == 24)
      {
        chkSearchBankGMO.Checked = true;
      }

      btnSearch.PerformClick();
    }


    #endregion

    #region private

    /// <summary>
    /// SQL文字列リテラル用にシングルクォートをエスケープする
    /// </summary>
    /// <param name="strValue"></param>
    /// <returns></returns>
    private static string EscapeSqlString(string strValue)
    {
      // Null becomes an empty string and each single quote is doubled; for example, a'b becomes
      // a''b inside a quoted SQL literal.
      return (strValue ?? "").Replace("'", "''");
    }

    /// <summary>
    /// FromViwer画面の初期化
    /// </summary>
    private void InitCondition()
    {
      // 取引区分         
      clsSqliteData.SetCmbTransactionClass(ref cmbSearchTransactionClass, clsCommon.TransactionSearchContdition, true);
      // Reloads the class list and selects the show-all entry at index 0 when the list has items.
      if (cmbSearchTransactionClass.Items.Count > 0) cmbSearchTransactionClass.SelectedIndex = 0;

      //抽出期間(開始)
      string strPeriodStart = clsSqliteData.ReadParameter("PeriodStart");
      if (strPeriodStart != "")
      {
        // A stored value that is not empty but does not parse as a date makes DateTime.Parse
        // throw.
        dtpSearchDateLower.Value = DateTime.Parse(strPeriodStart);
      }

      // Moves the start forward one year at a time until it is no earlier than one year before
      // now, saving each step. A start three and a half years old moves three times and ends six
      // months ago.
      while (DateTime.Compare(dtpSearchDateLower.Value, DateTime.Now.AddYears(-1)) < 0)
      {
        dtpSearchDateLower.Value = dtpSearchDateLower.Value.AddYears(1);
        clsSqliteData.WriteParameter("PeriodStart", dtpSearchDateLower.Value.ToString("yyyy/MM/dd"));
      }

      string strPeriodEnd = clsSqliteData.ReadParameter("PeriodEnd");
      if (strPeriodEnd != "")
      {
        dtpSearchDateUpper.Value = DateTime.Parse(strPeriodEnd);
      }
      // Moves the end forward one year at a time until it is not before now, so the saved period
      // reaches today; each step is written back.
      while (DateTime.Compare(dtpSearchDateUpper.Value, DateTime.Now) < 0)
      {
        dtpSearchDateUpper.Value = dtpSearchDateUpper.Value.AddYears(1);
        clsSqliteData.WriteParameter("PeriodEnd", dtpSearchDateUpper.Value.ToString("yyyy/MM/dd"));
      }


      // 配付元 品名 配付先 備考
      txtSearchDistributor.Text = "";
      txtSearchItem.Text = "";
      txtSearchReceiver.Text = "";
      txtSearchMemo.Text = "";
      // インボイスNo 伝票No
      txtSearchInvoiceNo.Text = "T";
      txtSearchVoucherNo.Text = "";

      
      // 金額
      this.nudSearchPriceLower.ThousandsSeparator = true;
      this.nudSearchPriceLower.Maximum = 1000000000;
      // Restricted mode allows no negative bounds and starts the lower bound at 0; otherwise the
      // range starts at −10,000,000. The upper bound starts at 10,000,000 in both modes.
      this.nudSearchPriceLower.Minimum = clsCommon.RestrictionMode == false ? -1000000000 : 0;
      this.nudSearchPriceLower.Value = clsCommon.RestrictionMode == false ? -10000000 : 0;
      this.nudSearchPriceUpper.ThousandsSeparator = true;
      this.nudSearchPriceUpper.Maximum = 1000000000;
      this.nudSearchPriceUpper.Minimum = clsCommon.RestrictionMode == false ? -1000000000 : 0;
      this.nudSearchPriceUpper.Value = 10000000;

      // 取引区分(銀行)
      chkSearchBankShinkin.Checked = false;
      // Any toggle that was on raises its CheckedChanged handler as it clears, and that handler
      // runs a search.
      chkSearchBankRakuten.Checked = false;
      chkSearchBankPayPay.Checked = false;
      chkSearchBankGMO.Checked = false;
    }

    /// <summary>
    /// データグリッドの列幅の調整
    /// </summary>
    private void AdjustDatagridView()
    {
      // Sizes the visible columns to the width of the search control above each one, so grid
      // columns line up under their filters.
      if (dataGridView1.Columns.Count > 0)
      {
        // 非表示項目列
        dataGridView1.Columns["登録ID"].Visible = false;
        dataGridView1.Columns["タイムスタンプ"].Visible = false;
        dataGridView1.Columns["レコードステータス"].Visible = false;


        if (clsCommon.RestrictionMode)
        {
          dataGridView1.Columns["chkNC"].Visible = false;
          dataGridView1.Columns["chkNP"].Visible = false;
          dataGridView1.Columns["取引日"].Width = dtpSearchDateUpper.Width;
        }
        else
        {
          dataGridView1.Columns["chkNC"].Width = 30;
          dataGridView1.Columns["chkNP"].Width = 30;
          // The date column gives up 60 pixels to the two 30-pixel flag columns, so the three
          // together match the picker width.
          dataGridView1.Columns["取引日"].Width = dtpSearchDateUpper.Width - (30 * 2);
        }
        dataGridView1.Columns["取引日"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        dataGridView1.Columns["取引区分"].Width = cmbSearchTransactionClass.Width;
        dataGridView1.Columns["取引区分"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        dataGridView1.Columns["配布元"].Width = tlpSearchDistributor.Width;
        dataGridView1.Columns["配布元"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

        dataGridView1.Columns["品名"].Width = tlpSearchItem.Width;
        dataGridView1.Columns["品名"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

        dataGridView1.Columns["取引金額"].Width = nudSearchPriceUpper.Width;
        dataGridView1.Columns["取引金額"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        // The "c" format shows the amount as currency in the current culture.
        dataGridView1.Columns["取引金額"].DefaultCellStyle.Format = "c";

        dataGridView1.Columns["配布先"].Width = tlpSearchReceiver.Width;
        dataGridView1.Columns["配布先"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

        if (clsCommon.RestrictionMode)
        {
          dataGridView1.Columns["ｲﾝﾎﾞｲｽNo"].Visible = false;
          dataGridView1.Columns["伝票No"].Visible = false;
        }
        else
        {
          dataGridView1.Columns["ｲﾝﾎﾞｲｽNo"].Width = txtSearchInvoiceNo.Width;
          dataGridView1.Columns["ｲﾝﾎﾞｲｽNo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
          dataGridView1.Columns["伝票No"].Width = txtSearchVoucherNo.Width;
          dataGridView1.Columns["伝票No"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        
        dataGridView1.Columns["備考"].Width = tlpSearchMemo.Width + 5;
        dataGridView1.Columns["備考"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

        dataGridView1.Columns["テーブル名"].Visible = false;

        // The edit and print buttons are each half the reset button's width plus 5 pixels when the
        // parent is maximized, or plus 2 otherwise.
        if (this.ParentForm != null && this.ParentForm.WindowState == FormWindowState.Maximized)
        {
          dataGridView1.Columns["btnEdit"].Width = btnSearchReset.Width / 2 + 5;
          dataGridView1.Columns["btnPrint"].Width = btnSearchReset.Width / 2 + 5;
        }
        else
        {
          dataGridView1.Columns["btnEdit"].Width = btnSearchReset.Width / 2 + 2;
          dataGridView1.Columns["btnPrint"].Width = btnSearchReset.Width / 2 + 2;
        }
      }
    }

    private void EditData(string strRegistId, string strTableName)
    {
      // Only with a subscriber: the record is handed over, then frmMain is asked to switch to MDI
      // child 0.
      if (RequestUpdate != null)
      {
        this.RequestUpdate(strRegistId, strTableName);
        frmMain main = (frmMain)this.ParentForm;
        main.ChangeMdiChildren(0);
      }
    }

    private void PrintData(string strRegistId, string strTableName)
    {
      #region 変数宣言
      // 抽出条件
      string strWhere = " strRegistId = '" + EscapeSqlString(strRegistId) + "' ";
      string strOrderBy = "";
      string strColumns = "";
      #endregion
      // テーブルサーチ
      DataSet ds = clsSqliteData.ReadTable(strWhere , strOrderBy , strColumns , strTableName , Properties.Settings.Default.DbFilePath);
      if (ds == null || ds.Tables[0].Rows.Count == 0)
      {
        MsgBox.Show(this, "画像データの検索に失敗しました。", "DBエラー");
      } 
      else
      {
        var targetRow = ds.Tables[0].Rows[0];

        int intTransactionClass = -1;
        int.TryParse(targetRow["intTransactionClass"].ToString(), out intTransactionClass);

        // Classes above 20 have no stored file, so printing is refused.
        if (intTransactionClass > 20)
        {
          MsgBox.Show(this, "銀行取引情報はファイル印刷できません。", "確認");
        }
        else
        {
          byte[] bytBuffer = (byte[])targetRow["blobImage"];
          string extension = clsCommon.GetFilebinarydataExtension(bytBuffer);
          if (extension == "PDF")
          {
            // 別画面を開いて、表示する。
            dlgPdfViewer dlg = new dlgPdfViewer(bytBuffer);
            // The PDF viewer dialog is shown only when PaswordSuccess is true; it is disposed in
            // both cases.
            if (dlg.PaswordSuccess)
            {
              dlg.ShowDialog();
            }
            dlg.Dispose();
            dlg = null;
          }
          else
          {
            // 印刷ドキュメントを作成します
            PrintDocument pd = new PrintDocument();
            // pd_PrintPage draws the page; it reads the image again by the selected row's id, not
            // through this method's arguments.
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);

            //用紙サイズにA4を設定します
            foreach (PaperSize sz in pd.PrinterSettings.PaperSizes)
            {
              // When A4 is listed more than once, the last matching entry is the one that stays
              // set.
              if (sz.Kind == PaperKind.A4)
              {
                //用紙サイズを「A4」に設定する
                pd.DefaultPageSettings.PaperSize = sz;
              }
            }

            // プレビュー画面で表示
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            dialog.Document = pd;
            dialog.StartPosition = FormStartPosition.CenterScreen;
            // 画面サイズは適当です
            dialog.ClientSize = new Size(400, 600);
            dialog.ShowDialog();
            dialog.Dispose();
            pd.Dispose();
          }
        }
      }
    }

    /// <summary>
    /// 印刷の時のイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void pd_PrintPage(object sender, PrintPageEventArgs e)
    {
      // Works on the first selected row, so the printed record is whichever row is selected when
      // the preview draws.
      var strRegistId = dataGridView1.SelectedRows[0].Cells["登録ID"].Value.ToString();

      // 対象行の画像を取得し、画像を表示する
      string strWhere = " strRegistId = '" + EscapeSqlString(strRegistId) + "' ";
      string strOrderBy = "";

      var ds = clsSqliteData.ReadTransaction(strWhere , strOrderBy);
      if (ds != null && ds.Tables[0].Rows.Count > 0)
      {
        var targetRow = ds.Tables[0].Rows[0];

        // blobをIamgeに変換
        byte[] bytBuffer = (byte[])targetRow["blobImage"];
        ImageConverter converter = new ImageConverter();
        Image image = (Image)converter.ConvertFrom(bytBuffer);

        var intPaperWidth = e.PageSettings.PaperSize.Width;
        var intPaperHeight = e.PageSettings.PaperSize.Height;
        // The image size is divided by 2.54 and fitted to the paper, keeping its aspect ratio. For
        // example, a 2540×3810 image becomes 1000×1500. On a 827×1169 sheet both sides are too
        // large and the height is the greater, so the image is drawn at 779×1169.
        var intImageX = (int)(image.Width / 2.54);
        var intImageY = (int)(image.Height / 2.54);

        if (intImageX <= intPaperWidth && intImageY <= intPaperHeight)
        {
          e.Graphics.DrawImage(image, 0, 0, intImageX, intImageY);
        }
        else if (intImageX <= intPaperWidth && intImageY > intPaperHeight)
        {
          e.Graphics.DrawImage(image, 0, 0, (int)((double)intPaperHeight * intImageX / intImageY), intPaperHeight);
        }
        else if (intImageX > intPaperWidth && intImageY <= intPaperHeight)
        {
          e.Graphics.DrawImage(image, 0, 0, intPaperWidth, (int)((double)intPaperWidth * intImageY / intImageX));
        }
        else if (intImageX < intImageY)
        {
          e.Graphics.DrawImage(image, 0, 0, (int)((double)intPaperHeight * intImageX / intImageY), intPaperHeight);
        }
        else if (intImageX >= intImageY)
        {
          e.Graphics.DrawImage(image, 0, 0, intPaperWidth, (int)((double)intPaperWidth * intImageY / intImageX));
        }

        // The whole image is drawn on one page, so no further pages are requested.
        e.HasMorePages = false;

        image.Dispose();
        image = null;
      }
    }

    /// <summary>
    /// 画像をPDFページに収まるように描画する
    /// </summary>
    /// <param name="gfx"></param>
    /// <param name="image"></param>
    /// <param name="page"></param>
    private void XGraphicsDrawImage(ref XGraphics gfx, XImage image, PdfPage page)
    {
      // Uses the same fitting rules as pd_PrintPage, measured against the PDF page size. For
      // example, a 1000×400 image on a 600×800 page is too wide only, so it is drawn at 600×240
      // from the top-left corner.
      int intPageWidth = (int)page.Width;
      int intPageHeight = (int)page.Height;
      int intImageX = (int)(image.Width / 2.54);
      int intImageY = (int)(image.Height / 2.54);
      int intLeft = 0;
      int intTop = 0;

      if (intImageX <= intPageWidth && intImageY <= intPageHeight)
      {
        gfx.DrawImage(image, intLeft, intTop, intImageX, intImageY);
      }
      else if (intImageX <= intPageWidth && intImageY > intPageHeight)
      {
        gfx.DrawImage(image, intLeft, intTop, (int)((double)intPageHeight * intImageX / intImageY), intPageHeight);
      }
      else if (intImageX > intPageWidth && intImageY <= intPageHeight)
      {
        gfx.DrawImage(image, intLeft, intTop, intPageWidth, (int)((double)intPageWidth * intImageY / intImageX));
      }
      else if (intImageX < intImageY)
      {
        gfx.DrawImage(image, intLeft, intTop, (int)((double)intPageHeight * intImageX / intImageY), intPageHeight);
      }
      else
      {
        gfx.DrawImage(image, intLeft, intTop, intPageWidth, (int)((double)intPageWidth * intImageY / intImageX));
      }
    }

    /// <summary>
    /// 右クリックメニュー「データチェック」
    /// </summary>
    /// <param name="strRegistId"></param>
    private void CheckData(string strRegistId)
    {
      #region 変数宣言
      // 抽出条件
      string strWhere = " strRegistId = '" + EscapeSqlString(strRegistId) + "' ";
      string strOrderBy = "";
      #endregion

      // Reads the record's stored file and saved code by registration id; a missing record shows a
      // database error.
      var ds = clsSqliteData.ReadTransaction(strWhere , strOrderBy);
      if (ds == null || ds.Tables[0].Rows.Count == 0)
      {
        MsgBox.Show(this, "識別番号" + strRegistId + "の、\r\nデータの検索に失敗しました", "DBエラー");
      }
      else
      {
        // 対象行の画像を取得し、画像を表示する
        var targetRow = ds.Tables[0].Rows[0];

        int intTransactionClass = -1;
        int.TryParse(targetRow["intTransactionClass"].ToString(), out intTransactionClass);

        // Bank records have no file to check, so no hash is computed.
        if (intTransactionClass > 20)
        {
          MsgBox.Show(this, "銀行取引レコードは、\r\nファイル情報を持ちません。", "銀行取引レコード");
        }
        else
        {
          // 画像データからMS計算して存在するMSと比較する
          byte[] bytBuffer = (byte[])targetRow["blobImage"];
          string strSaveingMsValue = targetRow["strAuthenticationCode"].ToString();
          // The MD5 value of the stored bytes is compared with strAuthenticationCode as exact
          // strings, so the two must use the same text form of the hash.
          string strGetMdHush = clsCommon.GetMD5HushValue(bytBuffer);

          if (strSaveingMsValue == strGetMdHush)
          {
            MsgBox.Show(this, "識別番号" + strRegistId + "は、\r\n正常です", "データチェックOK");
          }
          else
          {
            MsgBox.Show(this, "識別番号" + strRegistId + "は、\r\nファイル改竄の疑いがあります。", "ファイル改竄可能性");
          }
        }
      }
    }

    /// <summary>
    /// 銀行のチェックボタンのどれかがオンか
    /// </summary>
    private bool IsBankChecked()
    {
      // True when any of the four bank toggles is on; used to decide between the bank and class
      // filters and to block the PDF and total features that depend on it.
      return chkSearchBankShinkin.Checked || chkSearchBankRakuten.Checked || chkSearchBankPayPay.Checked || chkSearchBankGMO.Checked;
    }

    /// <summary>
    /// NC以外の取引金額の合計を表示する
    /// </summary>
    private void CalcPriceSum()
    {
      // A total appears only when one class or one bank is selected; with show-all the label reads
      // "-".
      if (cmbSearchTransactionClass.SelectedIndex > 0 || IsBankChecked())
      {
        int intSum = 0;
        foreach (DataGridViewRow dr in dataGridView1.Rows)
        {
          int intStatus = 0;
          int.TryParse(dr.Cells["レコードステータス"].Value.ToString(), out intStatus);

          // ＮＣの時はスキップ
          DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)dr.Cells["chkNC"];
          // Rows marked NC are left out; for example, amounts 1000, −200 and an NC row of 500 give
          // 800.
          if (chk.Value.ToString().ToLower() == "true") continue;

          int intPrice = 0;
          int.TryParse(dr.Cells["取引金額"].Value.ToString(), out intPrice);

          intSum += intPrice;
        }
        // The "C" format shows the integer total as currency in the current culture.
        lblTotalPrice.Text = intSum.ToString("C");
      }
      else
      {
        lblTotalPrice.Text = "-";
      }

    }

    #endregion
  }
}
