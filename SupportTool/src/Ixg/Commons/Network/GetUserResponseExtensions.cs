/*
 * Reads the sign-in user's email and email verification status from the Cognito GetUser attribute
 * list, by attribute name.
 */
using System.Linq;
using Amazon.CognitoIdentityProvider.Model;

namespace SupportTool.Ixg.Commons.Network
{
    /// <summary>
    /// サインインしたユーザーの属性を読む。
    /// </summary>
    public static class GetUserResponseExtensions
    {
        /// <summary>
        /// メールアドレス。属性がなければnull。
        /// </summary>
        public static string UserAttributesEmail(this GetUserResponse response)
        {
            // Takes the first attribute named "email". It returns null both when that attribute is
            // absent and when its value is null.
            return response.UserAttributes.FirstOrDefault(x => x.Name == "email")?.Value;
        }

        /// <summary>
        /// メールアドレスが認証済みか。属性がなければnull。
        /// </summary>
        public static bool? UserAttributesEmailVerified(this GetUserResponse response)
        {
            var value = response.UserAttributes.FirstOrDefault(x => x.Name == "email_verified")?.Value;
            // bool.Parse accepts only "true" or "false", ignoring case and surrounding whitespace.
            // Any other text throws FormatException instead of returning null.
            return value == null ? (bool?)null : bool.Parse(value);
        }
    }
}
