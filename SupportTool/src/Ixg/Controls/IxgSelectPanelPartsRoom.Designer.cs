using SupportTool.Controls;

namespace SupportTool.Ixg.Controls
{
    partial class IxgSelectPanelPartsRoom
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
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
            this.grpBorder1 = new System.Windows.Forms.GroupBox();
            this.cmb2 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmb1 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.grpBorder3 = new System.Windows.Forms.GroupBox();
            this.cmb4 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmb3 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lbl4 = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.chk4 = new System.Windows.Forms.CheckBox();
            this.btn1 = new QuaviLin.Controls.IxButton();
            this.grpBorder2 = new System.Windows.Forms.GroupBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chk2 = new System.Windows.Forms.CheckBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.btn2 = new QuaviLin.Controls.IxButton();
            this.btn3 = new QuaviLin.Controls.IxButton();
            this.grpBorder4 = new System.Windows.Forms.GroupBox();
            this.grpBorder1.SuspendLayout();
            this.grpBorder3.SuspendLayout();
            this.grpBorder2.SuspendLayout();
            this.grpBorder4.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBorder1
            // 
            this.grpBorder1.Controls.Add(this.cmb2);
            this.grpBorder1.Controls.Add(this.cmb1);
            this.grpBorder1.Controls.Add(this.lbl2);
            this.grpBorder1.Controls.Add(this.lbl1);
            this.grpBorder1.Location = new System.Drawing.Point(8, 0);
            this.grpBorder1.Name = "grpBorder1";
            this.grpBorder1.Size = new System.Drawing.Size(136, 96);
            this.grpBorder1.TabIndex = 0;
            this.grpBorder1.TabStop = false;
            // 
            // cmb2
            // 
            this.cmb2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmb2.FormattingEnabled = true;
            this.cmb2.KeyName = "";
            this.cmb2.Location = new System.Drawing.Point(80, 40);
            this.cmb2.Name = "cmb2";
            this.cmb2.Size = new System.Drawing.Size(48, 20);
            this.cmb2.TabIndex = 4;
            // 
            // cmb1
            // 
            this.cmb1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmb1.FormattingEnabled = true;
            this.cmb1.KeyName = "";
            this.cmb1.Location = new System.Drawing.Point(80, 16);
            this.cmb1.Name = "cmb1";
            this.cmb1.Size = new System.Drawing.Size(48, 20);
            this.cmb1.TabIndex = 2;
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(8, 40);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(53, 12);
            this.lbl2.TabIndex = 3;
            this.lbl2.Text = "部屋種別";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(8, 16);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(41, 12);
            this.lbl1.TabIndex = 1;
            this.lbl1.Text = "棟番号";
            // 
            // grpBorder3
            // 
            this.grpBorder3.Controls.Add(this.cmb4);
            this.grpBorder3.Controls.Add(this.cmb3);
            this.grpBorder3.Controls.Add(this.lbl4);
            this.grpBorder3.Controls.Add(this.lbl3);
            this.grpBorder3.Controls.Add(this.chk4);
            this.grpBorder3.Location = new System.Drawing.Point(260, 0);
            this.grpBorder3.Name = "grpBorder3";
            this.grpBorder3.Size = new System.Drawing.Size(628, 96);
            this.grpBorder3.TabIndex = 9;
            this.grpBorder3.TabStop = false;
            // 
            // cmb4
            // 
            this.cmb4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmb4.FormattingEnabled = true;
            this.cmb4.KeyName = "";
            this.cmb4.Location = new System.Drawing.Point(396, 40);
            this.cmb4.Name = "cmb4";
            this.cmb4.Size = new System.Drawing.Size(48, 20);
            this.cmb4.TabIndex = 15;
            // 
            // cmb3
            // 
            this.cmb3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmb3.FormattingEnabled = true;
            this.cmb3.KeyName = "";
            this.cmb3.Location = new System.Drawing.Point(396, 16);
            this.cmb3.Name = "cmb3";
            this.cmb3.Size = new System.Drawing.Size(48, 20);
            this.cmb3.TabIndex = 13;
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(233, 40);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(144, 12);
            this.lbl4.TabIndex = 14;
            this.lbl4.Text = "ドアホン/集合玄関機表示数";
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(233, 16);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(65, 12);
            this.lbl3.TabIndex = 12;
            this.lbl3.Text = "親機表示数";
            // 
            // chk4
            // 
            this.chk4.AutoSize = true;
            this.chk4.Location = new System.Drawing.Point(8, 16);
            this.chk4.Name = "chk4";
            this.chk4.Size = new System.Drawing.Size(195, 16);
            this.chk4.TabIndex = 10;
            this.chk4.Text = "First Name / Last Name / ﾌﾘｶﾞﾅ";
            this.chk4.UseVisualStyleBackColor = true;
            // 
            // btn1
            // 
            this.btn1.Location = new System.Drawing.Point(894, 16);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(78, 23);
            this.btn1.TabIndex = 18;
            this.btn1.Text = "button1";
            this.btn1.UseVisualStyleBackColor = true;
            // 
            // grpBorder2
            // 
            this.grpBorder2.Controls.Add(this.chk3);
            this.grpBorder2.Controls.Add(this.chk2);
            this.grpBorder2.Controls.Add(this.chk1);
            this.grpBorder2.Location = new System.Drawing.Point(150, 0);
            this.grpBorder2.Name = "grpBorder2";
            this.grpBorder2.Size = new System.Drawing.Size(104, 96);
            this.grpBorder2.TabIndex = 5;
            this.grpBorder2.TabStop = false;
            // 
            // chk3
            // 
            this.chk3.AutoSize = true;
            this.chk3.Location = new System.Drawing.Point(60, 15);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(36, 16);
            this.chk3.TabIndex = 8;
            this.chk3.Text = "13";
            this.chk3.UseVisualStyleBackColor = true;
            // 
            // chk2
            // 
            this.chk2.AutoSize = true;
            this.chk2.Location = new System.Drawing.Point(8, 40);
            this.chk2.Name = "chk2";
            this.chk2.Size = new System.Drawing.Size(30, 16);
            this.chk2.TabIndex = 7;
            this.chk2.Text = "9";
            this.chk2.UseVisualStyleBackColor = true;
            // 
            // chk1
            // 
            this.chk1.AutoSize = true;
            this.chk1.Location = new System.Drawing.Point(8, 16);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(30, 16);
            this.chk1.TabIndex = 6;
            this.chk1.Text = "4";
            this.chk1.UseVisualStyleBackColor = true;
            // 
            // btn2
            // 
            this.btn2.Location = new System.Drawing.Point(17, 18);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(78, 23);
            this.btn2.TabIndex = 19;
            this.btn2.Text = "button2";
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // btn3
            // 
            this.btn3.AutoSize = true;
            this.btn3.Location = new System.Drawing.Point(111, 18);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(78, 23);
            this.btn3.TabIndex = 20;
            this.btn3.Text = "button3";
            this.btn3.UseVisualStyleBackColor = true;
            // 
            // grpBorder4
            // 
            this.grpBorder4.Controls.Add(this.btn2);
            this.grpBorder4.Controls.Add(this.btn3);
            this.grpBorder4.Location = new System.Drawing.Point(996, 3);
            this.grpBorder4.Name = "grpBorder4";
            this.grpBorder4.Size = new System.Drawing.Size(200, 93);
            this.grpBorder4.TabIndex = 21;
            this.grpBorder4.TabStop = false;
            // 
            // IxgSelectPanelPartsRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBorder4);
            this.Controls.Add(this.grpBorder2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.grpBorder3);
            this.Controls.Add(this.grpBorder1);
            this.Name = "IxgSelectPanelPartsRoom";
            this.Size = new System.Drawing.Size(1264, 100);
            this.grpBorder1.ResumeLayout(false);
            this.grpBorder1.PerformLayout();
            this.grpBorder3.ResumeLayout(false);
            this.grpBorder3.PerformLayout();
            this.grpBorder2.ResumeLayout(false);
            this.grpBorder2.PerformLayout();
            this.grpBorder4.ResumeLayout(false);
            this.grpBorder4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBorder1;
        private SupportTool.Controls.BaseComboBoxNoEdit cmb1;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.Label lbl1;
        private BaseComboBoxNoEdit cmb2;
        private System.Windows.Forms.GroupBox grpBorder3;
        private System.Windows.Forms.CheckBox chk4;
        private BaseComboBoxNoEdit cmb4;
        private BaseComboBoxNoEdit cmb3;
        private System.Windows.Forms.Label lbl4;
        private System.Windows.Forms.Label lbl3;
        private QuaviLin.Controls.IxButton btn1;
        private System.Windows.Forms.GroupBox grpBorder2;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chk2;
        private System.Windows.Forms.CheckBox chk1;
        private QuaviLin.Controls.IxButton btn2;
        private QuaviLin.Controls.IxButton btn3;
        private System.Windows.Forms.GroupBox grpBorder4;
    }
}
