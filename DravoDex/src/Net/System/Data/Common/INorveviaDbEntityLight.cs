/*
 * Entity types implement this to report the names of the properties that form their primary key.
 */
using System.Diagnostics.CodeAnalysis;

namespace DravoDex.Net.System.Data.Common
{
    public interface INorveviaDbEntityLight
    {
        /// <summary>キー属性（プロパティ名）</summary>
        [IgnoreColumn]
        string[] PrimaryKeyPropertyNames { get; }
    }
}
