/*
 * Lists the rows of one master table in a read-only grid, reloads them whenever the sort choice
 * changes, and hands back the chosen row. cmbOrderBy's index selects the ORDER BY text from
 * m_strOrderBy, so the two must stay in the same order.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Dencho
{
  /// <summary>
  /// マスタデータ選択ダイアログ
  /// OK:選択行をSelectRowに返す、クリア:DialogResult.No、Cancel:DialogResult.Cancel
  /// </summary>
  public partial class dlgSelectMasterData : Form
  {
    #region 変数
    /// <summary>
    /// 並び順ごとのORDER BY句(cmbOrderByの項目順:登録順、名称順、最終検索日時の新しい順)
    /// </summary>
    private readonly string[] m_strOrderBy = { " intCode ASC ", " strContents ASC ", " strLastSearched DESC " };

    /// <summary>
    /// 対象のマスタテーブル名
    /// </summary>
    private string m_strTableName = "";
    #endregion

    /// <summary>
    /// OKで選択された行
    /// </summary>
    public DataGridViewRow SelectRow { get; private set; }

    /// <summary>
    /// dlgSelectMasterDataのコンストラクタ
    /// </summary>
    /// <param name="strTableName">マスタテーブル名</param>
    /// <param name="intOrderBy">並び順(範囲外は登録順)</param>
    public dlgSelectMasterData(string strTableName, int intOrderBy)
    {
      InitializeComponent();

      // The table name must be set before SelectedIndex below, because changing it from the
      // initial -1 fires SelectedIndexChanged, which loads the grid; a saved value such as 5 or -1
      // falls back to 0.
      m_strTableName = strTableName;
      // 並び順の変更で一覧を読み込みます。保存値が範囲外の時は登録順にします。
      cmbOrderBy.SelectedIndex = (intOrderBy >= 0 && intOrderBy < m_strOrderBy.Length) ? intOrderBy : 0;
    }

    /// <summary>
    /// 現在の並び順を返します。
    /// </summary>
    public int SelectedOrderBy()
    {
      return cmbOrderBy.SelectedIndex;
    }

    /// <summary>
    /// 並び順変更時、マスタデータをその順で読み直します。
    /// </summary>
    private void cmbOrderBy_SelectedIndexChanged(object sender, EventArgs e)
    {
      DataSet ds = clsSqliteData.ReadMasterTable(m_strTableName, "", m_strOrderBy[cmbOrderBy.SelectedIndex]);
      // A null DataSet leaves the grid with no data source, so it shows nothing.
      dgvMaster.DataSource = ds?.Tables[0];
    }

    /// <summary>
    /// OKボタン押下時、選択行を返します。行が無い時は何もしません。
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      if (dgvMaster.CurrentRow == null) return;

      SelectRow = dgvMaster.CurrentRow;
      this.DialogResult = DialogResult.OK;
    }
  }
}
