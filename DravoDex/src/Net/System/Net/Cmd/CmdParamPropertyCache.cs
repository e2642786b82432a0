/*
 * Captures, for one command property, its name, its PropertyInfo and the attributes that drive
 * encoding, array handling, masking and auto-setting. They are read once by reflection, so
 * CmdEncoder does not repeat the lookups on every call.
 */
using System.Reflection;
using JetBrains.Annotations;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// コマンドパラメーター属性のキャッシュ
    /// </summary>
    public class CmdParamPropertyCache
    {
        /// <summary>プロパティ名</summary>
        [NotNull]
        public string Name { get; }

        /// <summary>プロパティの System.Reflection.PropertyInfo</summary>
        [NotNull]
        public PropertyInfo Property { get; }

        /// <summary>CmdParamBaseAttribute</summary>
        [NotNull]
        public CmdParamBaseAttribute CmdParamAttribute { get; }

        /// <summary>CmdParamArrayAttribute</summary>
        [CanBeNull]
        public CmdParamArrayAttribute ArrayAttribute { get; }

        /// <summary>CmdParamSecretAttribute</summary>
        [CanBeNull]
        public CmdParamSecretAttribute SecretAttribute { get; }

        /// <summary>CmdParamAutoSetAttribute があるか</summary>
        public bool AutoSetAttribute { get; }

        /// <summary>
        /// Only one CmdParamBaseAttribute may be applied, since GetCustomAttribute throws
        /// AmbiguousMatchException when it finds more than one. CmdEncoder builds caches only for
        /// properties that carry one, so CmdParamAttribute is non-null there.
        /// </summary>
        public CmdParamPropertyCache([NotNull] PropertyInfo property)
        {
            Name = property.Name;
            Property = property;
            CmdParamAttribute = property.GetCustomAttribute<CmdParamBaseAttribute>(true);
            ArrayAttribute = property.GetCustomAttribute<CmdParamArrayAttribute>();
            SecretAttribute = property.GetCustomAttribute<CmdParamSecretAttribute>();
            AutoSetAttribute = property.GetCustomAttribute<CmdParamAutoSetAttribute>() != null;
        }
    }
}
