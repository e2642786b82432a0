/*
 * Builds a child window that shows one message as a coloured label, with a caption joining the
 * given text and the configured system name.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using static SupportTool.Commons.SSCommon;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Displays
{
	/// <summary>
	/// ShowMessage画面のクラス
	/// </summary>
	public class ShowMessage : ChildDisplay
	{
		public ShowMessage(string tstrMsg, string tstrText, Color clFore)
		{
			try
			{
				//画面初期化
				Text = tstrText + "] - [" + LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

				Label Label1 = new Label();

				//ラベル
				Label1.AutoSize = true;
				Label1.Location = new Point(10, 40);
				Label1.ForeColor = clFore;
				Label1.Text = tstrMsg;
				Label1.Font = new Font(g_DefaultFont, 9);
				Label1.Show();
				Controls.Add(Label1);
				SetControlText(Controls, Name);
			}
			catch (Exception ex)
			{
				// The failure is logged with the method name and rethrown, so the caller still
				// receives the exception.
				WriteLog("Exception::ShowMessage::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				throw;
			}
		}
	}
}
