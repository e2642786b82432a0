/*
 * Reflection shortcuts over Type: listing public properties, and finding const fields, either all
 * of them or one by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DravoDex.Net.System
{
    /// <summary>
    /// Type クラスに対する拡張メソッド
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// プロパティを配列で返す
        /// </summary>
        public static PropertyInfo[] GetPropertiesAll(this Type type)
        {
            // Only public members are listed, and each property is looked up again by name; when a
            // type has two public properties with one name, such as overloaded indexers,
            // GetProperty throws AmbiguousMatchException.
            return type.GetMembers()
                .Where(x => x.MemberType == MemberTypes.Property)
                .Select(x => type.GetProperty(x.Name))
                .ToArray();
        }

        /// <summary>
        /// リフレクション：定数一覧を取得する
        /// </summary>
        /// <param name="type">型クラス</param>
        /// <returns></returns>
        public static IEnumerable<FieldInfo> GetConstants(this Type type)
        {
            // IsLiteral with !IsInitOnly keeps const fields and drops static readonly ones.
            // FlattenHierarchy adds public and protected constants from base types, but private
            // ones declared in base types are not returned.
            return type.GetFields(
                BindingFlags.Public | BindingFlags.Static |
                BindingFlags.FlattenHierarchy | BindingFlags.NonPublic)
                .Where(fi => fi.IsLiteral && !fi.IsInitOnly);
        }

        /// <summary>
        /// リフレクション：定数で指定名のものを取得する
        /// </summary>
        public static FieldInfo GetConstant(this Type type, string name)
        {
            // Name matching is exact and case-sensitive; null means there is no such constant.
            return GetConstants(type).FirstOrDefault(x => x.Name == name);
        }
    }
}
