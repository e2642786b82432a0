/*
 * Carries no data: only whether the attribute is applied matters, so a parameterless constructor
 * is all it needs.
 */
using System;

namespace DravoDex.Net.System.Data.Common
{
    /// <summary>
    /// DBのカラムとして扱わないことを示す属性
    /// </summary>
    public sealed class IgnoreColumn : Attribute
    {
        public IgnoreColumn() 
        {
        }
    }
}
