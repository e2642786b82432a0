/*
 * Sends requests as encrypted text and reads responses as plain JSON. A request is first
 * serialized to JSON by CgiSerializerJson into a memory buffer. That text goes through
 * IxCmdEncryptor.EncryptString, and the result is written to the caller's stream as UTF-8 bytes.
 * Responses are not decrypted: a new CgiSerializerJson reads them directly. The sync and async
 * request paths take the same steps, and key/value form is not offered.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using DravoDex.Net.Web.Cgi.Serializer;
using QuaviLin.Security;

namespace SupportTool.Ixg.Commons.Network
{
   /// <summary>
   /// リクエスト：暗号化ビットストリーム, レスポンス：JSON形式データ
   /// </summary>
   public class AwsCgiSerializerJsonEncryption : ICgiSerializer
   {
      public string ContentType
      {
         get { return "application/octet-stream;base64;"; }
      }

      public void RequestToStream(Stream requestStream, object requestParam)
      {
         byte[] writeRequestByte;
         string writeRequestString;
         using (MemoryStream memoryStream = new MemoryStream())
         {
            CgiSerializerJson cgiSerializerJson = new CgiSerializerJson();
            cgiSerializerJson.RequestToStream(memoryStream, requestParam);
            // The buffered JSON is decoded as UTF-8 text, because the encryptor takes a string.
            // The buffer is read only after the inner serializer has finished writing.
            writeRequestString = Encoding.UTF8.GetString(memoryStream.ToArray());
         }

         writeRequestString = IxCmdEncryptor.EncryptString(writeRequestString);
         writeRequestByte = Encoding.UTF8.GetBytes(writeRequestString);

         // Only the encrypted text reaches the caller's stream, which is neither flushed nor
         // closed here.
         requestStream.Write(writeRequestByte, 0, writeRequestByte.Length);
      }
      public async Task RequestToStreamAsync(Stream requestStream, object requestParam)
      {
         byte[] writeRequestByte;
         string writeRequestString;
         using (MemoryStream memoryStream = new MemoryStream())
         {
            CgiSerializerJson cgiSerializerJson = new CgiSerializerJson();
            await cgiSerializerJson.RequestToStreamAsync(memoryStream, requestParam);
            writeRequestString = Encoding.UTF8.GetString(memoryStream.ToArray());
         }

         writeRequestString = IxCmdEncryptor.EncryptString(writeRequestString);
         writeRequestByte = Encoding.UTF8.GetBytes(writeRequestString);

         await requestStream.WriteAsync(writeRequestByte, 0, writeRequestByte.Length);
      }

      public T StreamToResponse<T>(Stream responseStream)
      {
         CgiSerializerJson cgiSerializerJson = new CgiSerializerJson();
         // Responses skip decryption, so this is plain JSON deserialization of the stream into T.
         return cgiSerializerJson.StreamToResponse<T>(responseStream);
      }
      public Task<T> StreamToResponseAsync<T>(Stream responseStream)
      {
         CgiSerializerJson cgiSerializerJson = new CgiSerializerJson();
         return cgiSerializerJson.StreamToResponseAsync<T>(responseStream);
      }

      public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>> KeyValuePairs(object requestParam)
      {
         // Key/value pair encoding is not offered, so callers must use the stream methods.
         throw new NotSupportedException();
      }
   }
}
