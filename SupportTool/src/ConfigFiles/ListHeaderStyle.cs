/*
 * Loads the column styles of the header display file under the application's Config folder into
 * the shared MainDataList.HeaderStyles dictionary, keyed by KEYNAME, and returns how many were
 * stored. The settings grid later reads these entries for column width, visibility and combo-box
 * columns.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SupportTool.Commons;

namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// 一覧画面の列スタイル (ヘッダー表示ファイルの Style 要素)
    /// </summary>
    public class ListHeaderStyle
    {
        public string KeyName { get; set; } = string.Empty;
        /// <summary>列幅 (SSCommon.WriteListHeaderStyle で WIDTH に書き戻す)</summary>
        public int Width { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>編集可能</summary>
        public bool Edit { get; set; } = true;
        /// <summary>セルの入力形態 ("BUTTON" 等)</summary>
        public string SetControl { get; set; } = string.Empty;
        public Color BackColor { get; set; } = Color.White;

        /// <summary>
        /// ヘッダー表示ファイルの Style 要素 (KEYNAME WIDTH VISIBLE EDIT SETCONTROL BACKCOLOR) を MainDataList.HeaderStyles に読み込む
        /// </summary>
        public static int LoadFromFile()
        {
            string srcFileName = SSCommon.g_ApplicationPath + @"\Config" + SSCommon.g_FileHeaderCaptionList;
            // Cleared before the existence check, so a missing file leaves HeaderStyles empty when
            // the exception is thrown.
            MainDataList.HeaderStyles.Clear();
            if (!File.Exists(srcFileName))
                throw new FileNotFoundException("ListHeaderStyle", srcFileName);

            foreach (var e in XDocument.Load(srcFileName).Descendants("Style").Where(x => x.Attribute("KEYNAME") != null))
            {
                var style = new ListHeaderStyle { KeyName = (string)e.Attribute("KEYNAME") };
                // Missing or unparseable attributes keep the defaults (width 0, visible,
                // editable); bool.TryParse accepts True or False in any letter case, but not 1 or
                // 0.
                if (int.TryParse((string)e.Attribute("WIDTH"), out int width)) style.Width = width;
                if (bool.TryParse((string)e.Attribute("VISIBLE"), out bool visible)) style.Visible = visible;
                if (bool.TryParse((string)e.Attribute("EDIT"), out bool edit)) style.Edit = edit;
                style.SetControl = (string)e.Attribute("SETCONTROL") ?? string.Empty;
                if (e.Attribute("BACKCOLOR") != null) style.BackColor = ColorTranslator.FromHtml((string)e.Attribute("BACKCOLOR"));
                // A later Style with the same KEYNAME replaces the earlier one, so the returned
                // count is of distinct keys, not of elements.
                MainDataList.HeaderStyles[style.KeyName] = style;
            }
            return MainDataList.HeaderStyles.Count;
        }
    }
}
