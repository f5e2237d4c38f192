/*
 * Holds process-wide data: static DataPath and SysFileName shared by every form, plus one lazily
 * created GlobalObject that carries a SystemData.
 */
using System.Windows.Forms;


namespace AppManager
{
    // グロバールなオブジェクトのクラス
    public class GlobalObject
    {
        private static GlobalObject _instance;
        #region "複数フォーム間でデータ引き渡すグロバール変数"
        /// <summary>
        /// Logger.Log reassigns this on every call.
        /// </summary>
        public static string DataPath { get; set; }      //Dataフォルダのパス
        public static string SysFileName { get; set; }   //システムファイルの名前
        #endregion
        //Systemデータ
        public SystemData SystemData { get; set; }

        // privateコンストラクタ
        private GlobalObject()
        {
            this.SystemData = new SystemData();
        }

        // シングルトンのインスタンスを取得するプロパティ
        public static GlobalObject Instance
        {
            get
            {
                // Created on the first read of Instance; every later read returns the same object
                // and its SystemData.
                if (_instance == null)
                {
                    _instance = new GlobalObject();
                }
                return _instance;
            }
        }
    }
}
