/*
 * Turns command objects into bytes, back into objects, and into JSON or log text, driven by
 * attributes on their properties. CmdParamPropertiesGet builds the ordered list of marked
 * properties once per type and keeps it in a thread-safe cache. Every other method walks that same
 * list, so the byte layout is each property's encoding placed end to end in that order. Each
 * property's CmdParamBaseAttribute encodes or decodes its own value, a CmdParamArrayAttribute adds
 * an element-count prefix, and a CmdParamSecretAttribute masks values in the text outputs unless
 * debug mode is asked for. Decoding carries a running offset through the data, so it depends on
 * reading back exactly the widths the encoder wrote.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using JetBrains.Annotations;
using DravoDex.Net.System.Net.Cmd;
using static DravoDex.Net.System.Net.NetShared;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// The only instance state is the per-type property cache; CmdToBinary and the type-less
    /// CmdFromBinary are virtual.
    /// </summary>
    public class CmdEncoder
    {
        /// <summary>CmdParam が付随する Propertyキャッシュ</summary>
        private readonly ConcurrentDictionary<Type, IReadOnlyList<CmdParamPropertyCache>> _cmdParamPropertiesCache =
            new ConcurrentDictionary<Type, IReadOnlyList<CmdParamPropertyCache>>();

        /// <summary>
        /// CmdParam が付随する Property ListをGetする
        /// </summary>
        /// <param name="cmdType"></param>
        /// <returns></returns>
        public IReadOnlyList<CmdParamPropertyCache> CmdParamPropertiesGet(Type cmdType)
        {
            // The factory runs only on a cache miss; if it throws, nothing is stored for the type,
            // so a type without marked properties fails again on every call. GetOrAdd may run the
            // factory more than once under contention, but only one result is kept.
            return _cmdParamPropertiesCache.GetOrAdd(cmdType, addCmdType =>
            {
                // 派生クラスを子から親に並び替えて取得
                var baseTypeList = new List<Type>();
                // Walks from the given type up its base chain, stopping before object; e.g. C : B
                // : A collects [C, B, A].
                var baseType = addCmdType;
                while (baseType != null && baseType != typeof(object))
                {
                    if (baseType != null)
                    {
                        baseTypeList.Add(baseType);
                        baseType = baseType.BaseType;
                    }
                }
                // Reversed to [A, B, C] so base-class properties come first and a derived
                // command's fields follow its parent's. DeclaredOnly then lists each property
                // under the class that declares it, and the GetBaseDefinition check drops
                // overriding properties, so an overridden property is read through its first
                // declaration and keeps that position.
                baseTypeList.Reverse();

                // 親から順に、CmdParam 属性を持つ Property を取得
                var cmdParamAttrs =
                    (from property
                            in baseTypeList.SelectMany(x => x.GetProperties(
                                  BindingFlags.Instance |
                                  BindingFlags.Public |
                                  BindingFlags.DeclaredOnly))
                     where
                         property.GetCustomAttribute<CmdParamBaseAttribute>() != null &&
                         property.GetGetMethod(false)?.GetBaseDefinition() == property.GetGetMethod(false)
                     select property)
                    .ToArray();

                // 見つからない場合はエラー
                if (!cmdParamAttrs.Any())
                {
                    // Reached when no class in the chain declares a public instance property
                    // carrying a CmdParamBaseAttribute.
                    throw new NotSupportedException(@"Command property NOT FOUND.");
                }

                // 見つかった Property のキャッシュを作成
                var propCache = (from property
                        in cmdParamAttrs
                     select new CmdParamPropertyCache(property))
                    .ToArray();
                // Each PropertyInfo is wrapped once so the attribute lookups are not repeated on
                // every encode or decode.
                return propCache;
            });
        }

        /// <summary>
        /// コマンドのバイナリ列化
        /// </summary>
        /// <param name="cmd">コマンド</param>
        /// <returns></returns>
        public virtual byte[] CmdToBinary([NotNull] ICmd cmd)
        {
            // One byte[] per property, flattened at the end.
            var list = new List<byte[]>();

            // コマンドから、ゲットした属性のリストを使って処理する
            foreach (var propCache in CmdParamPropertiesGet(cmd.GetType()))
            {
                try
                {
                    // Properties with CmdParamArrayAttribute take the count-prefixed array path;
                    // all others are encoded as a single value by their own attribute.
                    if (propCache.ArrayAttribute != null)
                    {
                        // 配列数指定の時
                        list.Add(_CmdToBinary_ParamArray(cmd, propCache));
                    }
                    else
                    {
                        // 通常の時
                        var value = propCache.Property.GetValue(cmd, null);
                        // The attribute receives the PropertyInfo as well as the value, so one
                        // attribute class can adapt to the property's declared type.
                        list.Add(propCache.CmdParamAttribute.ToBinary(propCache.Property, value));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown as CmdException carrying the property name, with the
                    // original as the inner exception.
                    throw new CmdException($@"Property[{propCache.Name}]", ex);
                }
            }

            // Pieces are joined in property order with no separators, so a reader must know every
            // width from the attributes.
            var cmdBinaryStream = list.SelectMany(x => x);

            return cmdBinaryStream.ToArray();
        }

        /// <summary>
        /// CmdParamArrayAttribute が付随した処理(CmdToBinary用)
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="propCache"></param>
        /// <returns></returns>
        private static byte[] _CmdToBinary_ParamArray(
            [NotNull] ICmd cmd,
            [NotNull] CmdParamPropertyCache propCache)
        {
            // Guard only; CmdToBinary calls this method only when the array attribute is present.
            if (propCache.ArrayAttribute == null)
            {
                throw new InvalidOperationException(@"ArrayAttribute IS NULL.");
            }

            var list = new List<byte[]>();
            // The property value must be enumerable; a null value fails at the foreach or
            // GetEnumerator, and CmdToBinary wraps that failure.
            var arg0 = (IEnumerable)propCache.Property.GetValue(cmd, null);

            // 個数指定
            if (propCache.ArrayAttribute.ArraySize < 0)
            {
                // 個数が指定されていない場合は、実際の配列数を元にデータを作る
                foreach (var x in arg0)
                {
                    // With the default ArraySize of -1, every element is written and the count
                    // reflects the collection's real size.
                    list.Add(propCache.CmdParamAttribute.ToBinary(propCache.Property, x));
                }
            }
            else
            {
                // 個数が指定されている場合は、その個数になるように処理する
                var it = arg0.GetEnumerator();
                // With a fixed ArraySize, exactly that many elements are written: surplus items
                // are never read, and missing ones are passed to ToBinary as an empty byte array.
                // E.g. ArraySize 3 with two items encodes item 1, item 2, then new byte[0].
                for (var i = 0; i < propCache.ArrayAttribute.ArraySize; ++i)
                {
                    // 配列から読み込み、配列が不足して、読み込めない時は、空の byte[] を出力する
                    list.Add(
                        propCache.CmdParamAttribute.ToBinary(
                            propCache.Property,
                            it.MoveNext() ? it.Current : new byte[0]));
                }
            }
            // At this point list.Count is the number of encoded elements, so the prefix is an
            // element count, not a byte count. E.g. three elements with ByteSize 2 give the prefix
            // 00 03 on a little-endian host.
            list.Insert(0, ToBinaryInt(list.Count, propCache.ArrayAttribute.ByteSize));

            // 結果
            var arrayBinary = list.SelectMany(x => x);
            // Result layout: [count in ByteSize bytes][element 0][element 1]...
            return arrayBinary.ToArray();
        }

        /// <summary>
        /// コマンドの復元
        /// </summary>
        /// <param name="cmdType"></param>
        /// <param name="data">データ</param>
        /// <returns>復元したコマンド</returns>
        public ICmd CmdFromBinary(Type cmdType, IReadOnlyList<byte> data)
        {
            // 型が Generic の場合は、<T> の型を作る
            if (cmdType.IsGenericType)
            {
                // For a generic type, its first type argument is decoded instead; e.g. a type
                // X<MyCmd> decodes as MyCmd.
                cmdType = cmdType.GetGenericArguments()[0];
            }

            // このメソッドで処理出来る型か確認。
            // attribute とかで判定しても良さそうだが、 ICmd を継承しているかで判定する
            if (cmdType.GetInterfaces().Contains(typeof(ICmd)) == false)
            {
                // Types not implementing ICmd are rejected before any instance is created.
                throw new ArgumentOutOfRangeException(nameof(cmdType));
            }

            // Needs a public parameterless constructor; unmarked properties keep whatever the
            // constructor set.
            var result = (ICmd)Activator.CreateInstance(cmdType);
            // Running read position in data, advanced by each property's consumed byte count.
            var offset = 0;
            foreach (var propCache in CmdParamPropertiesGet(result.GetType()))
            {
                try
                {
                    // readBytesSize is declared by the first branch's out argument and reused by
                    // the second, so either branch reports how many bytes the property took.
                    var value = propCache.ArrayAttribute != null
                        ? _CmdFromBinary_ParamArray(out var readBytesSize, propCache, data, offset)
                        : propCache.CmdParamAttribute.FromBinary(out readBytesSize, propCache.Property, data, offset);
                    // The offset must advance even for read-only properties; otherwise every later
                    // property would be read from the wrong position.
                    offset += readBytesSize;
                    // A property without a setter is still decoded to consume its bytes, but its
                    // value is discarded.
                    if (!propCache.Property.CanWrite)
                    {
                        continue;
                    }
                    propCache.Property.SetValue(result, value);
                }
                catch (Exception ex)
                {
                    // Errors, including a too-short buffer reported by BytesGet, become
                    // InvalidDataException naming the property.
                    throw new InvalidDataException($@"Property[{propCache.Name}]", ex);
                }
            }
            // Bytes after the last property are not examined, so longer data still decodes into
            // the command.
            return result;
        }

        /// <summary>
        /// CmdParamArrayAttribute が付随した処理(CmdFromBinary用)
        /// </summary>
        /// <param name="bytesSize"></param>
        /// <param name="propCache"></param>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private static object _CmdFromBinary_ParamArray(
            out int bytesSize,
            [NotNull] CmdParamPropertyCache propCache,
            IReadOnlyList<byte> data,
            int offset)
        {
            if (propCache.ArrayAttribute == null)
            {
                throw new InvalidOperationException(@"ArrayAttribute IS NULL.");
            }

            // 引数の List<T> を作る
            var result = (IList)Activator.CreateInstance(
                typeof(List<>).MakeGenericType(propCache.Property.PropertyType.GetGenericArguments()[0]));
            // 中に入っている個数を取得
            var arrayCount =
                Convert.ToInt64(FromBinaryInt(data, offset, propCache.ArrayAttribute.ByteSize));
            // The prefix width is the first part of the consumed size; e.g. ByteSize 2 followed by
            // three 4-byte elements reports 2 + 12 = 14.
            bytesSize = propCache.ArrayAttribute.ByteSize;

            // Elements go into a new List<T>, where T is the first generic argument of the
            // property type, so the property must be a generic type that a List<T> can be assigned
            // to. A count of zero or below yields an empty list.
            for (var i = 0; i < arrayCount; ++i)
            {
                // Each element is read right after the previous one, at offset plus everything
                // consumed so far.
                var value = propCache.CmdParamAttribute.FromBinary(
                    out var readBytesSize,
                    propCache.Property,
                    data,
                    offset + bytesSize);
                result.Add(value);
                bytesSize += readBytesSize;
            }

            return result;
        }

        /// <summary>
        /// コマンドの復元
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>復元したコマンド</returns>
        public T CmdFromBinary<T>(IReadOnlyList<byte> data)
            where T : ICmd
        {
            // Casts to T; the non-generic overload has already checked for ICmd.
            return (T)CmdFromBinary(typeof(T), data);
        }

        /// <summary>
        /// コマンドの復元
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns>復元したコマンド</returns>
        public virtual ICmd CmdFromBinary(IReadOnlyList<byte> data)
        {
            // Nothing here can tell the command type from the bytes alone, so this overload throws
            // unless a subclass overrides it.
            throw new NotSupportedException();
        }

        /// <summary>
        /// コマンド用の型からバイナリデータ サイズを求める
        /// explicit で指定されたサイズのみ計算される
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public int CmdBinaryLengthGet<T>()
            where T : ICmd
        {
            return CmdBinaryLengthGet(typeof(T));
        }

        /// <summary>
        /// コマンド用の型からバイナリデータ サイズを求める
        /// explicit で指定されたサイズのみ計算される
        /// </summary>
        /// <param name="cmdType"></param>
        /// <returns></returns>
        public int CmdBinaryLengthGet(Type cmdType)
        {
            // このメソッドで処理出来る型か確認。
            // attribute とかで判定しても良さそうだが、 ICmd を継承しているかで判定する
            if (cmdType.GetInterfaces().Contains(typeof(ICmd)) == false)
            {
                throw new ArgumentOutOfRangeException(nameof(cmdType));
            }

            // Maps each property to its fixed Size, or to 0 when its attribute is not a
            // CmdParamFixedSizeBaseAttribute.
            var ar = CmdParamPropertiesGet(cmdType).Select(propCache =>
            {
                var reference = propCache.CmdParamAttribute as CmdParamFixedSizeBaseAttribute;
                return reference?.Size ?? 0;
            }).ToArray();
            // A single variable-size or zero-size property makes the whole result 0, meaning the
            // length is not known from the type alone; e.g. sizes [4, 2] give 6, but [4, 0] give
            // 0.
            return ar.Contains(0) ? default : ar.Sum();
        }

        /// <summary>
        /// コマンド を JSON 化する
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="modeDebug"></param>
        /// <returns></returns>
        public string CmdToJsonString(ICmd cmd, bool modeDebug = false)
        {
            // Text collects in a StringBuilder through a StringWriter; both writers are disposed
            // before the builder is read, so everything written has been flushed.
            var result = new StringBuilder();
            using (var stringWriter = new StringWriter(result))
            {
                using (var jsonTextWriter = new JsonTextWriter(stringWriter))
                {
                    // No indentation, so the JSON comes out on one line.
                    jsonTextWriter.Formatting = Newtonsoft.Json.Formatting.None;
                    _CmdToJsonString(jsonTextWriter, cmd, modeDebug);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Writes one JSON object with one member per marked property, in the same order as the
        /// binary layout; it is also called recursively for array elements that are commands
        /// themselves.
        /// </summary>
        private void _CmdToJsonString(JsonWriter jsonWriter, ICmd cmd, bool modeDebug)
        {
            jsonWriter.WriteStartObject();
            foreach (var propCache in CmdParamPropertiesGet(cmd.GetType()))
            {
                jsonWriter.WritePropertyName(propCache.Name);

                var value = propCache.Property.GetValue(cmd);
                _CmdToJsonString_WriteValue(jsonWriter, cmd, modeDebug, propCache, value);
            }
            jsonWriter.WriteEndObject();
        }

        private void _CmdToJsonString_WriteValue(
            JsonWriter jsonWriter,
            [NotNull] ICmd cmd,
            bool modeDebug,
            [NotNull] CmdParamPropertyCache propCache,
            object value)
        {
            try
            {
                // シークレット属性がある場合は変換
                if (modeDebug == false && propCache.SecretAttribute != null)
                {
                    // Outside debug mode the real value is replaced by the masked string before
                    // formatting, so the JSON does not carry it; a null value masks as if it were
                    // empty.
                    value = propCache.SecretAttribute.ToSecretWords(value?.ToString() ?? string.Empty);
                }

                // 文字列にできるか
                var paramBaseAttribute = propCache.CmdParamAttribute;
                if (propCache.ArrayAttribute != null)
                {
                    // 配列
                    var en = ((IEnumerable)value).GetEnumerator();
                    jsonWriter.WriteStartArray();
                    while (en.MoveNext())
                    {
                        // Elements that are themselves ICmd are written as nested objects instead
                        // of going through the attribute's ToString.
                        if (en.Current is ICmd enCmd)
                        {
                            _CmdToJsonString(jsonWriter, enCmd, modeDebug);
                        }
                        else
                        {
                            // All other elements, and plain values below, are written as the
                            // string the attribute produces, so numbers also appear as JSON
                            // strings.
                            var wk = paramBaseAttribute.ToString(propCache.Property, en.Current);
                            jsonWriter.WriteValue(wk);
                        }
                    }
                    jsonWriter.WriteEndArray();
                }
                else
                {
                    // 変換
                    var wk = paramBaseAttribute.ToString(propCache.Property, value);
                    jsonWriter.WriteValue(wk);
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as InvalidCastException naming the command type, the
                // property and the value.
                throw new
                    InvalidCastException($@"{cmd.GetType().FullName}: Invalid value in parameter[{propCache.Name}](Value[{value}])",
                        ex);
            }
        }

        /// <summary>
        /// Cmd => 文字列
        /// </summary>
        /// <param name="cmd">コマンド</param>
        /// <param name="modeDebug">DEBUG 時で使うとか</param>
        /// <returns>文字列</returns>
        public string CmdToString(ICmd cmd, bool modeDebug = false)
        {
            // Builds a "Name[value]" piece per property and joins them with ", ".
            var list = new List<string>();

            foreach (var propCache in CmdParamPropertiesGet((cmd.GetType())))
            {
                // Read before the try, so a failing getter propagates instead of being logged.
                var value = propCache.Property.GetValue(cmd);
                try
                {
                    // シークレット属性がある場合は変換
                    if (modeDebug == false && propCache.SecretAttribute != null)
                    {
                        // Same masking as the JSON path: outside debug mode the text never shows
                        // the real value.
                        value = propCache.SecretAttribute.ToSecretWords(value?.ToString() ?? string.Empty);
                    }

                    // 文字列にできるか
                    var paramBaseAttribute = propCache.CmdParamAttribute;
                    if (propCache.ArrayAttribute != null)
                    {
                        var en = ((IEnumerable)value).GetEnumerator();
                        var arrayList = new List<string>();
                        while (en.MoveNext())
                        {
                            var v = paramBaseAttribute.ToString(propCache.Property, en.Current);
                            // Each array element gets its own brackets; e.g. items rendered as x
                            // and y give Tags[[x],[y]].
                            arrayList.Add($"[{v}]");
                        }
                        list.Add($"{propCache.Name}[{string.Join(",", arrayList)}]");
                    }
                    else
                    {
                        var wk = paramBaseAttribute.ToString(propCache.Property, value);
                        list.Add($"{propCache.Name}[{wk}]");
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the JSON path, a bad value does not abort: it is logged and the
                    // exception message stands in for the value, so the remaining properties still
                    // appear.
                    Logger.Error(
                        ex,
                        $@"{cmd.GetType().FullName}: Invalid value in parameter[{propCache.Name}](Value[{value}])");
                    list.Add($"{propCache.Name}[{ex.Message}]");
                }
            }

            // E.g. Id rendered as 5 together with the array above gives "Id[5], Tags[[x],[y]]".
            return string.Join(", ", list);
        }

        /// <summary>
        /// インテジャーを想定したサイズのチェック
        /// </summary>
        /// <param name="size"></param>
        [Conditional(@"DEBUG")]
        public static void DebugSizeCheckInt(int size)
        {
            // With [Conditional("DEBUG")], calls to this method are removed from builds that do
            // not define DEBUG.
            if (!(size == 1 || size == 2 || size == 4 || size == 8))
            {
                throw new ArgumentOutOfRangeException(@"size MUST BE 1, 2, 4 or 8.");
            }
        }

        /// <summary>
        /// 整数 を バイナリ列に変換する
        /// </summary>
        /// <param name="value"></param>
        /// <param name="size">1, 2, 4, 8 のいずれか</param>
        /// <returns></returns>
        public static byte[] ToBinaryInt(object value, int size)
        {
            // BitConverter returns the long's 8 bytes in host order; on a little-endian host the
            // reversal puts the most significant byte first, and Skip keeps the low-order size
            // bytes. E.g. 258 with size 2: 02 01 00 00 00 00 00 00 reversed ends in 01 02, which
            // is the result. Wider values lose their high bytes, and null writes zeros.
            return BitConverter.GetBytes(Convert.ToInt64(value ?? 0)).Reverse().Skip(8 - size).ToArray();
        }

        /// <summary>
        /// 整数 を バイナリ列から読み込む
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <param name="size">1, 2, 4, 8 のいずれか</param>
        /// <returns></returns>
        public static object FromBinaryInt(IReadOnlyList<byte> data, int offset, int size)
        {
            // Reverses the stored bytes back into host order for BitConverter; e.g. 01 02 with
            // size 2 becomes 02 01 and reads as 258.
            var bytes = BytesGet(data, offset, size).Reverse().ToArray();
            switch (size)
            {
                case 1:
                    // Size 1 returns an unsigned byte, while sizes 2, 4 and 8 return signed
                    // values; e.g. FF gives 255, but FF FF gives -1.
                    return bytes[0];
                case 2:
                    return BitConverter.ToInt16(bytes, 0);
                case 4:
                    return BitConverter.ToInt32(bytes, 0);
                case 8:
                    return BitConverter.ToInt64(bytes, 0);
                default:
                    throw new ArgumentOutOfRangeException(@"size MUST BE 1, 2, 4 or 8.");
            }
        }

        /// <summary>
        /// byte[] to string
        /// NULL の時は "(null)" で出力する
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string BytesToString(byte[] value)
        {
            // E.g. {0x0A, 0xFF} gives "#2:0A-FF"; the length uses the current culture's group
            // separator, so 1234 bytes prints as 1,234 in an English culture.
            return value == null ? @"(null)" : $"#{value.Length:#,0}:{BitConverter.ToString(value)}";
        }

        /// <summary>
        /// string to byte[]
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] StringToBytes(string value)
        {
            // Reverses BytesToString: it takes the text after the ':' and parses each
            // '-'-separated pair as hex; e.g. "#2:0A-FF" gives {0x0A, 0xFF}.
            return value.Split(new[] { @":" }, StringSplitOptions.None)[1].Split(new[] { @"-" }, StringSplitOptions.None)
                .Select(x => byte.Parse(x, NumberStyles.HexNumber)).ToArray();
        }

        public static IEnumerable<byte> BytesGet(IReadOnlyList<byte> data, int offset, int length)
        {
            // The bounds are checked up front, so a short buffer reports its offset, length and
            // size instead of Take quietly returning fewer bytes.
            if (offset + length > data.Count)
            {
                throw new InvalidDataException($@"Data too short.(Offset[{offset}] + Length[{length}] > Size[{data.Count}])");
            }

            // Lazy: the bytes are read only when the caller enumerates them.
            return data.Skip(offset).Take(length);
        }
    }
}
