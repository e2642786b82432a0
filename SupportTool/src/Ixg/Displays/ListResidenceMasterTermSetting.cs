/*
 * Loads terminal records whose TERM_KBN is 14 from SQLite and shows them in a grid sorted by
 * TOU_NO_CD and then room number. The only value saved back is the phone mobile connection check
 * interval, chosen through a combo column. The constructor loads the data, builds the columns,
 * then fills the rows, and DoSave later writes the edited rows back. Grid rows and _termList share
 * one order, and DoSave relies on that to find each entity.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Displays {
    public class ListResidenceMasterTermSetting : IxgListBase {

        #region 列挙体

        /// <summary>
        /// Column order must match the grid columns, because rows are read and written by casting
        /// these values to column indexes.
        /// </summary>
        enum _EField {
            XX_TOU_NO,
            XX_ROOM_NO,
            XX_TERM_NM,
            DS_PHONE_MOBILE_CONNECTION_CHECK_INTERVAL,
        }

        #endregion

        #region クラス

        /// <summary>
        /// Wraps one M_TERM with its room join info, built from the term's ROOM_ID.
        /// </summary>
        class ListItem : ListItemBase {
            #region プロパティ

            public TouRoomJoinInfo<M_TERM> TouRoom { get; }

            #endregion
            #region コンストラクタ

            public ListItem(M_TERM term) {
                TouRoom = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
            }

			#endregion
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// Holds the loaded items in display order, and each load replaces the whole list.
		/// </summary>
		private List<ListItem> _termList { get; set; } = new List<ListItem>();

		#endregion

		#region コンストラクタ

		/// <summary>
		/// Any exception is logged and shown instead of thrown, so the control can still open with
		/// a partial or empty grid.
		/// </summary>
		public ListResidenceMasterTermSetting(System.Data.SQLite.SQLiteConnection sqlConn) {
			try {
				InitializeComponent();
				this.FontInit();
				//データ読み込み
				_DataLoad(sqlConn);
				//グリッド
				gdBase.BeginUpdate();
				_GridSetup();
				_GridDataSetup();
				_GridSetupComplete(gdBase, null, null, null);

			} catch(Exception ex) {
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			} finally {
				gdBase.EndUpdate();
			}
		}
		private void _DataLoad(System.Data.SQLite.SQLiteConnection sqlConn) {
			// Room codes sort by number, so "2" comes before "10", and codes that do not parse
			// sort last through int.MaxValue.
			_termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, string.Format("{0} IN ({1})", "TERM_KBN", 14))
				.Select(x => new ListItem(x))
				.OrderBy(x => x.TouRoom.TOU_NO_CD)
				.ThenBy(x => int.TryParse(x.TouRoom.ROOM_NO_CD, out int r) ? r : int.MaxValue)
				.ToList();

		}

		private void _GridSetup() {
			// Column keys are taken from the _EField names, so renaming an enum value also renames
			// the key used to look up that column.
			gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 3);
			// Every combo key must parse as an integer and be unique after parsing, or setup
			// throws.
			gdBase.ColumnDataMapSet<int>(gdBase.Cols[_EField.DS_PHONE_MOBILE_CONNECTION_CHECK_INTERVAL.ToString()]
				, SupportTool.ConfigFiles.ComboBoxItems.Get("CMB_PHONE_MOBILE_CONNECTION_CHECK_INTERVAL_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value)
			, true);
		}


		private void _GridDataSetup() {
			// Adds rows in _termList order, and the interval cell holds the raw integer, which the
			// column's combo map turns into display text.
			foreach(var item in _termList) {
				var row = gdBase.Rows.Add();
				row[(int)_EField.XX_TOU_NO] = item.TouRoom.TOU_NO_CD;
				row[(int)_EField.XX_ROOM_NO] = item.TouRoom.ROOM_NO_CD;
				row[(int)_EField.XX_TERM_NM] = item.TouRoom.Data.TERM_NM;
				row[(int)_EField.DS_PHONE_MOBILE_CONNECTION_CHECK_INTERVAL] = item.TouRoom.Data.PHONE_MOBILE_CONNECTION_CHECK_KBN;
			}
		}


		#endregion 

		#region 保存

		public override bool DoSave(System.Data.SQLite.SQLiteConnection sqlConn, ref string errMsg) {
			// Starts after the fixed rows (InitializeComponent sets five) and skips any row whose
			// EDIT_ROW flag does not parse as true.
			for(int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; ++i) {
				if(SSCommon.TryParseBoolean(gdBase.GetData(i, "EDIT_ROW"))) {
					// Grid rows map to _termList by position minus the fixed rows, which holds
					// only while the grid order matches the load order.
					var item = _termList[i - gdBase.Rows.Fixed].TouRoom.Data;
					// Each edited row commits in its own transaction, so an exception leaves
					// earlier rows saved.
					Sql.SQLCommon.Transaction(sqlConn, (_, trans) => {
						item.PHONE_MOBILE_CONNECTION_CHECK_KBN = SSCommon.TryParseInt32(gdBase.GetData(i, (int)_EField.DS_PHONE_MOBILE_CONNECTION_CHECK_INTERVAL));
						NorveviaDbEntityLight.Update(item, sqlConn);

						trans.Commit();
					});
				}
			}
			// Clears the edit flags so the same rows are not saved again.
			gdBase.CellsEditClear();

			// Always reports success, and errMsg is never set here.
			return true;
		}

		#endregion

		#region Windows フォーム デザイナーで生成されたコード

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Sets Rows.Count and Rows.Fixed both to 5, so the grid starts with fixed rows only and
		/// data rows are appended after them.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListResidenceMasterTermSetting));
			this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
			this.SuspendLayout();
			// 
			// gdBase
			// 
			this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gdBase.AllowEditFlagUpdate = true;
			this.gdBase.AllowFiltering = true;
			this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Spill;
			this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.gdBase.AutoClipboard = true;
			this.gdBase.ClipboardCopyWithHide = false;
			this.gdBase.ClipboardCopyWithZeroWidth = true;
			this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue" +
    ";\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Styl" +
    "e:\"BackColor:AliceBlue;\";}\t";
			this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gdBase.ExcelLikeCursorJump = true;
			this.gdBase.HelpEnabled = true;
			this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.gdBase.Location = new System.Drawing.Point(0, 0);
			this.gdBase.Name = "gdBase";
			this.gdBase.NullEmptyString = ";";
			this.gdBase.Rows.Count = 5;
			this.gdBase.Rows.DefaultSize = 18;
			this.gdBase.Rows.Fixed = 5;
			this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.ShowScrollLimitsOnOwnerDraw;
			this.gdBase.Size = new System.Drawing.Size(300, 300);
			this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
			this.gdBase.TabIndex = 4;
			// 
			// ListResidenceMasterTermSetting
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Controls.Add(this.gdBase);
			this.Name = "ListResidenceMasterTermSetting";
			this.Text = "ListResidenceMasterTermSetting";
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
			this.ResumeLayout(false);

		}

		public Controls.IxgC1FlexGrid gdBase;
		#endregion Windows フォーム デザイナーで生成されたコード
	}
}
