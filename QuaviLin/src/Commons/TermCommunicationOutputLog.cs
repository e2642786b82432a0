/*
 * Maps two-byte command codes to readable definition names for logging. GetRequiredCommandInfo
 * reads public static fields that carry RequiredCommandAttribute and stores each field's value as
 * text against the attribute's name in one static dictionary. GetDefinitionName turns the first
 * two bytes of a message into lowercase hex with no separators and looks that up, so fields must
 * hold text in that form. A lookup made before any registration returns the fallback text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaviLin.Commons
{
    public static class TermCommunicationOutputLog
    {
        #region 変数

        /// <summary> 必要な電文定義名格納用リスト </summary>
        private static Dictionary<string, string> RequiredCommandDic = new Dictionary<string, string>();

        #endregion

        #region 通信コマンド名取得

        /// <summary>
        /// 必要な通信コマンド定義の属性値を取得し、辞書に格納します
        /// </summary>
        /// <param name="requiredMessageDefinedFileType"> 必要な通信コマンドファイルのType </param>
        public static void GetRequiredCommandInfo(Type requiredMessageDefinedFileType)
        {
            // 必要な通信コマンド定義のFieldInfo取得
            var requiredMessageDefinedInfoList = requiredMessageDefinedFileType.GetFields()
                                                     .Where(x => x.IsStatic);

            foreach (var requiredMessageDefinedInfo in requiredMessageDefinedInfoList)
            {
                // Fields without the attribute are skipped, so a type may mix tagged and untagged
                // constants.
                var refRequiredCommand = (RequiredCommandAttribute)Attribute.GetCustomAttribute(requiredMessageDefinedInfo, typeof(RequiredCommandAttribute), false);
                if (refRequiredCommand != null)
                {
                    // 定義されているコマンド取得
                    var command = requiredMessageDefinedInfo.GetValue(null).ToString();

                    // 必要な通信コマンドリスト登録確認
                    if (!RequiredCommandDic.ContainsKey(command))
                    {
                        // The first registration of a code wins; a later field or type with the
                        // same value keeps the earlier name.
                        RequiredCommandDic.Add(command, refRequiredCommand.DefinitionName);
                    }
                }
            }
        }
        #endregion

        #region 通信コマンド定義名取得

        /// <summary>
        /// 送信電文定義名を取得します
        /// </summary>
        /// <param name="sendMessage">取得対象送信電文</param>
        /// <returns>定義名</returns>
        public static string GetDefinitionName(byte[] sendMessage)
        {
            // 送信電文のコマンド取得
            var sendCommand = BitConverter.ToString(sendMessage, 0, 2).Replace("-", string.Empty).ToLower();

            // コマンドに対応する定義名取得
            if (!RequiredCommandDic.TryGetValue(sendCommand, out var definitionName))
            {
                // For example, bytes 0x1A 0x02 give the key 1a02; a code that was never registered
                // yields this fixed text instead of an exception.
                return "Definition name not found";
            }

            return definitionName;
        }
        #endregion
    }
}
