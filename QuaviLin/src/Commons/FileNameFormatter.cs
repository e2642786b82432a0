/*
 * Turns file names that contain forbidden characters into replacement names that stay unique
 * within one batch. The caller's dictionary is the shared state: each key is an original name, and
 * an empty value marks a name not yet handled. GetFileNameCorrectFormat fills in the chosen name,
 * so later calls reuse it and avoid every key and value. Forbidden characters, given as a regex
 * class such as the constants here, become underscores. The name is cut to a length or UTF-8 byte
 * limit, and clashes get an _2, _3 suffix. RenameFileNameCorrectFormat adds the move on disk.
 */
using DravoDex.Net.Application;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace QuaviLin.Commons
{
    /// <summary>
    /// ファイル名のフォーマッターです
    /// </summary>
    public static class FileNameFormatter
    {
        #region 列挙型

        /// <summary>
        /// ファイル名の書式チェック形式
        /// </summary>
        public enum FileNameCheckType
        {
            /// <summary>
            /// 文字長
            /// </summary>
            Length = 0,

            /// <summary>
            /// バイトサイズ
            /// </summary>
            ByteSize = 1
        }

        #endregion

        #region 定数

        /// <summary>
        /// 禁止文字の置換先文字列
        /// </summary>
        private const string REPLACE_NEW_TEXT = "_";

        /// <summary>
        /// 重複しないファイル名を作るための区切り文字
        /// </summary>
        private const string DUPLICATE_FILE_NAME_ADD_DELIMITER = REPLACE_NEW_TEXT;

        /// <summary>
        /// 重複しないファイル名を作るための開始Noのデフォルト値
        /// </summary>
        private const int DUPLICATE_FILE_NAME_ADD_START_NO = 2;

        /// <summary>
        /// アップロード時に使えない文字(テキストファイル用)
        /// </summary>
        public const string MASK_CAN_NOT_STRING_TEXT_UPLOAD_FILE = "[\"&()*,/:;?\\[\\]^`{|}~<=>\\\\']";

        /// <summary>
        /// クラロティセンサーアップロード時に使えない文字
        /// </summary>
        public const string MASK_CAN_NOT_UPLOAD_FILE_CLAROTY = "[&();`|]";

        /// <summary>
        /// SSL認証にアップロードする証明書に使えない文字
        /// </summary>
        public const string MASK_CAN_NOT_SSL_CERTIFICATE = "[&(),;`|]";

        #endregion

        #region 変更後のファイル名を取得する処理

        /// <summary>
        /// 規定の書式に沿ったファイル名を取得する
        /// </summary>
        /// <param name="oldFileName">変更前のファイル名</param>
        /// <param name="replaceTargetPattern">フォーマッターに通す正規表現文字列</param>
        /// <param name="duplicateCheckFileNameDic">重複チェック用ファイル名辞書</param>
        /// <param name="fileNameCheckType">ファイル名の書式チェック形式</param>
        /// <param name="maxFileName"><paramref name="fileNameCheckType"/>で指定した形式での、ファイル名の最大数</param>
        /// <param name="newFileName">変更後のファイル名</param>
        /// <returns>true:名前は変更された / false:名前は変更されていない</returns>
        public static bool GetFileNameCorrectFormat(string oldFileName, string replaceTargetPattern, Dictionary<string, string> duplicateCheckFileNameDic, FileNameCheckType fileNameCheckType, int maxFileName, out string newFileName)
        {
            // ファイル名の存在チェック
            if (!duplicateCheckFileNameDic.TryGetValue(oldFileName, out newFileName))
            {
                // A name that is not a key was never registered, so it is neither renamed nor
                // added.
                newFileName = string.Empty;
                return false;
            }

            // A value already stored means this name was handled before, so the earlier result is
            // returned without recomputing and repeated calls give the same answer.
            if (!string.IsNullOrEmpty(newFileName))
            {
                if (newFileName.Equals(oldFileName))
                {
                    return false;
                }

                AppCommon.Logger.Info(string.Format("Rename file names that contain prohibited characters: Old[{0}] -> New[{1}]", oldFileName, newFileName));
                return true;
            }

            // 新しいファイル名を作る
            newFileName = Regex.Replace(oldFileName, replaceTargetPattern, REPLACE_NEW_TEXT);
            // Only the byte-size limit is applied to this first candidate; in Length mode the
            // limit is applied only to suffixed candidates in the loop below.
            if (fileNameCheckType == FileNameCheckType.ByteSize)
            {
                SuppressionFileNameByteSize(maxFileName, ref newFileName);
            }

            if (newFileName.Equals(oldFileName))
            {
                // Storing the unchanged name marks it as handled and reserves it, so a later
                // renamed file cannot take it.
                duplicateCheckFileNameDic[oldFileName] = newFileName;
                return false;
            }

            // Both keys and values are checked: a key is another original name that may stay as it
            // is, and a value is a name already given out.
            if (duplicateCheckFileNameDic.ContainsKey(newFileName) || duplicateCheckFileNameDic.ContainsValue(newFileName))
            {
                // 同じファイル名があれば、区切り文字＋連番をくっつける
                var newFileNameWithoutEx = Path.GetFileNameWithoutExtension(newFileName);
                var exText = Path.GetExtension(newFileName);
                // The stem and extension are taken once before the loop, so each try replaces the
                // previous suffix instead of stacking it. For example, if a_b.txt is taken,
                // a_b_2.txt is tried, then a_b_3.txt.
                var addFileNameNo = DUPLICATE_FILE_NAME_ADD_START_NO;
                while (duplicateCheckFileNameDic.ContainsKey(newFileName) || duplicateCheckFileNameDic.ContainsValue(newFileName))
                {
                    var duplicateAvoidText = string.Format("{0}{1}", DUPLICATE_FILE_NAME_ADD_DELIMITER, addFileNameNo);
                    newFileName = newFileNameWithoutEx + duplicateAvoidText + exText;
                    addFileNameNo++;

                    // The limit is applied again after the suffix is added, so the suffix is kept
                    // and the stem is shortened instead; the loop then checks the shortened name
                    // again.
                    switch (fileNameCheckType)
                    {
                        case FileNameCheckType.Length:
                            SuppressionFileNameLength(maxFileName, ref newFileName);
                            break;
                        case FileNameCheckType.ByteSize:
                            SuppressionFileNameByteSize(maxFileName, ref newFileName, duplicateAvoidText);
                            break;
                    }
                }
            }

            duplicateCheckFileNameDic[oldFileName] = newFileName;
            AppCommon.Logger.Info(string.Format("Rename file names that contain prohibited characters: Old[{0}] -> New[{1}]", oldFileName, newFileName));

            return true;
        }

        /// <summary>
        /// 規定の書式に沿ったファイル名にファイル名を変更する
        /// </summary>
        /// <param name="filePath">ファイル名にフォーマッターを通したいファイルへのフルパス</param>
        /// <param name="replaceTargetPattern">フォーマッターに通す正規表現文字列</param>
        /// <param name="duplicateCheckFileNameDic">重複チェック用ファイル名辞書</param>
        /// <param name="fileNameCheckType">ファイル名の書式チェック形式</param>
        /// <param name="maxFileName"><paramref name="fileNameCheckType"/>で指定した形式での、ファイル名の最大数</param>
        /// <param name="newFileName">変更後のファイル名</param>
        /// <returns>true:名前は変更された / false:名前は変更されていない</returns>
        public static bool RenameFileNameCorrectFormat(string filePath, string replaceTargetPattern, Dictionary<string, string> duplicateCheckFileNameDic, FileNameCheckType fileNameCheckType, int maxFileName, out string newFileName)
        {
            // Only the file name part is formatted and looked up, so the dictionary keys must be
            // bare names, not paths.
            var isChange = GetFileNameCorrectFormat(Path.GetFileName(filePath), replaceTargetPattern, duplicateCheckFileNameDic, fileNameCheckType, maxFileName, out newFileName);
            if (!isChange)
            {
                return false;
            }

            // A missing file is not an error: the new name is still recorded in the dictionary and
            // true is returned.
            if (File.Exists(filePath))
            {
                File.Move(filePath, Path.Combine(Path.GetDirectoryName(filePath), newFileName));
            }

            return true;
        }
        #endregion

        #region ファイル名を最大文字数に抑えた新ファイル名を取得する処理

        /// <summary>
        /// ファイル名文字数を制限する
        /// </summary>
        /// <param name="fileNameMaxLength">ファイル名の最大文字数</param>
        /// <param name="fileName">ファイル名</param>
        private static void SuppressionFileNameLength(int fileNameMaxLength, ref string fileName)
        {
            // The limit counts only the characters of the stem, not the extension.
            var fileNameWithoutEx = Path.GetFileNameWithoutExtension(fileName);
            if (fileNameWithoutEx.Length > fileNameMaxLength)
            {
                // 重複した、ファイル名につけた区切り文字と数字を取得する
                var duplicateAddValue = fileNameWithoutEx.Substring(fileNameWithoutEx.LastIndexOf(DUPLICATE_FILE_NAME_ADD_DELIMITER));

                // 取得した、区切り文字と数字を元ファイル名の最大文字数に収まるように変更する
                var sameFileNameIndex = duplicateAddValue.Length;
                // Everything from the last underscore is kept, which is the suffix the loop just
                // appended, and the stem is cut to fit in front of it. For example, with a limit
                // of 8, the stem abcdefgh_2 keeps _2 and its first 6 characters, giving abcdef_2
                // plus the extension.
                var topFileName = fileNameWithoutEx.Substring(0, fileNameMaxLength - sameFileNameIndex);

                // 連結し、拡張子を取得してファイル名にする
                fileName = topFileName + duplicateAddValue + Path.GetExtension(fileName);
            }
        }

        /// <summary>
        /// ファイル名のバイトサイズを制限する
        /// </summary>
        /// <param name="fileNameMaxByteSize">ファイル名の最大バイトサイズ</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="duplicateAvoidText">重複回避用文字列(アンダースコア＋連番)</param>
        private static void SuppressionFileNameByteSize(int fileNameMaxByteSize, ref string fileName, string duplicateAvoidText = "")
        {
            // 拡張子の取得
            var ex = Path.GetExtension(fileName);

            // 拡張子と重複回避用文字列が書式に収まるようにするための調整用文字数
            var duplicateAvoidAddTextLength = duplicateAvoidText + ex;

            // ファイル名のバイト数取得
            var result = fileNameMaxByteSize - Encoding.UTF8.GetByteCount(duplicateAvoidAddTextLength);

            // 拡張子と重複回避用文字列を抜いた状態にする
            fileName = fileName.Substring(0, fileName.Length - duplicateAvoidAddTextLength.Length);

            // フォーマットに合ったテキスト形式に修正する
            while (Encoding.UTF8.GetByteCount(fileName) > result)
            {
                // Unlike the length limit, this budget includes the extension and suffix, which
                // are subtracted beforehand and added back afterward. Characters are dropped one
                // at a time from the end until the UTF-8 size fits. For example, a limit of 20
                // with .txt and _2 leaves 14 bytes, so an 8-character Japanese stem of 24 bytes is
                // cut to 4 characters, 12 bytes, for 18 bytes in total.
                fileName = fileName.Substring(0, fileName.Length - 1);
            }

            // 拡張子と重複回避用文字列を連結
            fileName += duplicateAvoidAddTextLength;
        }
        #endregion
    }
}
