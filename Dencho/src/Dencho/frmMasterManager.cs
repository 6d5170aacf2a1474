/*
 * Edits four master tables and the stored application parameters in one form. The combo index is
 * the shared key: cmbMaster.SelectedIndex picks the table name from m_strMasterTables, and
 * cmbBackupMode.SelectedIndex picks the stored mode string from m_strBackupModes. The Enabled
 * state of the invoice and certification inputs is set when the master changes, and it decides
 * which grid cells are read and which columns WriteMaster sends. Activation reloads both the grid
 * and the settings from storage and restores the window size through the MDI parent, and
 * deactivation stores that size.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Dencho
{
    public partial class frmMasterManager : Form
    {
        /// <summary>
        /// cmbMaster の並びに対応するマスターテーブル
        /// </summary>
        private readonly string[] m_strMasterTables = { "m_Distributor", "m_Item", "m_Receiver", "m_FixedPhrase" };

        /// <summary>
        /// cmbBackupMode の並びに対応するバックアップモード
        /// </summary>
        private readonly string[] m_strBackupModes = { "", "DbOnly", "All" };

        public frmMasterManager()
        {
            InitializeComponent();

            // インボイス番号は制限モードでは扱わない
            if (clsCommon.RestrictionMode)
            {
                lblInvoiceCode.Visible = false;
                txtInvoiceCode.Visible = false;
            }

            // The designer leaves the index at -1, so setting it to 0 raises SelectedIndexChanged,
            // which sets the input flags and fills the grid before the settings are loaded.
            cmbMaster.SelectedIndex = 0;
            LoadSetting();
        }

        private void frmMasterManager_Activated(object sender, EventArgs e)
        {
            if (MdiParent != null)
            {
                frmMain frm = (frmMain)MdiParent;
                // Uses the same key, 2, that Deactivate passes to StoreWindowsSize.
                frm.LoadWindowsSize(2);
            }

            // 登録画面で追加されたマスターと、一覧画面が進めた会計期間を反映する
            UpdateList();
            // Any unsaved edits in the settings group are replaced by the stored values each time
            // the form is activated.
            LoadSetting();
        }

        private void frmMasterManager_Deactivate(object sender, EventArgs e)
        {
            if (MdiParent != null)
            {
                frmMain frm = (frmMain)MdiParent;
                frm.StoreWindowsSize(2);
            }
        }

        private void frmMasterManager_MouseMove(object sender, MouseEventArgs e)
        {
            clsCommon.LastOperationTime = DateTime.Now;
        }

        private void cmbMaster_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strTable = m_strMasterTables[cmbMaster.SelectedIndex];
            // The invoice number is editable only for m_Distributor outside restriction mode, and
            // the certification code is editable only for m_Distributor and m_Receiver;
            // WriteMaster and dgvMaster_SelectionChanged both rely on these flags.
            txtInvoiceCode.Enabled = strTable == "m_Distributor" && !clsCommon.RestrictionMode;
            nudCertificationCode.Enabled = strTable == "m_Distributor" || strTable == "m_Receiver";
            UpdateList();
        }

        private void dgvMaster_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty, so the inputs keep their previous text.
            if (dgvMaster.CurrentRow == null)
            {
                return;
            }

            DataGridViewCellCollection cells = dgvMaster.CurrentRow.Cells;
            txtContents.Text = cells["strContents"].Value.ToString();
            txtInvoiceCode.Text = txtInvoiceCode.Enabled ? cells["strInvoiceCode"].Value.ToString() : "";
            // Cells are read only when the matching input is enabled, because other tables lack
            // those columns; a cell that does not parse as an int, for example an empty one, gives
            // 0.
            nudCertificationCode.Value = nudCertificationCode.Enabled && int.TryParse(cells["intCertificationCode"].Value.ToString(), out int intCode) ? intCode : 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (txtContents.Text == "")
            {
                MsgBox.Show(this, "名称を入力して下さい。");
                return;
            }
            // The new code comes from GetMasterTableNewCode for the selected table, so WriteMaster
            // adds a row rather than changing one.
            WriteMaster(clsSqliteData.GetMasterTableNewCode(m_strMasterTables[cmbMaster.SelectedIndex]));
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (dgvMaster.CurrentRow == null || txtContents.Text == "")
            {
                MsgBox.Show(this, "変更する行を選び、名称を入力して下さい。");
                return;
            }
            // Reusing the selected row's code makes WriteMaster overwrite that row.
            WriteMaster(SelectedCode());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvMaster.CurrentRow == null)
            {
                return;
            }
            // The row is deleted by the selected code without a confirmation prompt, and the list
            // is then reloaded.
            clsSqliteData.DeleteMasterTable(m_strMasterTables[cmbMaster.SelectedIndex], SelectedCode());
            UpdateList();
        }

        private void btnSaveSetting_Click(object sender, EventArgs e)
        {
            string strBackupMode = m_strBackupModes[cmbBackupMode.SelectedIndex];
            bool bDbBackup = strBackupMode != "";
            // Index 0 means no backup, 1 means DbOnly and 2 means All; every mode except index 0
            // needs the DB folder, and only All needs the original-file folder, so DbOnly passes
            // even if that folder is missing.
            if ((bDbBackup && !Directory.Exists(txtBackupPathDb.Text)) || (strBackupMode == "All" && !Directory.Exists(txtBackupPathFile.Text)))
            {
                MsgBox.Show(this, "バックアップ先のフォルダが見つかりません。");
                return;
            }

            // DBバックアップを始める時と保存先を変える時は、書込み先の電帳BK.dbとして現在のDBを複写する
            bool bCopyDb = bDbBackup && (!clsCommon.CheckDbBackup() || clsSqliteData.ReadParameter("BackupPathDb") != txtBackupPathDb.Text);

            clsSqliteData.WriteParameter("OwnerName", txtOwnerName.Text);
            clsSqliteData.WriteParameter("PeriodStart", dtpPeriodStart.Value.ToString("yyyy/MM/dd"));
            clsSqliteData.WriteParameter("PeriodEnd", dtpPeriodEnd.Value.ToString("yyyy/MM/dd"));
            clsSqliteData.WriteParameter("MinutesUntilLocking", ((int)nudMinutesUntilLocking.Value).ToString());
            clsSqliteData.WriteParameter("BackupPathFile", txtBackupPathFile.Text);
            if (bCopyDb)
            {
                // The copy overwrites any existing 電帳BK.db and runs before BackupPathDb and
                // BackupMode are stored, so if it throws, only the earlier parameters have been
                // saved.
                File.Copy(Properties.Settings.Default.DbFilePath, txtBackupPathDb.Text + "\\電帳BK.db", true);
            }
            clsSqliteData.WriteParameter("BackupPathDb", txtBackupPathDb.Text);
            clsSqliteData.WriteParameter("BackupMode", strBackupMode);
        }

        /// <summary>
        /// 選択中のマスターを一覧に表示する
        /// </summary>
        private void UpdateList()
        {
            // If ReadMasterTable returns null, the grid keeps its previous contents.
            DataSet ds = clsSqliteData.ReadMasterTable(m_strMasterTables[cmbMaster.SelectedIndex], "", "intCode ASC");
            if (ds == null)
            {
                return;
            }

            // Rebinding regenerates the columns, so the headers and visibility below are reapplied
            // on every reload.
            dgvMaster.DataSource = ds.Tables[0];
            dgvMaster.Columns["intCode"].HeaderText = "コード";
            dgvMaster.Columns["strContents"].HeaderText = "名称";
            dgvMaster.Columns["strLastSearched"].Visible = false;
            dgvMaster.Columns["dtTimestamp"].Visible = false;
            // Only some tables have this column, which is why its presence is checked first.
            if (dgvMaster.Columns.Contains("strInvoiceCode"))
            {
                dgvMaster.Columns["strInvoiceCode"].HeaderText = "インボイス番号";
                dgvMaster.Columns["strInvoiceCode"].Visible = !clsCommon.RestrictionMode;
            }
            if (dgvMaster.Columns.Contains("intCertificationCode"))
            {
                dgvMaster.Columns["intCertificationCode"].HeaderText = "電子証明区分";
            }
        }

        /// <summary>
        /// 入力内容をマスターに書込み、書込んだ行を選択する
        /// </summary>
        /// <param name="intCode">コード</param>
        private void WriteMaster(int intCode)
        {
            // WriteMasterTable は intCode を先頭列とし、dtTimestamp は自ら書込む
            DataTable dt = new DataTable();
            // The columns match the enabled inputs, so tables without invoice or certification
            // fields get no such columns.
            dt.Columns.Add("intCode", typeof(int));
            dt.Columns.Add("strContents", typeof(string));
            if (txtInvoiceCode.Enabled)
            {
                dt.Columns.Add("strInvoiceCode", typeof(string));
            }
            if (nudCertificationCode.Enabled)
            {
                dt.Columns.Add("intCertificationCode", typeof(int));
            }

            DataRow dr = dt.NewRow();
            dr["intCode"] = intCode;
            dr["strContents"] = txtContents.Text;
            if (txtInvoiceCode.Enabled)
            {
                dr["strInvoiceCode"] = txtInvoiceCode.Text;
            }
            if (nudCertificationCode.Enabled)
            {
                dr["intCertificationCode"] = (int)nudCertificationCode.Value;
            }
            clsSqliteData.WriteMasterTable(m_strMasterTables[cmbMaster.SelectedIndex], dr);

            // The reload drops the selection, so the row with the written code is found and made
            // current, which raises SelectionChanged and refills the inputs from the stored
            // values.
            UpdateList();
            foreach (DataGridViewRow row in dgvMaster.Rows)
            {
                if (row.Cells["intCode"].Value.ToString() == intCode.ToString())
                {
                    dgvMaster.CurrentCell = row.Cells["strContents"];
                }
            }
        }

        /// <summary>
        /// 選択中の行のコード
        /// </summary>
        private int SelectedCode()
        {
            // Callers check that CurrentRow is not null before calling this.
            return int.Parse(dgvMaster.CurrentRow.Cells["intCode"].Value.ToString());
        }

        /// <summary>
        /// 設定を画面に読込む
        /// </summary>
        private void LoadSetting()
        {
            txtOwnerName.Text = clsSqliteData.ReadParameter("OwnerName");
            // A value that fails to parse leaves the control at its current value.
            if (DateTime.TryParse(clsSqliteData.ReadParameter("PeriodStart"), out DateTime dtStart))
            {
                dtpPeriodStart.Value = dtStart;
            }
            if (DateTime.TryParse(clsSqliteData.ReadParameter("PeriodEnd"), out DateTime dtEnd))
            {
                dtpPeriodEnd.Value = dtEnd;
            }
            if (int.TryParse(clsSqliteData.ReadParameter("MinutesUntilLocking"), out int intMinutes))
            {
                nudMinutesUntilLocking.Value = intMinutes;
            }
            // IndexOf returns -1 for a mode that is not in the array, and Math.Max turns that into
            // index 0; for example, "DbOnly" maps to 1.
            cmbBackupMode.SelectedIndex = Math.Max(0, Array.IndexOf(m_strBackupModes, clsSqliteData.ReadParameter("BackupMode")));
            txtBackupPathDb.Text = clsSqliteData.ReadParameter("BackupPathDb");
            txtBackupPathFile.Text = clsSqliteData.ReadParameter("BackupPathFile");
        }
    }
}
