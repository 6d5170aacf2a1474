using System.Windows.Forms;

namespace Dencho
{
    /// <summary>
    /// 親画面の上に表示するメッセージボックス
    /// </summary>
    public static class MsgBox
    {
        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="owner">親画面</param>
        /// <param name="text">メッセージ</param>
        /// <returns>押されたボタン</returns>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            return Show(owner, text, "");
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="owner">親画面</param>
        /// <param name="text">メッセージ</param>
        /// <param name="caption">タイトル</param>
        /// <returns>押されたボタン</returns>
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }
    }
}
