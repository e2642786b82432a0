/*
 * Sends calls to a remote ticket service as JSON posts and turns the replies into typed objects.
 * Request is the one path to the server: it numbers the call, serializes method, id and params
 * through _PostParam, and posts them with the stored credentials. It then parses the reply into
 * Response and throws TracpathException when the reply carries an error. The ticket helpers build
 * on Request, and Ticket uses Response.JsonValueGet to unwrap tagged dates. Ids come from a static
 * counter shared by all instances and guarded by a lock, so the parallel calls in TicketGet and
 * TicketChangeLog get distinct ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace DravoDex.Net.Web.Tracpath
{
    public class TracpathClient
    {
        #region class ResponseError

        public class ResponseError
        {
            public string Name { get; set; }
            public string Message { get; set; }
            public int Code { get; set; }
        }

        #endregion

        #region class Response

        public class Response
        {
            public long Id { get; set; }

            public object[] Result { get; set; }

            public ResponseError Error { get; set; }

            /// <summary>
            /// A non-dictionary value is returned unchanged. A dictionary must hold a __jsonclass__
            /// pair: if the pair's first item is "datetime", the result is DateTime.Parse of the
            /// second item; any other class name throws InvalidCastException with that name as its
            /// message.
            /// </summary>
            public static object JsonValueGet(object value)
            {
                try
                {
                    if (!(value is Dictionary<string, object>))
                        return value;
                    
                    var v = (object[])((Dictionary<string, object>)value)["__jsonclass__"];
                    var c = v[0] as string;
                    var t = v[1] as string;
                    
                    if (c == "datetime")
                        return DateTime.Parse(t);
                    
                    throw new InvalidCastException(c);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        #endregion

        #region class Ticket

        public class Ticket
        {
            public int TicketNo { get; private set; }
            public DateTime RegDate { get; private set; }
            public DateTime CloseDate { get; private set; }
            public Dictionary<string, object> DataList { get; private set; }

            /// <summary>
            /// Reads the reply by position: item 0 is the number, items 1 and 2 are dates unwrapped
            /// by JsonValueGet, and item 3 is the field dictionary, or null if it is not a
            /// Dictionary&lt;string, object&gt;. The dynamic casts convert at run time, so a value
            /// of the wrong type throws here.
            /// </summary>
            public Ticket(Response res)
            {
                this.TicketNo = (dynamic)Response.JsonValueGet(res.Result[0]);
                this.RegDate = (dynamic)Response.JsonValueGet(res.Result[1]);
                this.CloseDate = (dynamic)Response.JsonValueGet(res.Result[2]);
                this.DataList = res.Result[3] as Dictionary<string, object>;
            }
        }

        #endregion

        #region class TicketField

        public class TicketField
        {
            public string Name { get; private set; }
            public string Label { get; private set; }

            public TicketField(string name, string label)
            {
                this.Name = name;
                this.Label = label;
            }
        }

        #endregion

        #region class TracpathException

        public class TracpathException : Exception
        {
            public Response TracpathResponse { get; private set; }

            public TracpathException(string message)
                : base(message) { }


            public TracpathException(string message, Exception innerException)
                : base(message, innerException) { }

            public TracpathException(Response response)
                : this(response.Error.Message)
            {
                this.TracpathResponse = response;
            }

        }

        #endregion

        #region class _PostParam

        /// <summary>
        /// The DataMember names give the JSON keys method, id and params, so
        /// DataContractJsonSerializer writes these private fields into the body.
        /// </summary>
        [DataContract]
        private class _PostParam
        {
            [DataMember(Name = "method")]
            private string Method;
            [DataMember(Name = "id")]
            private long Id;
            [DataMember(Name = "params")]
            private object[] Param;


            public _PostParam(string method, long id, object[] param = null)
            {
                Method = method;
                Id = id;
                Param = param;
            }

            /// <summary>
            /// The stream is rewound so the caller copies it from the start, and the caller is
            /// responsible for disposing it. If serialization fails, the stream is disposed here
            /// and the exception is rethrown.
            /// </summary>
            public MemoryStream CreateStream()
            {
                var stream = new MemoryStream();
                try
                {
                    var serializer = new DataContractJsonSerializer(this.GetType());
                    serializer.WriteObject(stream, this);

                    stream.Position = 0;
                    return stream;
                }
                catch
                {
                    if (stream != null)
                        stream.Dispose();

                    throw;
                }
            }
        }

        #endregion

        #region Fields

        private static long _requestNo = 0;
        private static object _requestNoLock = new object();

        private const string _HTTP_USER_AGENT = "C# Tracpath client";
        private const string _HTTP_CONTENT_TYPE = "application/json";
        private const string _RPC_URI_BASE = "https://tracker.example/p/{0}/login/rpc";

        private string _projectName;
        private string _user;
        private string _password;

        /// <summary>
        /// Issues ids from 1 to long.MaxValue. After MaxValue, the counter resets to 0 and the
        /// pre-increment returns 1, so 0 is never issued and stays free to mean "assign one" in
        /// Request.
        /// </summary>
        public static long RequestNoGet()
        {
            lock (_requestNoLock)
            {
                if (_requestNo == long.MaxValue)
                {
                    _requestNo = 0;
                }

                return ++_requestNo;
            }
        }

        public IWebProxy WebProxy { get; set; }
        #endregion

        #region 생성

        private TracpathClient()
        {
            this.WebProxy = WebRequest.DefaultWebProxy;
        }

        public TracpathClient(string projectName, string user, string password)
            : this()
        {
            this._projectName = projectName;
            this._user = user;
            this._password = password;
        }
         
        #endregion

        /// <summary>
        /// An id of 0 draws a fresh number from RequestNoGet; any other id is sent as given. A
        /// reply whose Error is set throws TracpathException carrying that reply.
        /// </summary>
        public Response Request(long id, string method, params object[] param)
        {
            var uri = string.Format(_RPC_URI_BASE, _projectName);

            var webRequest = WebRequest.Create(uri) as HttpWebRequest;

            webRequest.PreAuthenticate = true;
            webRequest.Credentials = new NetworkCredential(_user, _password);
            webRequest.KeepAlive = true;
            webRequest.UserAgent = _HTTP_USER_AGENT;
            webRequest.AllowWriteStreamBuffering = true;
            webRequest.Proxy = WebProxy;

            #region Writing

            var no = id == 0 ? RequestNoGet() : id;
            using (MemoryStream stream = new _PostParam(method, no, param).CreateStream())
            {
                webRequest.Method = "POST";
                webRequest.ContentType = _HTTP_CONTENT_TYPE;
                // ContentLength must be set before GetRequestStream is called; it is the full body
                // length because the stream was rewound.
                webRequest.ContentLength = stream.Length;

                Stream reqStream = webRequest.GetRequestStream();
                stream.CopyTo(reqStream);
                reqStream.Close();
            }

            #endregion

            #region read

            using (var ms = new MemoryStream())
            {
                using (var reader = (webRequest.GetResponse() as HttpWebResponse).GetResponseStream())
                {
                    reader.CopyTo(ms);

                    string content = Encoding.UTF8.GetString(ms.ToArray());

                    ms.Position = 0;
                    
                    var json = new JavaScriptSerializer().Deserialize<Response>(content);
                    if (json.Error != null)
                    {
                        throw new TracpathException(json);
                    }

                    return json;
                }
            }

            #endregion
        }

        /// <summary>
        /// Each result element must be a dictionary with name and label keys, or the Cast or the
        /// key lookup throws; a value that is not a string becomes null.
        /// </summary>
        public List<TicketField> TicketGetFields()
        {
            return Request(0, "ticket.getTicketFields").Result
                .Cast<Dictionary<string, object>>()
                .Select(x =>
                new TicketField(
                    x["name"] as string,
                    x["label"] as string
                )).ToList();
        }

        /// <summary>
        /// Each element is unboxed as int, so a non-int value throws InvalidCastException. The
        /// numbers are then sorted ascending, so results 12, 3, 7 come back as [3, 7, 12].
        /// </summary>
        public int[] TicketQuery(string query)
        {
            var result = Request(0, "ticket.query", query).Result
                .Select(x => (int)x)
                .ToList();
            result.Sort();
            return result.ToArray();
        }

        /// <summary>
        /// Fetches the tickets in parallel, then reorders them to match ticketNoList, so [5, 2]
        /// yields ticket 5 then ticket 2. Find returns the first collected ticket with that number,
        /// or null if none matches, so a repeated number yields the same object twice. A failed
        /// request surfaces as an AggregateException from Parallel.ForEach.
        /// </summary>
        public List<Ticket> TicketGet(params int[] ticketNoList)
        {
            var ticketList = new List<Ticket>();
            Parallel.ForEach(ticketNoList, (int x) =>
            {
                var ticket = new Ticket(Request(0, "ticket.get", x.ToString()));
                // List<T> is not thread-safe, so the parallel workers lock the list while adding.
                lock (ticketList)
                    ticketList.Add(ticket);
            });

            var result = new List<Ticket>();
            foreach (int ticketNo in ticketNoList)
                result.Add(ticketList.Find(x => x.TicketNo == ticketNo));

            return result;
        }

        /// <summary>
        /// Returns each ticket.changeLog Response as an element of a List&lt;object&gt;, in the
        /// order the parallel calls finish rather than the order of ticketNoList.
        /// </summary>
        public object TicketChangeLog(params int[] ticketNoList)
        {
            var ticketList = new List<object>();
            Parallel.ForEach(ticketNoList, (int x) =>
            {
                var changeLog = Request(0, "ticket.changeLog", x.ToString());
                lock (ticketList)
                    ticketList.Add(changeLog);
            });

            return ticketList;
        }
    }
}
