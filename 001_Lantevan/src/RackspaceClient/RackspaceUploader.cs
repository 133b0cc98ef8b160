/*
 * Uploads a byte array to a storage container with an HTTP PUT, either synchronously through
 * uploadFile or on a new thread through asynUploadFile. The asynchronous path copies its arguments
 * into a FileUploadWorker, whose run method calls uploadFile and then invokes the caller's
 * callback on that same worker thread. Main is a console sample that reads the storage URL and
 * tokens from an authentication response's headers and then uploads a local file.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

namespace RackspaceClient
{
  public class RackspaceUploader
  {

    /// <summary>
    /// Receives the uploaded filename, or null on failure, plus the caller's object passed through
    /// unchanged.
    /// </summary>
    public delegate void UploadCallback(string url, object obj);

    public static void asynUploadFile(string url, string authToken, string container, byte[] fileBytes, string filename, UploadCallback callback, object customizedObj)
    {
      FileUploadWorker worker = new FileUploadWorker();
      worker.urlAuth = url;
      worker.token = authToken;
      worker.bytes = fileBytes;
      worker.urlStorage = container;
      worker.filename = filename;
      worker.customizedObj = customizedObj;
      worker.callback = callback;
      // Each call starts its own thread, and nothing joins it. The method returns at once, and the
      // callback is the only way the result comes back.
      Thread t = new Thread(worker.run);
      t.Start();
    }

    static UploadCallback fileUploaded;

    /// <summary>
    /// Returns the filename only when the server answers 201 Created. Any other status gives null,
    /// as does any exception, which is logged first.
    /// </summary>
    static string uploadFile(string urlStorage, string container, string authToken, byte[] bytes, string filename)
    {
      try
      {
        // The target is the storage URL, the container and the filename joined by slashes: storage
        // URL S, container jallaBex and filename txt give S/jallaBex/txt.
        WebRequest request = WebRequest.Create(urlStorage + "/" + container + "/" + filename);
        Debug.Log(request);
        HttpWebRequest httpRequest = (HttpWebRequest)request;
        httpRequest.Method = "PUT";
        httpRequest.Headers["X-Auth-Token"] = authToken;
        // The whole body is written and the stream closed before GetResponse sends the request and
        // waits for the status.
        Stream dataStream = httpRequest.GetRequestStream();
        dataStream.Write(bytes, 0, bytes.Length);
        dataStream.Close();
        using (HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse())
        {
          if (response.StatusCode == HttpStatusCode.Created)
            return filename;
        }
        return null;
      }
      catch (Exception ex)
      {
        Debug.LogException(ex);
        return null;
      }
    }

    private class FileUploadWorker
    {
      public string urlAuth;
      public string token;
      public string urlStorage;
      public byte[] bytes;
      public string filename;
      public object customizedObj;
      public UploadCallback callback;

      public void run()
      {
        string uploadedFilename = uploadFile(urlAuth, token, urlStorage, bytes, filename);
        // The callback runs even after a failed upload, receiving null, and it runs on this worker
        // thread rather than the caller's.
        callback(uploadedFilename, customizedObj);
      }
    }

    static void Main()
    {
      //get auth token
      string auth_url = "https://auth.api.rackspacecloud.com/v1.0";
      HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(auth_url);
      webRequest.Headers.Add("X-Auth-User:sampleuser");
      webRequest.Headers.Add("X-Auth-Key:YOUR_API_KEY");
      webRequest.Method = "GET";

      string urlStorage = null, authToken = null, storageToken = null;
      string container = "jallaBex";
      using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
      {
        string[] list = response.Headers.AllKeys;
        // Header names are matched with ==, so the comparison is exact and case-sensitive; headers
        // that are absent leave their variables null.
        foreach (string key in list)
        {
          if (key == "X-Storage-Url")
          {
            Console.WriteLine("storage url:" + response.Headers[key]);
            urlStorage = response.Headers[key];
          }
          if (key == "X-Auth-Token")
          {
            Console.WriteLine("authToken:" + response.Headers[key]);
            authToken = response.Headers[key];
          }
          if (key == "X-Storage-Token")
          {
            Console.WriteLine("storageToken:" + response.Headers[key]);
            storageToken = response.Headers[key];
          }
          Console.WriteLine("[" + key + "]" + response.Headers[key]);
        }

      }

      Console.WriteLine("storage url:" + urlStorage);
      Console.WriteLine("auth token:" + authToken);
      Console.WriteLine("storage token:" + storageToken);

      //upload file
      byte[] fileToUpload = File.ReadAllBytes("f:\\hello.txt");
      bool bSynUpload = false;
      // bSynUpload is fixed to false, so the sample takes the asynchronous branch.
      if (bSynUpload)
      {
        String fileId = uploadFile(urlStorage, container, authToken, fileToUpload, "txt");
        Console.WriteLine(fileId);
      }
      else
      {
        asynUploadFile(urlStorage, container, authToken, fileToUpload, "txt", new UploadCallback((string url, object param) =>
        {
          Console.WriteLine("upload file:" + url + " param:" + param);
        }), "some param");

        Thread.Sleep(360);
      }
    }
  }
}
