// Stand-in for the mobile-linking cloud server and its sign-in service, which are not rebuilt: a plain
// HTTP server on 127.0.0.1 that keeps accounts, properties, uploaded settings, room authorisation codes
// and notifications in memory and answers the tool's AWSServerClient from them: "auth/<action>" sign-in
// requests (JSON; a refusal is HTTP 400 {"__type": code, "message": text}) and "api" requests (encrypted
// by AwsCgiSerializerJsonEncryption; {"PropertyID", "Func", "Data"} answered by {"StatusCode", "Data"} or
// "AWSException"). What the service would send by e-mail (codes, temporary passwords) is printed and
// answered to GET /mail/<user id>.
// Start: CloudStandIn.exe <port>   (the tool's setting CLOUD_SERVER_URL = http://127.0.0.1:<port>/)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using QuaviLin.Security;

namespace CloudStandIn
{
    /// <summary>
    /// Imitates the cloud service in memory. Main serves one HttpListener request at a time through
    /// Handle. Handle finds the caller from the bearer token and sends mail/ paths to the Mails
    /// store, auth/ paths to Auth and the api path to Api after decrypting the body. Auth and Api
    /// refuse by throwing Refused. From Auth, Handle turns that into HTTP 400 with __type and
    /// message. From Api, the answer is HTTP 200 with a body whose StatusCode is 400 and whose
    /// AWSException carries the code. Any other exception, such as a body that does not parse or
    /// decrypt, gives HTTP 500. All state is lost when the process stops.
    /// </summary>
    internal class User
    {
        public string Id, Password, Email, Authority, Code;
        public bool Confirmed, EmailVerified, ForceChange;
    }

    internal class Property
    {
        public int Id;
        public string Owner, Manager;
        public JToken Setting;
        public DateTime UploadTime;
        public bool Accepted;
        public List<long> Requested = new List<long>();
        public Dictionary<long, string> RoomCodes = new Dictionary<long, string>();
        public Dictionary<long, HashSet<int>> Messages = new Dictionary<long, HashSet<int>>();
    }

    internal class Refused : Exception
    {
        public string Code { get; }

        public Refused(string code, string message) : base(message)
        {
            Code = code;
        }
    }

    internal static class Program
    {
        private static readonly Dictionary<string, User> Users = new Dictionary<string, User>();
        private static readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> Sessions = new Dictionary<string, string>();
        private static readonly Dictionary<int, Property> Properties = new Dictionary<int, Property>();
        private static readonly Dictionary<string, string> Mails = new Dictionary<string, string>();
        private static readonly Random Random = new Random();
        private static int _lastPropertyId;

