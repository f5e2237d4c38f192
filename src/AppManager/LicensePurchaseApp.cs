/*
 * A fixed dialog that explains how to buy a licence and opens the purchase page whose address
 * comes from the application settings. Instance shares one form and builds a new one only when
 * none exists or the last one was disposed. The close button only hides the form, so the same
 * instance and its state come back on the next call.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace AppManager
{
    // ライセンス購入のページ（購入方法の案内と、購入ページへのリンク）
    public partial class LicensePurchaseApp : Form
    {
        private static LicensePurchaseApp _instance;
        public static LicensePurchaseApp Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new LicensePurchaseApp();
                }
                return _instance;
            }
        }

        public LicensePurchaseApp()
        {
            InitializeComponent();

            // フォームのアイコンを変更する
            this.Icon = AppManager.Properties.Resources.APL_ICON_002;
        }

        // 購入ページのリンクをクリックした時の処理（アドレスは App.config の appSettings「LicensePurchaseUrl」）
        private void linkPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormMain.OpenWebPage_UserFunc(ConfigurationManager.AppSettings["LicensePurchaseUrl"]);
        }

        // 「閉じる」
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
    }
}
