/*
 * Reads, writes and deletes registry values under a root key that the caller passes in. Each call
 * opens the named subkey and disposes it when its using block ends. The generic getter throws
 * KeyNotFoundException when the subkey or value is missing, while the overload that takes a
 * default falls back to it instead. ValueSet writes only DWORD values and gets its key from
 * CreateOrOpenSubKey, which opens the subkey writable or creates it and hands ownership of the key
 * to the caller. ValueDelete treats a missing subkey or value as nothing to do.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace DravoDex.Net.Win32
{
    public class RegistryUtil
    {
        /// <summary>
        /// Getter - 指定したレジストリ値を取得する。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rootKey"></param>
        /// <param name="key">Microsoft.Win32.Registry* なレジストリキー(ディレクトリ)名</param>
        /// <param name="valueName">取得するレジストリの値(ファイル)名</param>
        /// <returns>引数で指定したレジストリを検索し、その値を返します。</returns>
        public static T ValueGet<T>(RegistryKey rootKey, string key, string valueName)
        {
            // OpenSubKey without a writable flag opens the key read-only, and a null result means
            // the subkey path does not exist.
            using (RegistryKey rk = rootKey.OpenSubKey(key))
            {
                if (rk == null)
                {
                    throw new KeyNotFoundException($"Registry not found.(Root:[{rootKey.Name}], Path:[{key}])");
                }
                if (rk.GetValueKind(valueName) == RegistryValueKind.None)
                {
                    throw new KeyNotFoundException($"Registry not found.(Root:[{rootKey.Name}], Path:[{key}], Key:[{valueName}])");
                }
                // Unboxing needs the exact stored type. A DWORD comes back as a boxed int, so
                // asking for T = uint on a DWORD throws InvalidCastException instead of
                // converting.
                return (T)rk.GetValue(valueName, null);
            }
        }
        /// <summary>
        /// Getter - 指定したレジストリ値を取得する。
        /// </summary>
        /// <param name="rootKey"></param>
        /// <param name="key">Microsoft.Win32.Registry* なレジストリキー(ディレクトリ)名</param>
        /// <param name="valueName">取得するレジストリの値(ファイル)名</param>
        /// <returns>引数で指定したレジストリを検索し、その値を返します。</returns>
        public static object ValueGet(RegistryKey rootKey, string key, string valueName, object defaultValue)
        {
            // This overload never throws for a missing subkey or value. defaultValue is returned
            // in both cases, either here or by GetValue.
            using (RegistryKey rk = rootKey.OpenSubKey(key))
            {
                if (rk == null)
                {
                    return defaultValue;
                }
                return rk.GetValue(valueName, defaultValue);
            }
        }

        /// <summary>
        /// Setter - 指定したレジストリ値を更新する。
        /// </summary>
        /// <param name="rootKey"></param>
        /// <param name="key">Microsoft.Win32.Registry* なレジストリキー(ディレクトリ)名</param>
        /// <param name="valueName">更新するレジストリの値(ファイル)名</param>
        /// <param name="value"></param>
        public static void ValueSet(RegistryKey rootKey, string key, string valueName, uint value, bool autoCreate = false)
        {
            // CreateOrOpenSubKey throws instead of returning null, so rk is usable below. With
            // autoCreate true, a missing subkey is created.
            using (RegistryKey rk = CreateOrOpenSubKey(rootKey, key, autoCreate))
            {
                // Without autoCreate, only a value that already exists may be overwritten. With
                // it, a new value is written with no check.
                if (autoCreate == false && rk.GetValueKind(valueName) == RegistryValueKind.None)
                {
                    throw new KeyNotFoundException($"Registry not found.(Root:[{rootKey.Name}], Path:[{key}], Key:[{valueName}])");
                }
                // The uint is stored as a DWORD, so all 32 bits are kept.
                rk.SetValue(valueName, value, RegistryValueKind.DWord);
            }
        }
        /// <summary>
        /// サブキーを生成するかOpenするかを実行し、成功時はIDisposableとして返却する。
        /// </summary>
        /// <param name="rootKey"></param>
        /// <param name="key"></param>
        /// <param name="autoCreate"></param>
        /// <returns></returns>
        public static RegistryKey CreateOrOpenSubKey(RegistryKey rootKey, string key, bool autoCreate)
        {
            // Declared outside the try so that the catch block can see the key.
            RegistryKey rk = null;
            try
            {
                // Both branches request write access: CreateSubKey through ReadWriteSubTree and
                // OpenSubKey through writable true.
                rk = autoCreate ? rootKey.CreateSubKey(key, RegistryKeyPermissionCheck.ReadWriteSubTree) : rootKey.OpenSubKey(key, true);
                if (rk == null)
                {
                    // A null from creating throws a plain Exception and a null from opening throws
                    // KeyNotFoundException, so callers can tell the two failures apart.
                    throw autoCreate
                        ? new global::System.Exception($"Registry couldn't create.(Root:[{rootKey.Name}], Path:[{key}])")
                        : (global::System.Exception)new KeyNotFoundException($"Registry not found.(Root:[{rootKey.Name}], Path:[{key}])");
                }
                // On success the caller owns the returned key and must dispose it, as ValueSet
                // does with using.
                return rk;
            }
            catch
            {
                if (rk != null)
                {
                    rk.Dispose();
                    rk = null;
                }
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Valueの削除を行う
        /// </summary>
        public static void ValueDelete(RegistryKey rootKey, string key, string valueName)
        {
            // The key is opened writable because DeleteValue needs write access.
            using (RegistryKey rk = rootKey.OpenSubKey(key, true))
            {
                if (rk == null)
                {
                    // キーが存在しなければ削除不要とする
                    return;
                }

                if (rk.GetValue(valueName) == null)
                {
                    // 値が存在しなければ削除不要とする
                    return;
                }

                rk.DeleteValue(valueName);
            }
        }
    }
}
