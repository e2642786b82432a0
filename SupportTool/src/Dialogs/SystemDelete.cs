/*
 * Lists the system folders under the program data SystemData folder, except the one currently
 * loaded, and deletes the chosen one after confirmation. A folder qualifies only if it has both a
 * setting file list and a database file. The constructor fills the combo box and a map from folder
 * name to full path, and disables the decision button when there is nothing to list. A successful
 * delete closes the dialog with DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DravoDex.Net.Application;
using SupportTool.Commons;
using SupportTool.Forms;

namespace SupportTool.Dialogs
{
    /// <summary>システム削除ダイアログ。読込中でないシステムのフォルダと DB を削除します。</summary>
    public class SystemDelete : DialogDisplay
    {
        /// <summary>表示名 → システムフォルダ</summary>
        private readonly Dictionary<string, string> _systemDirs = new Dictionary<string, string>();
        /// <summary>
        /// DropDownList means only listed names can be picked, which keeps the lookup in
        /// _systemDirs valid.
        /// </summary>
        private readonly ComboBox cmbSystem = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(20, 80), Size = new Size(400, 24) };
        private readonly Button btnExe = new Button { Location = new Point(230, 120), Size = new Size(90, 28) };
        private readonly Button btnCancel = new Button { Location = new Point(330, 120), Size = new Size(90, 28) };

        public SystemDelete()
        {
            Name = nameof(SystemDelete);
            ClientSize = new Size(440, 165);
            Font = new Font(SSCommon.g_DefaultFont, 9f);
            Text = SSConstLanguage.LanguageData.CmnMainCaption + SSConstLanguage.LanguageData.DlgTitleSysDelete;
            Controls.Add(new Label { Text = SSConstLanguage.LanguageData.DelSystemLblDisplayTitle, Font = new Font(SSCommon.g_DefaultFont, 14.25f, FontStyle.Bold), Location = new Point(20, 15), AutoSize = true });
            Controls.Add(new Label { Text = SSConstLanguage.LanguageData.DelSystemLblText_1, Location = new Point(20, 55), AutoSize = true });
            btnExe.Text = SSConstLanguage.LanguageData.DlgCommonBtnDecision;
            btnCancel.Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel;
            Controls.AddRange(new Control[] { cmbSystem, btnExe, btnCancel });
            AcceptButton = btnExe;
            CancelButton = btnCancel;
            btnExe.Click += btnExe_Click;
            btnCancel.Click += (sender, e) => Close();

            // 読込中のシステムは削除できないので一覧に出さない
            var systemDataPath = SSCommon.g_ProgramDataPath + "\\SystemData";
            if (Directory.Exists(systemDataPath))
            {
                // Backslashes are turned into slashes on both sides, so a difference in separator
                // style does not hide the loaded system.
                foreach (var dir in Directory.GetDirectories(systemDataPath).Where(x => SSCommon.IsSettingFileList(x) && SSCommon.IsDBFile(x) && x.Replace('\\', '/') != SSCommon.g_LoadSystemDirectry.Replace('\\', '/')))
                {
                    _systemDirs.Add(Path.GetFileName(dir), dir);
                    cmbSystem.Items.Add(Path.GetFileName(dir));
                }
            }
            if (cmbSystem.Items.Count > 0)
            {
                // The first entry is preselected, so pressing the decision button at once deletes
                // that system after confirmation.
                cmbSystem.SelectedIndex = 0;
            }
            // With no candidates, the decision button is disabled.
            btnExe.Enabled = cmbSystem.Items.Count > 0;
        }

        private void btnExe_Click(object sender, EventArgs e)
        {
            var name = SSCommon.TryParseString(cmbSystem.SelectedItem);
            // Does nothing when the selected name has no entry in the map.
            if (!_systemDirs.TryGetValue(name, out var dir))
            {
                return;
            }
            // The confirmation text has its [ReplaceString] placeholder replaced with the system
            // name. Any answer other than OK cancels.
            if (SSCommon.MessageConfirm(MessageCommon.MsgConfSystemDelete.Replace("[ReplaceString]", name)) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // On success, a completion message is shown and the dialog closes with OK. On
                // failure, the error is logged and shown, and the dialog stays open.
                SSCommon.DBDeleteDirectory(dir);
                SSCommon.MessageComplete(MessageCommon.MsgCompSystemDelete.Replace("[ReplaceString]", name));
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }
    }
}
