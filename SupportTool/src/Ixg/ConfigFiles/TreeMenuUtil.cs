/*
 * Builds the tree menu and the menu bar from per-language XML caption files in the Config folder
 * under the application path. Each menu type maps through _treeMenuFiles to two file-name
 * patterns, and a language code is filled into each one. The Check methods confirm that every
 * pattern exists for every language. The Load methods read only the file for the current display
 * language. Tree loading refills the shared MainDataList.TreeMenuNodes, and menu-bar loading
 * refills MainDataList.MainMenuItems and replaces the caller's item list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DravoDex.Net.Application;
using QuaviLin;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Ixg.ConfigFiles
{
   /// <summary>
   /// TreeMenu構成参照用クラス        
   /// <para>メニューはXMLファイルから読み込む</para>
   /// </summary>
   public static class TreeMenuUtil
   {
      /// <summary>
      /// メニューツリーの種類
      /// </summary>
      public enum ETreeMenuType {
         /// <summary>Ix</summary>
         Ix,
         /// <summary>IxG 上級者用</summary>
         IxgAdvanced,
         /// <summary>IxG 初心者用</summary>
         IxgBasic,
         /// <summary>IxG 管理者用</summary>
         IxgManagement,
      }

      /// <summary>
      /// ツリー用メニュー切替ファイル名
      /// </summary>
      private static readonly IReadOnlyList<_TreeMenuFile> _treeMenuFiles = new List<_TreeMenuFile>
      {
         new _TreeMenuFile(ETreeMenuType.IxgAdvanced, "IxgATreeMenuCaption_{0}.xml", "IxgAMenuBarCaption_{0}.xml"),
         new _TreeMenuFile(ETreeMenuType.IxgBasic, "IxgBTreeMenuCaption_{0}.xml", "IxgBMenuBarCaption_{0}.xml"),
         new _TreeMenuFile(ETreeMenuType.IxgManagement, "IxgMTreeMenuCaption_{0}.xml", "IxgMMenuBarCaption_{0}.xml"),
      };

      /// <summary>
      /// Pairs a menu type with its tree-menu and menu-bar file patterns. {0} is replaced by a
      /// language code, so IxgBTreeMenuCaption_{0}.xml with code xx becomes
      /// IxgBTreeMenuCaption_xx.xml.
      /// </summary>
      private class _TreeMenuFile
      {
         public ETreeMenuType MenuType {get; private set;}
         public string TreeMenuCaptionFileNameBase {get; private set;}
         public string MenuBarCaptionFileNameBase {get; private set;}

         public _TreeMenuFile(ETreeMenuType menuType, string treeMenuCaptionFileNameBase, string menuBarCaptionFileNameBase)
         {
            MenuType = menuType;
            TreeMenuCaptionFileNameBase = treeMenuCaptionFileNameBase;
            MenuBarCaptionFileNameBase = menuBarCaptionFileNameBase;
         }
      }

      /// <summary>
      /// ツリー用メニューCaption構成ファイルの有無確認
      /// </summary>
      /// <returns>ツリー用メニューCaption構成ファイルがすべて存在するか</returns>
      public static bool CheckTreeMenuCaptionFiles()
      {
         // A missing file is thrown as FileNotFoundException to leave both loops at once. The
         // catch logs it with its path and turns it into false, so the caller only learns that
         // some file is missing.
         try
         {
            foreach (var treeMenuFile in _treeMenuFiles)
            {
               // Every ELanguage value is checked for every mapped menu type, so three types and N
               // languages mean 3×N files. A language with no LanguageDic entry throws
               // KeyNotFoundException, which is also caught and reported as false.
               foreach (var language in ((QuaviLin.IxgConsts.ELanguage[])Enum.GetValues(typeof(QuaviLin.IxgConsts.ELanguage))).Cast<QuaviLin.IxgConsts.ELanguage>())
               {
                  // The code here comes from IxgConsts.LanguageDic, while the Load methods take
                  // theirs from LanguageCommon.LanguageDetailDic for the display language.
                  string filePath = System.IO.Path.Combine(SSCommon.g_ApplicationPath + "\\Config", String.Format(treeMenuFile.TreeMenuCaptionFileNameBase, QuaviLin.IxgConsts.LanguageDic[language].Abbreviation));
                  if (!File.Exists(filePath))
                  {
                     throw new FileNotFoundException(filePath);
                  }
               }
            }
            return true;
         }
         catch (Exception e)
         {
            AppCommon.Logger.Error(e, "TreeMenuCaption setup error");
            return false;
         }
      }

      /// <summary>
      /// ツリー用メニューCaption構成ファイルを読み込みメニュー要素を構築
      /// </summary>
      /// <param name="treeMenuType">メニューの種類</param>
      public static void TreeMenuCaptionFileLoad(ETreeMenuType treeMenuType)
      {
         // First throws InvalidOperationException for a menu type with no entry in _treeMenuFiles,
         // such as Ix. So only the three Ixg types can be loaded.
         string fileName = String.Format(_treeMenuFiles.First(x => x.MenuType == treeMenuType).TreeMenuCaptionFileNameBase, LanguageCommon.LanguageDetailDic[LanguageCommon.g_DisplayLanguage].CodeShort);
         string xmlFilePath = SSCommon.g_ApplicationPath + "\\Config\\" + fileName;
         if (!File.Exists(xmlFilePath))
         {
            // The missing file is reported before TreeMenuNodes is cleared, so the previously
            // loaded menu stays as it was.
            throw new FileNotFoundException("TreeMenuCaption", fileName);
         }

         //データロード
         AppCommon.Logger.Debug("ﾌｧｲﾙ読込 xmlFilePath=[" + xmlFilePath + "]");

         using (var fs = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read))
         using (var xmlReader = new XmlTextReader(fs))
         {
            // With XmlResolver set to null, the reader does not fetch external resources, such as
            // a DTD that the file refers to.
            xmlReader.XmlResolver = null;

            //既存の値をクリア
            MainDataList.TreeMenuNodes.Clear();

            while (xmlReader.Read())
            {
               // MoveToContent skips whitespace, comments and processing instructions, so the
               // checks below see the next content node. A TreeMenuData is created on every pass
               // but kept only for a NODE element that has attributes.
               xmlReader.MoveToContent();
               var treeMenu = new TreeMenuData();
               if (xmlReader.LocalName == "NODE" && //XMLノードから読み取る
                  xmlReader.NodeType == XmlNodeType.Element && //ノード要素か
                  xmlReader.HasAttributes) //属性をもつか
               {
                  // Attributes are read by index. Names not handled below fall to the default
                  // case, which only logs them and leaves that property untouched.
                  for (var cLoop = 0; cLoop < xmlReader.AttributeCount; cLoop++)
                  {
                     xmlReader.MoveToAttribute(cLoop);
                     switch (xmlReader.Name)
                     {
                        case "KEYNAME":
                           treeMenu.KeyName = xmlReader.Value;
                           break;

                        case "TEXT":
                           treeMenu.NodeText = xmlReader.Value;
                           break;

                        case "LEVEL0KEY":
                           // An empty LEVEL0KEY marks a top-level node (level 0). Any other value
                           // makes the node level 1, with LEVEL0 naming the parent's KEYNAME. If
                           // the attribute is absent, NodeLevel is not set here at all.
                           if (String.IsNullOrEmpty(xmlReader.Value))
                           {
                              treeMenu.NodeLevel = 0;
                           }
                           else
                           {
                              treeMenu.NodeLevel = 1;
                              treeMenu.LEVEL0 = xmlReader.Value;
                           }
                           break;

                        case "CANCOPY":
                           treeMenu.CanCopy = SSCommon.TryParseBoolean(xmlReader.Value);
                           break;

                        case "VISIBLE":
                           treeMenu.Visible = SSCommon.TryParseBoolean(xmlReader.Value);
                           break;

                        default:
                           AppCommon.Logger.Debug("Unknown attribute:[" + xmlReader.Name + "]");
                           break;
                     }
                  }
                  // The node is added under its KEYNAME only after all its attributes are read, so
                  // attribute order inside the element does not matter.
                  MainDataList.TreeMenuNodes.Add(treeMenu.KeyName, treeMenu);
               }
            }

            // The check runs after the whole file is read, because a child may appear before the
            // parent it names.
            _DebugTreeMenuConsistencyCheck(fileName);
         }
      }

      /// <summary>
      /// Conditional("DEBUG") removes calls to this method from other builds. The method only logs
      /// and never changes the loaded nodes.
      /// </summary>
      [Conditional("DEBUG")]
      static void _DebugTreeMenuConsistencyCheck(string xmlFileName)
      {
         // For each node that names a parent, every node is scanned for a matching KEYNAME, so the
         // work grows with the square of the node count. A miss is only logged.
         foreach (var treeMenu in MainDataList.TreeMenuNodes.Values)
         {
            // LEVEL0 が見つからない
            if ( !string.IsNullOrEmpty(treeMenu.LEVEL0) && MainDataList.TreeMenuNodes.Values.All(x => x.KeyName != treeMenu.LEVEL0) )
            {
               AppCommon.Logger.Debug($"{xmlFileName}: KeyName:[{treeMenu.KeyName}]: LEVEL0([{treeMenu.LEVEL0}]) not found.");
            }
         }
      }


      /// <summary>
      /// MenuBar用メニューCaption構成ファイルの有無確認
      /// </summary>
      /// <returns>MenuBar用メニューCaption構成ファイルがすべて存在するか</returns>
      public static bool CheckMenuBarCaptionFiles()
      {
         // Same scheme as CheckTreeMenuCaptionFiles, but with the menu-bar patterns. It stops at
         // the first missing file and returns false.
         try
         {
            foreach (var treeMenuFile in _treeMenuFiles)
            {
               foreach (var language in ((QuaviLin.IxgConsts.ELanguage[])Enum.GetValues(typeof(QuaviLin.IxgConsts.ELanguage))).Cast<QuaviLin.IxgConsts.ELanguage>())
               {
                  string filePath = System.IO.Path.Combine(SSCommon.g_ApplicationPath + "\\Config", String.Format(treeMenuFile.MenuBarCaptionFileNameBase, QuaviLin.IxgConsts.LanguageDic[language].Abbreviation));
                  if (!File.Exists(filePath))
                  {
                     throw new FileNotFoundException(filePath);
                  }
               }
            }
            return true;
         }
         catch (Exception e)
         {
            AppCommon.Logger.Error(e, "MenuBarCaption setup error");
            return false;
         }
      }

      /// <summary>
      /// MenuBar用メニューCaption構成ファイルを読み込みメニュー要素を構築
      /// </summary>
      /// <param name="menuList">対象メニュー</param>
      /// <param name="treeMenuType">メニューの種類</param>
      public static void MenuBarCaptionFileLoad(List<ToolStripMenuItem> menuList, ETreeMenuType treeMenuType)
      {
         // The file is chosen the same way as in the tree loader, and an unmapped menu type makes
         // First throw just as there.
         string fileName = String.Format(_treeMenuFiles.First(x => x.MenuType == treeMenuType).MenuBarCaptionFileNameBase, LanguageCommon.LanguageDetailDic[LanguageCommon.g_DisplayLanguage].CodeShort);
         string xmlFilePath = SSCommon.g_ApplicationPath + "\\Config\\" + fileName;
         if (!File.Exists(xmlFilePath))
         {
            // Thrown before MainMenuItems or the caller's list is touched, so both keep their
            // current contents.
            throw new FileNotFoundException("MenuBarCaption", fileName);
         }

         //データロード
         var file = TreeMenuUtil.MenuBarCaptionFile.CreateFromFile(xmlFilePath);

         //メニューへ反映
         List<ToolStripMenuItem> topMenuItems = new List<ToolStripMenuItem>();

         //既存の値をクリア
         MainDataList.MainMenuItems.Clear();

         // Items are grouped by GROUPNAME in order of first appearance. Within a group, level-0
         // items become top menus tagged with their KEYNAME. Deeper items then become drop-down
         // entries under a top menu.
         foreach (var group in file.Items.GroupBy(x => x.Group))
         {
            foreach (var topItem in group.Where(x => x.Level == 0))
            {
               // Every item, top or nested, is recorded in MainMenuItems with its caption first
               // and its KEYNAME second.
               MainDataList.MainMenuItems.Add(topItem.Caption, topItem.KeyName);
               var toolStripMenuItem = new ToolStripMenuItem(topItem.Caption);
               toolStripMenuItem.Tag = topItem.KeyName;
               topMenuItems.Add(toolStripMenuItem);
            }
            foreach (var menuBarItem in group.Where(x => x.Level > 0))
            {
               MainDataList.MainMenuItems.Add(menuBarItem.Caption, menuBarItem.KeyName);
               // The parent is the top menu whose tag equals the item's GROUPNAME, searched across
               // all groups handled so far. For example, a level-1 item with GROUPNAME FILE goes
               // under the level-0 item whose KEYNAME is FILE. If that top item is missing or
               // comes in a later group, First throws InvalidOperationException.
               var toolStripItem = topMenuItems.First(x => (string)x.Tag == menuBarItem.Group).DropDownItems.Add(menuBarItem.Caption);
               toolStripItem.Tag = menuBarItem.KeyName;

               // Only keys listed in _MenuItemImageGet get an icon, and a null result leaves the
               // entry without one.
               Image img = _MenuItemImageGet(menuBarItem.KeyName);
               if (img != null)
               {
                  toolStripItem.Image = img;
               }
            }
         }

         //MenuBarクリア
         menuList.Clear();

         //MenuBar表示
         menuList.AddRange(topMenuItems);
      }

      /// <summary>
      /// Maps a menu KEYNAME to one of SSCommon's shared images, and any unlisted key gives null.
      /// Several keys share an image, for example both account-setting keys use g_ImgAWSAccount.
      /// </summary>
      private static Image _MenuItemImageGet(string menuKey)
      {
         switch (menuKey)
         {
            case "FILE_NEW":
               return SSCommon.g_ImgNewSys;
            case "FILE_EDIT":
               return SSCommon.g_ImgSysSelect;
            case "FILE_DELETE":
               return SSCommon.g_ImgSysDelete;
            case "FILE_RESTORE":
               return SSCommon.g_ImgRestore;
            case "FILE_SYSTEM_OUTPUT":
               return SSCommon.g_ImgSystemOutput;
            case "FILE_OUTPUT":
               return SSCommon.g_ImgFileOutput;
            case "FILE_SETTING":
               return SSCommon.g_ImgAppSet;
            case "FILE_EXIT":
               return SSCommon.g_ImgExit;
            case "FILE_ACCOUNT_MANAGEMENT":
               return SSCommon.g_ImgAccountManagement;
            case "SETTING_SEARCH":
               return SSCommon.g_ImgTermSearch;
            case "SETTING_ASS":
               return SSCommon.g_ImgAssociation;
            case "SETTING_TER_REF":
               return SSCommon.g_ImgDownload;
            case "SETTING_TER_SETTING":
               return SSCommon.g_ImgUpload;
            case "SETTING_CERTIFICATE":
               return SSCommon.g_ImgCertificate;
            case "SETTING_CHANGE":
               return SSCommon.g_ImgTermChange;
            case "SETTING_LOG_DOWNLOAD":
               return SSCommon.g_ImgDownloadLog;
            case "SETTING_ACCESS_CONTROL_LOG_DOWNLOAD":
               return SSCommon.g_ImgAccessControlLogDownload;
            case "SETTING_NOTIFICATION_MANAGEMENT":
               return SSCommon.g_ImgNotificationManagement;
            case "SETTING_SIM_PIN_CODE_CHANGE":
               return SSCommon.g_ImgSIMPINCodeChange;
            case "MOBILE_CREATE_CON_ACCOUNT":
               return SSCommon.g_ImgCreateConAccount;
            case "MOBILE_ACTIVATE":
               return SSCommon.g_ImgActivate;
            case "MOBILE_CON_PROP_LIST":
               return SSCommon.g_ImgConPropList;
            case "MOBILE_MGR_PROP_LIST":
               return SSCommon.g_ImgMgrPropList;
            case "MOBILE_UPLOAD_SETTING":
               return SSCommon.g_ImgASSettingUpload;
            case "MOBILE_SYNCHRONIZATION":
               return SSCommon.g_ImgGWSync;
            case "MOBILE_MGR_ACCOUNT_SETTING":
               return SSCommon.g_ImgAWSAccount;
            case "MOBILE_CON_ACCOUNT_SETTING":
               return SSCommon.g_ImgAWSAccount;
            case "MOBILE_OUTPUT_QRCODE":
               return SSCommon.g_ImgQRCodeOutput;
            case "MOBILE_SEND_QRCODE":
               return SSCommon.g_ImgQRCodeSend;
            case "HELP_VER":
               return SSCommon.g_ImgVersion;
            case "HELP_SUPPORT_TOOL_LOG_GET":
               return SSCommon.g_ImgDownloadLog;
            default:
               return null;
         }
      }

      /// <summary>
      /// Holds one MenuItem element. Level 0 marks a top menu, Group links a nested item to its top
      /// menu's KeyName, and Caption is the text shown.
      /// </summary>
      public class MenuBarCaptionItem
      {
         public string KeyName { get; set; }
         public int Level { get; set; }
         public string Group { get; set; }
         public string Caption { get; set; }
      }

      public class MenuBarCaptionFile
      {
         public List<MenuBarCaptionItem> Items { get; set; } = new List<MenuBarCaptionItem>();

         /// <summary>
         /// Collects every MenuItem element that has attributes into Items, in document order,
         /// without checking which attributes are present.
         /// </summary>
         public static MenuBarCaptionFile CreateFromFile(string filePath)
         {
            AppCommon.Logger.Debug("Load MenuBar[" + filePath + "]");
            var dataSet = new MenuBarCaptionFile();

            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (var xmlReader = new XmlTextReader(fs))
            {
               xmlReader.XmlResolver = null;

               while (xmlReader.Read())
               {
                  xmlReader.MoveToContent();
                  if (xmlReader.LocalName == "MenuItem" && //XMLノードから読み取る
                     xmlReader.NodeType == XmlNodeType.Element && //ノード要素か
                     xmlReader.HasAttributes) //属性をもつか
                  {
                     var menuBarItem = new MenuBarCaptionItem();
                     for (var cLoop = 0; cLoop < xmlReader.AttributeCount; cLoop++)
                     {
                        xmlReader.MoveToAttribute(cLoop);
                        switch (xmlReader.Name)
                        {
                           case "GROUPNAME":
                              menuBarItem.Group = xmlReader.Value;
                              break;
                           case "KEYNAME":
                              menuBarItem.KeyName = xmlReader.Value;
                              break;
                           case "LEVEL":
                              // Int32.Parse throws FormatException on non-numeric text, and
                              // nothing here catches it. If LEVEL is absent, Level stays 0 and the
                              // item is treated as a top menu.
                              menuBarItem.Level = Int32.Parse(xmlReader.Value);
                              break;
                           case "VALUE":
                              menuBarItem.Caption = xmlReader.Value;
                              break;
                           default:
                              AppCommon.Logger.Debug("Unknown attribute:[" + xmlReader.Name + "]");
                              break;
                        }
                     }
                     // The item is added even if some attributes were absent, leaving those
                     // strings null.
                     dataSet.Items.Add(menuBarItem);
                  }
               }
            }

            return dataSet;
         }
      }
   }
}
