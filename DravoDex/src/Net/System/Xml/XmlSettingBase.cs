/*
 * Gives a settings class T, declared as deriving from XmlSettingBase<T>, XML saving and loading
 * through XmlSerializer, with a hook before every save and one after every load. The file methods
 * open the file and pass it to the stream methods, which do the work. Streams passed in stay owned
 * by the caller.
 */
using System.IO;
using System.Xml.Serialization;

namespace DravoDex.Net.System.Xml
{
    /// <summary>
    /// Xmlシリアライズのユーティリティ
    /// </summary>
    public abstract class XmlSettingBase<T>
        where T : XmlSettingBase<T>
    {
        #region XML I/O

        /// <summary>
        /// ストリームへ書き込み
        /// </summary>
        public void SaveToStream(Stream stream)
        {
            // 保存前処理
            _SaveToPre();

            // ファイル名
            var serializer = new XmlSerializer(GetType());
            // Writing starts at the stream's current position, and the stream is left open.
            serializer.Serialize(stream, this);
        }

        /// <summary>
        /// ファイルへ書き込み
        /// </summary>
        public void SaveToFile(string filePath)
        {
            // FileMode.Create truncates an existing file, so a shorter save leaves no old bytes
            // behind.
            using (var fs = new FileStream(filePath, FileMode.Create))
            {
                SaveToStream(fs);
            }
        }

        /// <summary>
        /// ファイルへ保存前の前処理（継承先でオーバーライド）
        /// </summary>
        protected virtual void _SaveToPre()
        {
        }

        /// <summary>
        /// ファイルから作る
        /// </summary>
        public static T CreateFromStream(Stream stream)
        {
            var serializer = new XmlSerializer(typeof(T));
            var inst = (T)serializer.Deserialize(stream);

            // 読込後処理
            inst._CreateFromPost();

            // _CreateFromPost has already run on inst, so derived classes can rebuild state that
            // is not stored in the XML.
            return inst;
        }

        /// <summary>
        /// ファイルから作る
        /// </summary>
        public static T CreateFromFile(string filePath)
        {
            // Read-only access with FileShare.Read lets other readers keep the file open at the
            // same time.
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return CreateFromStream(fs);
            }
        }

        /// <summary>
        /// ファイルから作る際の後処理（継承先でオーバーライド）
        /// </summary>
        protected virtual void _CreateFromPost()
        {
        }

        #endregion
    }
}
