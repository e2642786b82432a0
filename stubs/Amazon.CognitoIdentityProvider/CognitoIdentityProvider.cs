// Stand-in for the sign-in service library (Amazon.CognitoIdentityProvider and
// Amazon.Extensions.CognitoAuthentication): only the result types the tool reads. The sign-in itself
// is done by the tool's AWSServerClient over HTTP; these types carry its answers.
using System.Collections.Generic;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Runtime;

namespace Amazon.CognitoIdentityProvider.Model
{
    /// <summary>A user attribute, e.g. "email" or "email_verified".</summary>
    public class AttributeType
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>The signed-in user: name and attributes.</summary>
    public class GetUserResponse
    {
        public string Username { get; set; }
        public List<AttributeType> UserAttributes { get; set; } = new List<AttributeType>();
    }

    /// <summary>The challenge a sign-in answers with instead of a session, compared by its Value.</summary>
    public class ChallengeNameType : ConstantClass
    {
        public static readonly ChallengeNameType NEW_PASSWORD_REQUIRED = new ChallengeNameType("NEW_PASSWORD_REQUIRED");

        public ChallengeNameType(string value) : base(value)
        {
        }
    }
}

namespace Amazon.Extensions.CognitoAuthentication
{
    /// <summary>Result of a sign-in: a challenge with its session, or none when signed in.</summary>
    public class AuthFlowResponse
    {
        public string SessionID { get; set; }
        public ChallengeNameType ChallengeName { get; set; }
    }
}
