/*
 * Wraps remote PHP endpoints that check one-time passwords and license keys, read a license key,
 * read or update an account's authentication counts, and read its status and trial end date, each
 * keyed by an email. Every method builds its endpoint URL by appending a script name to one base
 * address. It then POSTs its arguments as form fields through a new WebClient, decodes the reply
 * as UTF-8 and parses it into the return type. Errors are absorbed: each method returns a fixed
 * fallback instead of throwing, and only the one-time password check records the exception text in
 * the shared Message property.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace PHP
{
    /// <summary>
    /// Static, so every caller shares one Message value and no setup is needed before calling any
    /// method.
    /// </summary>
    public static class clsPHP
    {
        /// <summary>
        /// ドメイン
        /// </summary>
        const string m_strDomain = "https://license-server.example/app/certification/";

        /// <summary>
        /// メッセージ
        /// </summary>
        static string m_strMessage = "";
        /// <summary>
        /// Returns whatever text was last passed to OutputMessage; nothing resets it, so after a
        /// later successful call it still shows the earlier failure.
        /// </summary>
        public static string Message
        {
            get { return m_strMessage; }
        }

        /// <summary>
        /// Overwrites the shared message; within this class it is called only from
        /// CheckOnetimepassword's catch block, but being public, any caller can replace the text.
        /// </summary>
        public static void OutputMessage(string str)
        {
            m_strMessage = str;
        }

        /// <summary>
        /// ワンタイムパスワードが正しいかどうか
        /// </summary>
        /// <param name="strEmail">メール</param>
        /// <param name="strPassword">ワンタイムパスワード</param>
        /// <returns>成否</returns>
        public static bool CheckOnetimepassword(string strEmail, string strPassword)
        {
            bool bRet = false;
            // The base address is joined to the script name by plain concatenation, so it has to
            // end in a slash for the path to form correctly.
            string strAPI = m_strDomain + "CheckPassword.php";

            try
            {
                WebClient webClient = new WebClient();
                NameValueCollection hc = new NameValueCollection();
                hc.Add("Email", strEmail);
                hc.Add("OnetimePassword", strPassword);
                // UploadValues sends the collection as a form-encoded POST and returns the raw
                // response body; network failures and HTTP error statuses arrive as exceptions
                // handled below.
                byte[] resData = webClient.UploadValues(strAPI, hc);
                webClient.Dispose();

                //byte配列を文字列に変換します。
                string resText = System.Text.Encoding.UTF8.GetString(resData);
                // bool.TryParse accepts "True" or "false" in any letter case; any other body, such
                // as "1" or an empty reply, fails the parse and sets bRet to false, so only a
                // literal true answer counts as success.
                bool.TryParse(resText, out bRet);

            }
            catch (Exception e)
            {
                bRet = false;
                // Only this method stores exception text in Message; the other methods discard the
                // exception.
                OutputMessage(e.ToString());
            }
            return bRet;
        }

        /// <summary>
        /// ライセンスキーが正しいかどうか
        /// </summary>
        /// <param name="strEmail">メール</param>
        /// <param name="strLicenseKey">ライセンスキー</param>
        /// <returns>成否</returns>
        public static bool CheckLisenceKey(string strEmail, string strLicenseKey)
        {
            bool bRet = false;
            string strAPI = m_strDomain + "CheckLicenseKey.php";

            try
            {
                WebClient webClient = new WebClient();
                NameValueCollection hc = new NameValueCollection();
                hc.Add("Email", strEmail);
                hc.Add("LicenseKey", strLicenseKey);
                byte[] resData = webClient.UploadValues(strAPI, hc);
                webClient.Dispose();

                //byte配列を文字列に変換します。
                string resText = System.Text.Encoding.UTF8.GetString(resData);
                bool.TryParse(resText, out bRet);
            }
            catch
            {
                // No message is recorded here, so a network failure and a rejected key both come
                // back as the same false.
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// ライセンスキー取得
        /// </summary>
        /// <param name="strEmail">メール</param>
        /// <param name="strPassword">ワンタイムパスワード</param>
        /// <returns></returns>
        public static string ReadLicenseKey(string strEmail, string strPassword)
        {
            string strRet = "";
            string strAPI = m_strDomain + "ReadLicenseKey.php";

            try
            {
                WebClient webClient = new WebClient();
                NameValueCollection hc = new NameValueCollection();
                hc.Add("Email", strEmail);
                hc.Add("OnetimePassword", strPassword);
                byte[] resData = webClient.UploadValues(strAPI, hc);
                webClient.Dispose();

                //byte配列を文字列に変換します。
                strRet = System.Text.Encoding.UTF8.GetString(resData);
            }
            catch (Exception e)
            {
                // On failure the returned string is the exception text, not a key, and Message is
                // left unchanged, so the return value alone cannot tell a key from an error.
                strRet = e.ToString();
            }

            return strRet;
        }

        /// <summary>
        /// 未認証かどうか
        /// </summary>
        /// <param name="strEmail">メールアドレス</param>
        /// <param name="strPassword">パスワード</param>
        /// <returns>未認証</returns>
        public static bool CheckUncertified(string strEmail, string strPassword)
        {
            // Starts as true so that a request which throws counts as uncertified.
            bool bRet = true;
            string strAPI = m_strDomain + "CheckUncertified.php";

            try
            {
                WebClient webClient = new WebClient();
                NameValueCollection hc = new NameValueCollection();
                hc.Add("Email", strEmail);
                hc.Add("OnetimePassword", strPassword);
                byte[] resData = webClient.UploadValues(strAPI, hc);
                webClient.Dispose();

                //byte配列を文字列に変換します。
                string resText = System.Text.Encoding.UTF8.GetString(resData);
                // A body that does not parse as a boolean makes TryParse write false over the true
                // default, so a thrown exception is the only failure that yields true.
                bool.TryParse(resText, out bRet);

            }
            catch
            {
                bRet = true;
            }

            return bRet;
        }
        /// <summary>
        /// 1回認証かどうか更新
        /// </summary>
        /// <param name="strEmail">メールアドレス</param>
        /// <param name="strPassword">パスワード</param>
        /// <returns>成否</returns>
        public static bool UpdateAuthenticated(string strEmail, string strPassword)
        {
            bool bRet = false;
            string strAPI = m_strDomain + "UpdateAuthenticated.php";

            try
            {
                WebClient webClient = new WebClient();
                NameValueCollection hc = new NameValueCollection();
                hc.Add("Email", strEmail);
                // Sends the same two fields as CheckOnetimepassword, so the one-time password is
                // posted again with this update.
                hc.Add("OnetimePassword", strPassword);
                byte[] resData = webClient.UploadValues(strAPI, hc);
                webClient.Dispose();

                //byte配列を文字列に変換します。
                string resText = System.Text.Encoding.UTF8.GetString(resData);
                bool.TryParse(resText, out bRet);

            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 認証カウントを+1する
        /// </summary>
        /// <param name="strEmail">メールアドレス</param>
        /// <returns>成否</returns>
        public static bool IncrementAuthenticatedCount(string strEmail)
        {
            bool bRet = false;
            string strAPI = m_strDomain + "IncrementAuthenticatedCount.php";

            try
            {
                WebClient webClient = new WebClient();
                NameValueCollection hc = new NameValueCollection();
                // Only the email is posted; this increment carries no password.
                hc.Add("Email", strEmail);
                byte[] resData = webClient.UploadValues(strAPI, hc);
                webClient.Dispose();

                //byte配列を文字列に変換します。
                string resText = System.Text.Encoding.UTF8.GetString(resData);
                // A false result cannot show whether the count changed on the server; it covers a
                // false reply, an unparseable reply and a failed request alike.
                bool.TryParse(resText, out bRet);

            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 認証失敗カウントを+1する
        /// </summary>
        /// <param name="strEmail">メールアドレス</param>
        /// <returns>成否</returns>
        public static bool IncrementAuthenticatedTryCount(string strEmail)
        {
            bool bRet = false;
            string strAPI = m_strDomain + "IncrementAuthenticatedTryCount.php";

            try
            {
                WebClient webClient = new WebClient();
                NameValueCollection hc = new NameValueCollection();
                // Same single-field request as IncrementAuthenticatedCount, differing only in the
                // script name.
                hc.Add("Email", strEmail);
                byte[] resData = webClient.UploadValues(strAPI, hc);
                webClient.Dispose();

                //byte配列を文字列に変換します。
                string resText = System.Text.Encoding.UTF8.GetString(resData);
                bool.TryParse(resText, out bRet);

            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 状態を取得
        /// </summary>
        /// <param name="strEmail">メールアドレス</param>
        /// <returns>非アクティブ(0)、トライアル(1)、ライセンス(2)、マシン移動したので停止(3)、違反したので停止(4)</returns>
        public static int ReadAccountStatus(string strEmail)
        {
            // 999 lies outside the 0 to 4 range documented above and survives only when the
            // request throws.
            int iRet = 999;
            string strAPI = m_strDomain + "ReadAccountStatus.php";

            try
            {
                WebClient webClient = new WebClient();
                NameValueCollection hc = new NameValueCollection();
                hc.Add("Email", strEmail);
                byte[] resData = webClient.UploadValues(strAPI, hc);
                webClient.Dispose();

                //byte配列を文字列に変換します。
                string resText = System.Text.Encoding.UTF8.GetString(resData);
                // int.TryParse sets iRet to 0 when the reply is not an integer, so an unparseable
                // body reads as the inactive status 0 rather than 999; a reply of "2" returns 2.
                int.TryParse(resText, out iRet);
            }
            catch
            {
                iRet = 999;
            }

            return iRet;
        }

        /// <summary>
        /// トライアル終了日を取得
        /// </summary>
        /// <param name="strEmail">メールアドレス</param>
        /// <returns>トライアル終了日</returns>
        public static DateTime ReadAccountTrialPeriod(string strEmail)
        {
            // DateTime.Now is captured at entry, before the network call, and is kept only if the
            // request throws.
            DateTime dtRet = DateTime.Now;
            string strAPI = m_strDomain + "ReadAccountTrialPeriod.php";

            try
            {
                WebClient webClient = new WebClient();
                NameValueCollection hc = new NameValueCollection();
                hc.Add("Email", strEmail);
                byte[] resData = webClient.UploadValues(strAPI, hc);
                webClient.Dispose();

                //byte配列を文字列に変換します。
                string resText = System.Text.Encoding.UTF8.GetString(resData);
                // TryParse reads the reply using the current culture's date formats; a reply it
                // cannot parse sets dtRet to DateTime.MinValue, replacing the DateTime.Now
                // default.
                DateTime.TryParse(resText, out dtRet);
            }
            catch
            {
                // The clock is read again here, so this fallback is slightly later than the value
                // set at entry.
                dtRet = DateTime.Now;
            }

            return dtRet;
        }
    }

}
