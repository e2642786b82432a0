/*
 * File I/O around XmlSerializer. XmlBase lets a derived object save itself after a _SaveToFilePre
 * hook, and CreateFromFile reads a file back as a plain object of a given type. XmlUtil does the
 * same for any object, and its LoadFromFile can fall back to a newly constructed T when reading
 * fails.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace DravoDex.Net.System.Xml
{
    /// <summary>
    /// XMLシリアライズ化用ユーティリティクラス
    /// </summary>
    [Obsolete("XmlSettingBase を使用してください")]
    public abstract class XmlBase
    {
        /// <summary>
        /// ファイルへ保存する
        /// </summary>
        public void SaveToFile(string filePath)
        {
            // 以前のファイルは抹消
            _SaveToFilePre(filePath);
            // The hook runs first; deleting, with no error when the file is absent, lets
            // FileMode.CreateNew succeed, since CreateNew throws if the file still exists.
            File.Delete(filePath);

            // ファイル名
            using (var fs = new FileStream(filePath, FileMode.CreateNew))
            {
                // GetType() is the runtime type, so a derived class's own public members are
                // written and the root element is named after it.
                var serializer = new XmlSerializer(GetType());
                serializer.Serialize(fs, this);
                fs.Close();
                fs.Dispose();
            }
        }

        /// <summary>
        /// ファイルへ保存時の前処理（継承先でオーバーライド）
        /// </summary>
        protected virtual void _SaveToFilePre(string filePath)
        {
        }

        /// <summary>
        /// ファイルから作る
        /// </summary>
        public static object CreateFromFile(string filePath, Type xmlType)
        {
            object inst;

            // ファイル名
            using (var fs = new FileStream(filePath, FileMode.Open))
            {
                // The file must hold XML for xmlType, and the caller casts the returned object.
                var serializer = new XmlSerializer(xmlType);
                inst = serializer.Deserialize(fs);
                fs.Close();
                fs.Dispose();
            }

            return inst;
        }
    }

    #region XmlUtil

    /// <summary>
    /// Xmlシリアライズのユーティリティ
    /// </summary>
    public static class XmlUtil
    {
        /// <summary>
        /// XMLへ保存する
        /// </summary>
        public static void SaveToFile(object data, string filePath)
        {
            // append false overwrites any existing file; data must be non-null because its runtime
            // type picks the serializer.
            using (var sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                var serializer = new XmlSerializer(data.GetType());
                serializer.Serialize(sw, data);
            }
        }

        /// <summary>
        /// XMLから復元する
        /// </summary>
        public static T LoadFromFile<T>(string filePath, bool errorToSetDefault = true)
        {
            try
            {
                using (var fs = new FileStream(filePath, FileMode.Open))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    return (T)serializer.Deserialize(fs);
                }
            }
            catch
            {
                if (errorToSetDefault)
                {
                    // Any failure, including a missing file or malformed XML, yields a new T from
                    // its parameterless constructor, and a T without one makes this throw
                    // MissingMethodException. With errorToSetDefault false, the original exception
                    // is rethrown.
                    return (T)Activator.CreateInstance(typeof(T));
                }
                else
                {
                    throw;
                }
            }
        }
    }

    #endregion XmlUtil
}
