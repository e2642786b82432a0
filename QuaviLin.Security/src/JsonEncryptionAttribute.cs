/*
 * Marks properties that JsonPropertyValueEncryptionResolver routes through encryption.
 */
using System;

namespace QuaviLin.Security
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class JsonEncryptionAttribute : Attribute
    {
    }
}
