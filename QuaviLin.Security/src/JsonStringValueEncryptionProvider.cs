/*
 * Value provider that encrypts a string property on read and decrypts it on write, through
 * IxCmdEncryptor's Base64 string methods.
 */
using System.Reflection;
using Newtonsoft.Json.Serialization;

namespace QuaviLin.Security
{
    public sealed class JsonStringValueEncryptionProvider : IValueProvider
    {
        private readonly PropertyInfo target;

        public JsonStringValueEncryptionProvider(PropertyInfo targetProperty)
        {
            target = targetProperty;
        }

        public object GetValue(object target)
        {
            // A null or non-string value serializes as null instead of being encrypted.
            if (!(this.target.GetValue(target) is string plainText))
            {
                return null;
            }

            return IxCmdEncryptor.EncryptString(plainText);
        }

        public void SetValue(object target, object value)
        {
            // Any incoming value that is not a string, null included, sets the property to null.
            this.target.SetValue(target, value is string encryptedString ? IxCmdEncryptor.DecryptString(encryptedString) : null);
        }
    }
}
