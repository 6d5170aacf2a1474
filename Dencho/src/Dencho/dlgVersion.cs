/*
 * Fills the version dialog's labels from the running assembly's metadata when the dialog is built,
 * and the OK button only closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Dencho
{
    /// <summary>
    /// バージョン情報画面
    /// </summary>
    public partial class dlgVersion : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public dlgVersion()
        {
            InitializeComponent();

            //製品名、バージョン、著作権を表示
            Assembly asm = Assembly.GetExecutingAssembly();
            // The product name comes from AssemblyProductAttribute; the cast and the .Product
            // access assume that attribute is present on the assembly.
            lblProduct.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyProductAttribute))).Product;
            lblVersion.Text = "Version " + asm.GetName().Version.ToString();
            // The contact text chosen depends on clsCommon.FreeMode.
            lblCopyright.Text = "Copyright ©  vendor.example " + (clsCommon.FreeMode ? "free@vendor.example" : "license@vendor.example");
        }

        /// <summary>
        /// OKボタンクリック時
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">送信された値</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
