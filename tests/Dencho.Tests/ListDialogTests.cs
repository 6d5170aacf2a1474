/*
 * Answers two list-screen dialogs as a user would. AnswerWhenOpen starts a WinForms timer that
 * looks in Application.OpenForms for the next visible form of a type and runs a callback on it.
 * That only happens while a modal loop pumps messages on the test thread: ShowDialog, or the
 * password dialog the viewer's constructor opens. The callback reads grids, sets controls and
 * clicks buttons, and the test asserts once the modal call returns.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dencho.Tests
{
  /// <summary>
  /// 一覧画面のダイアログ(dlgSelectMasterData, dlgPdfViewer)
  /// </summary>
  public class ListDialogTests
  {
    /// <summary>Answers the next modal form of type T from a timer on the UI thread.</summary>
    static Timer AnswerWhenOpen<T>(Action<T> answer) where T : Form
    {
      // The timer fires on the creating thread and only while that thread pumps messages. If no
      // matching form ever appears it keeps running, so returning it lets the caller dispose it.
      var timer = new Timer { Interval = 50 };
      timer.Tick += (s, e) =>
      {
        T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        if (form == null) return;
        // Disposed before answer runs, so later ticks cannot answer the same form a second time.
        // Such ticks may come while answer's clicks pump messages.
        timer.Dispose();
        answer(form);
      };
      timer.Start();
      return timer;
    }

    static Control Find(Form f, string name) => f.Controls.Find(name, true)[0];

    /// <summary>
    /// Keeps the grid's row order but only the names asked for, so other rows in the table do not
    /// enter the comparison.
    /// </summary>
    static string[] Listed(Form f, params string[] names) =>
      ((DataGridView)Find(f, "dgvMaster")).Rows.Cast<DataGridViewRow>()
        .Select(r => r.Cells["strContents"].Value.ToString()).Where(names.Contains).ToArray();

    static byte[] MakePdf(int pages, string password)
    {
      var doc = new PdfSharp.Pdf.PdfDocument();
      for (int i = 0; i < pages; i++) doc.AddPage();
      if (password != null) doc.SecuritySettings.UserPassword = password;
      var ms = new MemoryStream();
      doc.Save(ms);
      return ms.ToArray();
    }

    [Fact]
    public void SelectMasterData_ListsInOrderAskedAndReturnsChosenRow()
    {
      TestEnv.NewDatabase();
      var dt = new DataTable();
      dt.Columns.Add("intCode", typeof(int));
      dt.Columns.Add("strContents", typeof(string));
      // Codes and names run opposite ways (9001 B商店, 9002 A商店). Sorting by name gives A, B and
      // sorting by code gives B, A, which tells the two orders apart.
      dt.Rows.Add(9001, "B商店");
      dt.Rows.Add(9002, "A商店");
      foreach (DataRow dr in dt.Rows) Assert.True(clsSqliteData.WriteMasterTable("m_Distributor", dr));

      string[] byName = null, byCode = null;
      // Opened with saved order 1, which lists by name, as byName shows. Index 0 of cmbOrderBy
      // switches to code order, and SelectedOrderBy then reports 0.
      var dlg = new dlgSelectMasterData("m_Distributor", 1);
      AnswerWhenOpen<dlgSelectMasterData>(f =>
      {
        byName = Listed(f, "A商店", "B商店");
        ((ComboBox)Find(f, "cmbOrderBy")).SelectedIndex = 0;
        byCode = Listed(f, "A商店", "B商店");
        var dgv = (DataGridView)Find(f, "dgvMaster");
        dgv.CurrentCell = dgv.Rows.Cast<DataGridViewRow>().First(r => r.Cells["strContents"].Value.ToString() == "A商店").Cells["strContents"];
        ((Button)Find(f, "btnOk")).PerformClick();
      });

      Assert.Equal(DialogResult.OK, dlg.ShowDialog());
      Assert.Equal(new[] { "A商店", "B商店" }, byName);
      Assert.Equal(new[] { "B商店", "A商店" }, byCode);
      Assert.Equal("A商店", dlg.SelectRow.Cells["strContents"].Value);
      Assert.Equal(0, dlg.SelectedOrderBy());
    }

    [Fact]
    public void SelectMasterData_BadSavedOrderAndClearReturnsNo()
    {
      TestEnv.NewDatabase();
      // 7 is no index of the order combo, yet SelectedOrderBy still gives 0. Clear closes the
      // dialog with DialogResult.No.
      var dlg = new dlgSelectMasterData("m_FixedPhrase", 7);
      AnswerWhenOpen<dlgSelectMasterData>(f => ((Button)Find(f, "btnClear")).PerformClick());

      Assert.Equal(DialogResult.No, dlg.ShowDialog());
      Assert.Equal(0, dlg.SelectedOrderBy());
    }

    [Fact]
    public void PdfViewer_OpensPlainPdfWithoutAsking()
    {
      TestEnv.NewDatabase();
      bool asked = false;
      dlgPdfViewer dlg;
      // A plain PDF should open no password dialog, so the timer may never fire. The using
      // disposes it so it cannot answer a dialog of a later test.
      using (AnswerWhenOpen<dlgPdfPassword>(f => { asked = true; ((Button)Find(f, "btnCancel")).PerformClick(); }))
      {
        dlg = new dlgPdfViewer(MakePdf(2, null));
      }

      Assert.True(dlg.PaswordSuccess);
      Assert.False(asked);
      Assert.Equal(2, Find(dlg, "flpPage").Controls.Count);
    }

    [Fact]
    public void PdfViewer_OpensEncryptedPdfOnlyWithItsPassword()
    {
      TestEnv.NewDatabase();
      DialogResult afterWrong = DialogResult.Abort;
      AnswerWhenOpen<dlgPdfPassword>(f =>
      {
        // A wrong password leaves the dialog open with DialogResult.None, so the same callback can
        // then try the right one.
        f.Password = "wrong";
        ((Button)Find(f, "btnOk")).PerformClick();
        afterWrong = f.DialogResult;
        f.Password = "pw";
        ((Button)Find(f, "btnOk")).PerformClick();
      });

      // The constructor shows the password dialog modally, and the timer answers it inside that
      // loop.
      var dlg = new dlgPdfViewer(MakePdf(1, "pw"));

      Assert.Equal(DialogResult.None, afterWrong);
      Assert.True(dlg.PaswordSuccess);
      Assert.Single(Find(dlg, "flpPage").Controls.Cast<Control>());
    }

    [Fact]
    public void PdfViewer_CancelledPasswordIsNotOpened()
    {
      TestEnv.NewDatabase();
      AnswerWhenOpen<dlgPdfPassword>(f => ((Button)Find(f, "btnCancel")).PerformClick());

      var dlg = new dlgPdfViewer(MakePdf(1, "pw"));

      Assert.False(dlg.PaswordSuccess);
    }
  }
}
