/*
 * Hosts a set of part panels: the constructor materializes the parts, hides the base class's
 * designed panel and adds the parts as child controls, and ReArrange later has each part lay
 * itself out before the panel is sized to fit them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DravoDex.Net.Application;
using SupportTool.Controls;

namespace SupportTool.Ixg.Controls
{
    public class IxgSelectPanel : BaseSelectPanel
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IxgSelectPanel
            // 
            this.AutoScroll = true;
            this.Dock = DockStyle.Fill;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 選択パネル。すべての「Control」を「List&lt;IxgSelectPanelPartsBase&gt;」にしたので「Show()/Hide()」では表示・非表示を切り替えることができなくなってしまった。
        /// </summary>
        /// <param name="parts"></param>
        public IxgSelectPanel(IEnumerable<IxgSelectPanelPartsBase> parts) : base(null)
        {
            try
            {
                // The sequence is enumerated once, before InitializeComponent, so an enumeration
                // failure is logged and rethrown like any other.
                var panelItems = parts.ToArray();
                InitializeComponent();    // 【②】コンストラクタで生成

                // デザインで作成したパネルは非表示
                m_BasePanel.Visible = false;

                // 他部品で作成したパネルを設定
                this.Controls.AddRange(panelItems);

                //Delphi;Transform(Self);に相当
                this.FontInit();
            }
            catch (Exception e)
            {
                AppCommon.Logger.Debug(e, e.Message);
                throw;
            }
        }

        public void ReArrange()
        {
            var controls = this.Controls.Cast<Control>().Where(x => x is IxgSelectPanelPartsBase).Cast<IxgSelectPanelPartsBase>().ToArray();
            foreach (var item in controls)
            {
                item.ReArrange();
            }

            // The size comes from the lowest Bottom and rightmost Right among the parts; with no
            // parts Max throws InvalidOperationException.
            this.Height = controls.Max(x => x.Bottom);
            this.Width = controls.Max(x => x.Right);
        }
    }
}
