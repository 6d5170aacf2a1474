/*
 * Lets only one copy run at a time by holding a named mutex, then decides whether the app runs
 * restricted, using a free-mode registry flag, a key file, and the account status and trial period
 * read for the saved email. A failed account or key check can open the license dialog, save the
 * entered email and restart the app. Exceptions are logged, and the mutex is released only if this
 * process acquired it.
 */
using Microsoft.Win32;
using System;
using System.Threading;
using System.Windows.Forms;
using PHP;
using System.IO;

namespace Dencho
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            string gMutex = "DenchoFree";
            // Passing false for initial ownership means ownership comes only from the WaitOne call
            // below.
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, gMutex);
            bool hasHandle = false;
            try
            {
                try
                {
                    // A zero timeout polls without blocking and returns false while another
                    // instance holds the mutex; an abandoned mutex still grants ownership, so the
                    // catch treats it as acquired.
                    hasHandle = mutex.WaitOne(0, false);
                }
                catch (System.Threading.AbandonedMutexException) { hasHandle = true; }

                if (!hasHandle)
                {
                    // ２重起動チェック
                    MessageBox.Show("多重起動はできません。");
                    return;
                }

                // バージョン取得
                clsCommon.FreeMode = clsCommon.ReadFreeModeRegistry() | !(System.IO.File.Exists("AuthenticationKey.md5"));

                // The email may be empty; the revocation branch needs a non-empty email, so an
                // empty one with that status falls through to the license key check.
                string email_ = Dencho.Properties.Settings.Default.Email;
                int AccountStatus = PHP.clsPHP.ReadAccountStatus(email_);

                // Branch order matters: free mode wins over any account status, and every path
                // that reaches Application.Run sets RestrictionMode.
                if (clsCommon.FreeMode == true)
                {
                    clsCommon.RestrictionMode = true;

                }
                else if (AccountStatus == ライセンス認証.dlgLicense.AccountSatus_Trial)
                {
                    DateTime TrialPeriod_ = PHP.clsPHP.ReadAccountTrialPeriod(email_);

                    // An already ended trial restricts the app; otherwise the end date is shown
                    // and the app is unrestricted.
                    if (TrialPeriod_ < DateTime.Now)
                    {
                        MessageBox.Show("登録されたEmailアドレスの、試用期間は終了しました。", "確認", MessageBoxButtons.OK);
                        clsCommon.RestrictionMode = true;
                    }
                    else
                    {
                        MessageBox.Show("登録されたEmailアドレスの、試用期限は" + TrialPeriod_.ToString() + "です。", "確認", MessageBoxButtons.OK);
                        clsCommon.RestrictionMode = false;
                    }

                }
                else if (AccountStatus == ライセンス認証.dlgLicense.AccountSatus_Revocation && email_ != "")
                {
                    if (MessageBox.Show("本アプリに入力されたEmailアドレスは、未登録またはアカウント失効中のものです。\r\n新規ライセンスの認証を行いますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ライセンス認証.dlgLicense frmLicens_ = new ライセンス認証.dlgLicense();
                        frmLicens_.EmailAddress = Dencho.Properties.Settings.Default.Email;

                        if (frmLicens_.ShowDialog() == DialogResult.OK)
                        {
                            // The email is saved only on OK, but the restart runs either way, so a
                            // cancelled dialog repeats all checks with the old email.
                            Dencho.Properties.Settings.Default["Email"] = frmLicens_.EmailAddress;
                            Dencho.Properties.Settings.Default.Save();
                        }
                        Application.Restart();
                        // Returning skips the main form; the finally block still releases the
                        // mutex.
                        return;
                    }
                    else
                    {
                        clsCommon.RestrictionMode = true;
                    }


                }
                else if (!PHP.clsPHP.CheckLisenceKey(email_, clsCommon.ReadLicenseFile()))
                {
                    if (MessageBox.Show("ライセンス認証を行いますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        ライセンス認証.dlgLicense frmLicens_ = new ライセンス認証.dlgLicense();
                        frmLicens_.EmailAddress = Dencho.Properties.Settings.Default.Email;

                        if (frmLicens_.ShowDialog() == DialogResult.OK)
                        {
                            Dencho.Properties.Settings.Default["Email"] = frmLicens_.EmailAddress;
                            Dencho.Properties.Settings.Default.Save();
                        }
                        Application.Restart();
                        return;
                    }
                    else
                    {
                        clsCommon.RestrictionMode = true;
                    }
                }
                else
                {
                    clsCommon.RestrictionMode = false;
                }


                // Both calls must come before the first window is created; Run then blocks until
                // the main form closes.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain());
            }
            catch (Exception ex)
            {
                // Failures here are only logged, and the app then exits.
                clsLog.FileSave("ex:" + ex.ToString());
            }
            finally
            {
                if (hasHandle)
                {
                    // Only the owning thread may release the mutex, hence the hasHandle guard.
                    mutex.ReleaseMutex();
                }
                mutex.Close();
            }
        }
    }
}
