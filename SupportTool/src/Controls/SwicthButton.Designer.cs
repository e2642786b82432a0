using System;
using System.ComponentModel;
using System.Windows.Forms;
using DravoDex.Net.Application;

namespace SupportTool.Controls
{
    partial class SwicthButton
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        public event EventHandler<ChangedEventArgs> OnMenuTypeChanged;
        public class ChangedEventArgs : EventArgs
        {
            public bool Cancel { get; set; }
            public EMenuType ValueOld { get; private set; }
            public EMenuType ValueNew { get; private set; }

            public ChangedEventArgs(EMenuType valueOld, EMenuType valueNew)
            {
                ValueOld = valueOld;
                ValueNew = valueNew;
            }
        }
        public enum EMenuType
        {
            IxList,         // ①
            IxTerminal,     // ②
            IxgAdvanced,    // ③
            IxgBasic,       // ④

            IxgManagement,  // EXT-3
            IxgUserMode,    // EXT-4
            IxgAdminMode,   // EXT-4
        }
        EMenuType _menuTypeSelected = EMenuType.IxgBasic;
        public bool CheckedTerminal { get {return _menuTypeSelected == EMenuType.IxTerminal; } }
        public bool CheckedList { get { return _menuTypeSelected != EMenuType.IxTerminal; } }
        public EMenuType MenuTypeSelected { get { return _menuTypeSelected; }
            set {
                try
                {
                    if (_menuTypeSelected == value) return;
                    var valueOld = _menuTypeSelected;
                    _menuTypeSelected = value;

                    var e = new ChangedEventArgs(valueOld, value);
                    OnMenuTypeChanged?.Invoke(this, e);

                    if (e.Cancel) _menuTypeSelected = valueOld;
                }
                catch (Exception ex)
                {
                    AppCommon.Logger.Error(ex, ex.Message);
                    Commons.SSCommon.MessageError(ex.Message);
                }
            } }

        /// <summary> 
        /// 使用中のすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SwicthButton
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SwicthButton";
            this.Size = new global::System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
