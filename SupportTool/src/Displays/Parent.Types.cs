/*
 * Declares helper types nested in the main screen's partial class: a record linking a menu key to
 * a display type and main panel, a pair of terminal data lists, a close mode code and a
 * parameterless delegate, plus an extension for building lists of display records.
 */
using System;
using System.Collections.Generic;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Displays
{
	/// <summary>
	/// メイン画面のクラス
	/// </summary>
	public partial class Parent : Forms.ParentDisplay
	{
		public class _IxgDisplayInfo
		{
			public string MenuKey { get; private set; }
			public Type DisplayType { get; private set; }
			public SSConst.MainPanel MainPanelId { get; private set; }

			public _IxgDisplayInfo(string menuKey, Type displayType, SSConst.MainPanel mainPanelId)
			{
				MenuKey = menuKey;
				DisplayType = displayType;
				MainPanelId = mainPanelId;
			}
		}

		private class TemplateData
		{
			public TerminalBaseDataList BaseDataList { get; }
			public TerminalDataList DataList { get; }

			public TemplateData(TerminalBaseDataList baseDataList, TerminalDataList dataList)
			{
				BaseDataList = baseDataList;
				DataList = dataList;
			}
		}

		private enum CloseMode : int
		{
			OK = 0,
			Cancel = 1,
			Kill = 2,
		}

		private delegate void EndMsgFormDelegate();
	}

	public static class _IxgDisplayInfoExtensions
	{
		/// <summary>
		/// Collection initializers of this list type can take { key, type, panel } entries, because
		/// initializer syntax binds to any accessible Add extension method.
		/// </summary>
		public static void Add(this List<Parent._IxgDisplayInfo> list, string menuKey, Type displayType, SSConst.MainPanel mainPanelId)
		{
			list.Add(new Parent._IxgDisplayInfo(menuKey, displayType, mainPanelId));
		}
	}
}