        private static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{int.Parse(args[0])}/");
            listener.Start();
            Console.WriteLine("Cloud stand-in listening on " + listener.Prefixes.First());
            // One request at a time, so the state needs no locks.
            while (true)
            {
                Handle(listener.GetContext());
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.Trim('/');
            var status = 200;
            JToken answer;
            var body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            var token = context.Request.Headers["Authorization"]?.Replace("Bearer ", "");
            var caller = token != null && Tokens.TryGetValue(token, out var id) && Users.TryGetValue(id, out var user) ? user : null;
            try
            {
                if (path.StartsWith("mail/"))
                {
                    answer = Mails.TryGetValue(path.Substring(5), out var mail) ? mail : "";
                }
                else if (path.StartsWith("auth/"))
                {
                    answer = Auth(path.Substring(5), JObject.Parse(body), caller);
                }
                else if (path == "api")
                {
                    try
                    {
                        answer = Api(JObject.Parse(IxCmdEncryptor.DecryptString(body)), caller);
                    }
                    catch (Refused ex)
                    {
                        answer = new JObject { ["StatusCode"] = 400, ["AWSException"] = new JObject { ["code"] = ex.Code, ["message"] = ex.Message, ["statusCode"] = 400 } };
                    }
                }
                else
                {
                    throw new Refused("ResourceNotFoundException", "No such path: " + path);
                }
            }
            catch (Exception ex)
            {
                status = ex is Refused ? 400 : 500;
                answer = new JObject { ["__type"] = (ex as Refused)?.Code ?? "InternalErrorException", ["message"] = ex.Message };
            }
            Console.WriteLine($"{context.Request.HttpMethod} /{path} -> {status}");
            var bytes = Encoding.UTF8.GetBytes(answer.Type == JTokenType.String ? (string)answer : answer.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        #region sign-in service
        private static JToken Auth(string action, JObject request, User caller)
        {
            var userId = (string)request["UserID"];
            var newPassword = (string)request["NewPassword"];
            User user;
            switch (action)
            {
                case "SignUp":
                    if (Users.ContainsKey(userId))
                    {
                        throw new Refused("UsernameExistsException", "User already exists.");
                    }
                    CheckPassword((string)request["Password"]);
                    user = Users[userId] = new User { Id = userId, Password = (string)request["Password"], Email = (string)request["Email"], Authority = "5" };
                    Send(user, "activation code");
                    return new JObject();
                case "ConfirmSignUp":
                    user = Find(userId);
                    CheckCode(user, (string)request["Code"]);
                    user.Confirmed = user.EmailVerified = true;
                    return new JObject();
                case "Login":
                    user = Find(userId);
                    if (user.Password != (string)request["Password"])
                    {
                        throw new Refused("NotAuthorizedException", "Incorrect username or password.");
                    }
                    if (!user.Confirmed)
                    {
                        throw new Refused("UserNotConfirmedException", "User is not confirmed.");
                    }
                    if (user.ForceChange)
                    {
                        var session = Guid.NewGuid().ToString("N");
                        Sessions[session] = user.Id;
                        return new JObject { ["ChallengeName"] = "NEW_PASSWORD_REQUIRED", ["SessionID"] = session };
                    }
                    return SignIn(user);
                case "RespondToNewPasswordRequired":
                    if (!Sessions.TryGetValue((string)request["Session"] ?? "", out var sessionUser) || sessionUser != userId)
                    {
                        throw new Refused("NotAuthorizedException", "Invalid session for the user.");
                    }
                    CheckPassword(newPassword);
                    Sessions.Remove((string)request["Session"]);
                    user = Users[userId];
                    user.Password = newPassword;
                    user.ForceChange = false;
                    return SignIn(user);
                case "ForgotPassword":
                    Send(Find(userId), "password reset code");
                    return new JObject();
                case "ConfirmForgotPassword":
                    user = Find(userId);
                    CheckCode(user, (string)request["Code"]);
                    CheckPassword(newPassword);
                    user.Password = newPassword;
                    user.ForceChange = false;
                    return new JObject();
            }
            user = caller ?? throw new Refused("NotAuthorizedException", "Access token is not valid.");
            switch (action)
            {
                case "GetUser":
                    return new JObject
                    {
                        ["Username"] = user.Id,
                        ["UserAttributes"] = Attributes(user, ("email_verified", user.EmailVerified ? "true" : "false"), ("custom:Authority", user.Authority)),
                    };
                case "VerifyEmail":
                    CheckCode(user, (string)request["Code"]);
                    user.EmailVerified = true;
                    return new JObject();
                case "ChangePassword":
                    if (user.Password != (string)request["Password"])
                    {
                        throw new Refused("NotAuthorizedException", "Incorrect username or password.");
                    }
                    CheckPassword(newPassword);
                    user.Password = newPassword;
                    return new JObject();
                case "ChangeEmail":
                    user.Email = (string)request["Email"];
                    user.EmailVerified = false;
                    Send(user, "e-mail verification code");
                    return new JObject();
                case "ResendEmailCode":
                    Send(user, "e-mail verification code");
                    return new JObject();
            }
            throw new Refused("InvalidParameterException", "Unknown action: " + action);
        }

        private static User Find(string userId)
        {
            return userId != null && Users.TryGetValue(userId, out var user) ? user : throw new Refused("UserNotFoundException", "User does not exist.");
        }

        private static JObject SignIn(User user)
        {
            // Each token is a random GUID string that stays valid until the process ends, and a
            // user can hold many at once. The service's access tokens are signed JWTs that expire.
            var token = Guid.NewGuid().ToString("N");
            Tokens[token] = user.Id;
            return new JObject { ["AccessToken"] = token };
        }

        private static void CheckPassword(string password)
        {
            if (password == null || password.Length < 8 || !password.Any(char.IsUpper) || !password.Any(char.IsLower) || !password.Any(char.IsDigit))
            {
                throw new Refused("InvalidPasswordException", "Password does not conform to policy: at least 8 characters with upper case, lower case and digits.");
            }
        }

        private static void CheckCode(User user, string code)
        {
            if (user.Code == null || user.Code != code)
            {
                throw new Refused("CodeMismatchException", "Invalid verification code provided.");
            }
            user.Code = null;
        }

        /// <summary>What the service mails: kept for GET /mail/[user id] and printed.</summary>
        private static void Send(User user, string what)
        {
            // The code is six digits with leading zeros, so 42 becomes "000042". Each Send
            // replaces the user's previous code, and CheckCode clears it after one match. Unlike
            // the service's codes, these never lapse with time.
            user.Code = Random.Next(1000000).ToString("D6");
            Mail(user, $"{what}: {user.Code}");
        }

        private static void Mail(User user, string text)
        {
            Mails[user.Id] = text;
            Console.WriteLine($"mail to {user.Email} ({user.Id}): {text}");
        }

        private static JArray Attributes(User user, params (string Name, string Value)[] more)
        {
            return new JArray(new[] { ("email", user.Email) }.Concat(more).Select(x => new JObject { ["Name"] = x.Item1, ["Value"] = x.Item2 }));
        }
        #endregion

        #region API
        private static JToken Api(JObject request, User caller)
        {
            var data = request["Data"];
            var func = (string)request["Func"];
            switch (func)
            {
                case "CheckEmailDuplication":
                    return Ok(new JObject { ["IsDuplicated"] = Users.Values.Any(x => x.Email == (string)data["Email"]) });
                case "GetManageApiInformation":
                    // This stand-in asks for no billing contract before an upload.
                    return Ok(new JObject { ["RequireAcceptBillingContactDoc"] = false });
                case "IsPayingTargetGw":
                    return Ok(new JObject { ["Billing"] = 0 });
                case "GetLatestConsentDocForManager":
                    return Ok("Terms of use of the mobile-linking service (cloud stand-in).");
                case "GetLatestBillingContractDocForManager":
                    return Ok("Billing contract of the mobile-linking service (cloud stand-in).");
            }
            var me = caller ?? throw new Refused("NotAuthorizedException", "Access token is not valid.");
            if (func == "GetPropertyList")
            {
                return Ok(new JArray(Properties.Values.Where(x => x.Setting != null && (x.Owner == me.Id || x.Manager == me.Id)).Select(PropertyData)));
            }
            if (func == "GetNextPropertyID")
            {
                Properties[++_lastPropertyId] = new Property { Id = _lastPropertyId, Owner = me.Id };
                return Ok(_lastPropertyId.ToString());
            }
            if (func == "CheckMasterMACaddress")
            {
                // Properties other than this one that already hold one of the master stations.
                var macs = data.Select(x => (string)x).ToList();
                return Ok(new JArray(Properties.Values.Where(x => x.Id != (int)request["PropertyID"] && x.Setting != null)
                    .Select(x => new { Property = x, Macs = MasterMacs(x).Intersect(macs, StringComparer.OrdinalIgnoreCase).ToList() }).Where(x => x.Macs.Any())
                    .Select(x => new JObject { ["PropertyName"] = x.Property.Setting["PropertyInfo"]["PropertyName"], ["PropertyID"] = x.Property.Id, ["MACaddressList"] = new JArray(x.Macs) })));
            }
            if (!Properties.TryGetValue((int)request["PropertyID"], out var property) || (property.Owner != me.Id && property.Manager != me.Id))
            {
                throw new Refused("AccessDeniedException", "The property is not one of the user's.");
            }
            var rooms = data?.Type == JTokenType.Array ? data.Select(x => (long)x).ToList() : data?["RoomIDList"]?.Select(x => (long)x).ToList();
            switch (func)
            {
                case "IsAcceptedBillingContractDoc":
                    return Ok(property.Accepted ? 1 : 0);
                case "AcceptBillingContractDoc":
                    property.Accepted = true;
                    return Ok("");
                case "GetUploadProgress":
                    // Uploads are stored at once, so none is ever in progress ("0").
                    return Ok(new JObject { ["Progress"] = "1" });
                case "UploadSettingFile":
                    property.Setting = data;
                    property.UploadTime = DateTime.UtcNow;
                    foreach (var room in ((JObject)data["RoomInfo"]).Properties().Select(x => long.Parse(x.Name)).Where(x => !property.RoomCodes.ContainsKey(x)))
                    {
                        property.RoomCodes[room] = NewRoomCode();
                    }
                    return Ok(new JObject { ["RequireCost"] = "NotNeedPayment", ["Payer"] = (string)data["PropertyInfo"]["Payer"] ?? "0" });
                case "GetRoomAuthCode":
                    property.Requested = rooms;
                    return new JObject { ["StatusCode"] = 200 };
                case "GetRoomAuthCodeProgress":
                    var ready = property.Requested.Where(property.RoomCodes.ContainsKey).ToList();
                    return Ok(new JObject { ["Progress"] = 1, ["RoomIDList"] = new JArray(ready), ["RoomAuthCodeList"] = new JArray(ready.Select(x => property.RoomCodes[x])) });
                case "Leave":
                    // Move-out: the room gets a new code, and its messages go.
                    var results = new JArray();
                    foreach (var room in rooms)
                    {
                        var exists = property.RoomCodes.ContainsKey(room);
                        if (exists)
                        {
                            property.RoomCodes[room] = NewRoomCode();
                            property.Messages.Remove(room);
                        }
                        results.Add(new JObject { ["RoomID"] = room, ["RoomAuthCode"] = exists ? property.RoomCodes[room] : null, ["StatusCode"] = exists ? "200" : "404" });
                    }
                    return new JObject { ["StatusCode"] = 200, ["Data"] = results };
                case "CreateManageAccount":
                    return Ok(CreateManager(property, data));
                case "DeleteManageAccount":
                    if (property.Owner != me.Id || property.Manager != (string)data["UserID"])
                    {
                        return Ok("0");
                    }
                    property.Manager = null;
                    if (!Properties.Values.Any(x => x.Manager == (string)data["UserID"]))
                    {
                        Users.Remove((string)data["UserID"]);
                    }
                    return Ok("1");
                case "SendMessage":
                    return Ok(new JArray(rooms.Select(x =>
                    {
                        var exists = property.RoomCodes.ContainsKey(x);
                        if (exists)
                        {
                            Messages(property, x).Add((int)data["MessageID"]);
                        }
                        return new JObject { ["RoomID"] = x, ["ExistRoom"] = exists, ["Status"] = exists ? 200 : 404 };
                    })));
                case "CheckReadMessage":
                    // No mobile app reads here, so a held message stays unread.
                    var messageId = (int)data["MessageIDList"];
                    return Ok(new JObject
                    {
                        ["ExistsMessage"] = property.Messages.Values.Any(x => x.Contains(messageId)),
                        ["NotificationDateInfo"] = new JArray(rooms.Select(x => new JObject { ["RoomID"] = x, ["ExistRoom"] = property.RoomCodes.ContainsKey(x), ["ExistMessage"] = Messages(property, x).Contains(messageId), ["ReadDate"] = 0, ["ReadFlag"] = 0 })),
                    });
                case "OperateMessage":
                    return Ok(new JArray(rooms.Select(x =>
                    {
                        var held = Messages(property, x).Remove((int)data["MessageID"]);
                        return new JObject { ["RoomID"] = x, ["ExistRoom"] = property.RoomCodes.ContainsKey(x), ["ExistMessage"] = held, ["Status"] = held ? 200 : 404 };
                    })));
            }
            throw new Refused("InvalidParameterException", "Unknown function: " + func);
        }

        private static JObject Ok(JToken data)
        {
            return new JObject { ["StatusCode"] = 200, ["Data"] = data };
        }

        private static JObject PropertyData(Property property)
        {
            var manager = property.Manager != null && Users.TryGetValue(property.Manager, out var user) ? user : null;
            var info = property.Setting["PropertyInfo"];
            return new JObject
            {
                ["PropertyID"] = property.Id,
                ["PropertyName"] = info["PropertyName"],
                ["CountryCode"] = info["CountryCode"],
                ["Payer"] = info["Payer"],
                ["LastUploadTime"] = (int)(property.UploadTime - new DateTime(1970, 1, 1)).TotalSeconds,
                ["Manager"] = manager == null ? null : new JObject { ["Username"] = manager.Id, ["UserAttributes"] = Attributes(manager), ["Enabled"] = true, ["UserStatus"] = manager.ForceChange ? "FORCE_CHANGE_PASSWORD" : "CONFIRMED" },
            };
        }

        private static IEnumerable<string> MasterMacs(Property property)
        {
            return ((JObject)property.Setting["RoomInfo"]).Properties().SelectMany(x => x.Value["MasterMACaddressList"]?.Select(y => (string)y) ?? new string[0]);
        }

        /// <summary>Result codes: 1 created, 2 user exists (ask), 3 existing manager given the property, 4 property has a manager, 5 not possible.</summary>
        private static string CreateManager(Property property, JToken data)
        {
            var userId = (string)data["UserID"];
            if (property.Manager != null)
            {
                return "4";
            }
            if (Users.TryGetValue(userId, out var user))
            {
                if (!(bool)data["Confirm"])
                {
                    return "2";
                }
                if (user.Authority != "6")
                {
                    return "5";
                }
                property.Manager = userId;
                return "3";
            }
            // A new manager signs in first with a temporary password and must then set a new one.
            user = Users[userId] = new User { Id = userId, Email = (string)data["MailAddress"], Authority = "6", Confirmed = true, EmailVerified = true, ForceChange = true };
            user.Password = "Tmp" + Random.Next(100000000).ToString("D8") + "a";
            property.Manager = userId;
            Mail(user, "temporary password: " + user.Password);
            return "1";
        }

        private static HashSet<int> Messages(Property property, long room)
        {
            return property.Messages.TryGetValue(room, out var set) ? set : property.Messages[room] = new HashSet<int>();
        }

        private static string NewRoomCode()
        {
            return Random.Next(100000000).ToString("D8") + Random.Next(10000).ToString("D4");
        }
        #endregion
    }
}
