using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    [Serializable]
    public class RequestData
    {
        public string Verb, RawUrl, Protocol, RemoteAddress, LocalAddress;
        public int RemotePort, LocalPort;
        public string[][] Headers;
        public byte[] Body;
    }

    [Serializable]
    public class ResponseData
    {
        public int Status = 200;
        public string StatusDescription = "OK";
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    // Lives in the site's application domain, made there by ApplicationHost.
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public ResponseData Process(RequestData request)
        {
            Worker worker = new Worker(request);
            HttpRuntime.ProcessRequest(worker);
            worker.Done.WaitOne();
            return worker.Response;
        }
    }

    public class Worker : HttpWorkerRequest
    {
        readonly RequestData request;
        readonly string path, query, filePath, pathInfo = "";
        readonly MemoryStream body = new MemoryStream();
        EndOfSendNotification endOfSend;
        object endOfSendData;
        public readonly ResponseData Response = new ResponseData();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public Worker(RequestData request)
        {
            this.request = request;
            int q = request.RawUrl.IndexOf('?');
            path = Uri.UnescapeDataString(q < 0 ? request.RawUrl : request.RawUrl.Substring(0, q));
            query = q < 0 ? "" : request.RawUrl.Substring(q + 1);
            // As IIS does: the path up to an existing file is the file path, the rest is path info (Service.svc/Operation).
            filePath = path;
            for (int i = path.IndexOf('/', 1); i > 0; i = path.IndexOf('/', i + 1))
                if (File.Exists(MapPath(path.Substring(0, i))))
                {
                    filePath = path.Substring(0, i);
                    pathInfo = path.Substring(i);
                    break;
                }
        }

        public override string GetUriPath() { return path; }
        public override string GetQueryString() { return query; }
        public override byte[] GetQueryStringRawBytes() { return Encoding.UTF8.GetBytes(query); }
        public override string GetRawUrl() { return request.RawUrl; }
        public override string GetHttpVerbName() { return request.Verb; }
        public override string GetHttpVersion() { return request.Protocol; }
        public override string GetRemoteAddress() { return request.RemoteAddress; }
        public override int GetRemotePort() { return request.RemotePort; }
        public override string GetLocalAddress() { return request.LocalAddress; }
        public override int GetLocalPort() { return request.LocalPort; }
        public override string GetServerName() { return request.LocalAddress; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string GetFilePath() { return filePath; }
        public override string GetFilePathTranslated() { return MapPath(filePath); }
        public override string GetPathInfo() { return pathInfo; }

        public override string MapPath(string virtualPath)
        {
            string app = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
            string relative = virtualPath.Length > app.Length ? virtualPath.Substring(app.Length).TrimStart('/') : "";
            return Path.Combine(HttpRuntime.AppDomainAppPath, relative.Replace('/', Path.DirectorySeparatorChar));
        }

        string Header(string name)
        {
            foreach (string[] header in request.Headers)
                if (string.Equals(header[0], name, StringComparison.OrdinalIgnoreCase))
                    return header[1];
            return null;
        }

        public override string GetKnownRequestHeader(int index) { return Header(GetKnownRequestHeaderName(index)); }
        public override string GetUnknownRequestHeader(string name) { return Header(name); }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> unknown = new List<string[]>();
            foreach (string[] header in request.Headers)
                if (GetKnownRequestHeaderIndex(header[0]) < 0)
                    unknown.Add(header);
            return unknown.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return request.Body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            Response.Status = statusCode;
            Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) { Response.Headers.Add(new[] { GetKnownResponseHeaderName(index), value }); }
        public override void SendUnknownResponseHeader(string name, string value) { Response.Headers.Add(new[] { name, value }); }
        public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                file.Position = offset;
                byte[] buffer = new byte[length];
                int read = file.Read(buffer, 0, buffer.Length);
                body.Write(buffer, 0, read);
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length)
        {
            throw new NotSupportedException();
        }

        public override void FlushResponse(bool finalFlush) { }

        public override void SetEndOfSendNotification(EndOfSendNotification callback, object extraData)
        {
            endOfSend = callback;
            endOfSendData = extraData;
        }

        // Mono's runtime ends a request with EndOfRequest, or with CloseConnection alone when it failed.
        public override void EndOfRequest()
        {
            CloseConnection();
            endOfSend?.Invoke(this, endOfSendData);
        }

        public override void CloseConnection()
        {
            lock (body)
                if (Response.Body == null)
                    Response.Body = body.ToArray();
            Done.Set();
        }
    }
}
