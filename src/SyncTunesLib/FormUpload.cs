/*
 * Builds a multipart/form-data body in memory from a dictionary of named values and sends it as
 * one HTTP POST, returning the server's response. MultipartFormDataPost makes a fresh boundary,
 * GetMultipartFormData encodes each entry as a part framed by that boundary, and PostForm sends
 * the bytes with a matching Content-Type header. Entries holding a FileParameter become file parts
 * carrying raw bytes, and any other value is written as its text form. The whole body is built
 * before the connection opens, so its exact length is known up front.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Text;

namespace SyncTunesLib
{
    public static class FormUpload
    {
        /// <summary>
        /// Used for every header, text value, separator and footer; file bytes are written without
        /// it.
        /// </summary>
        private static readonly Encoding encoding = Encoding.UTF8;

        public static HttpWebResponse MultipartFormDataPost(string postUrl, string userAgent, Dictionary<string, Object> postParameters)
        {
            // The N format writes the GUID as 32 hex digits with no dashes, so the boundary is ten
            // dashes plus 32 hex characters and is new on each call.
            string formDataBoundary = string.Format("----------{0:N}", Guid.NewGuid());
            string contentType = "multipart/form-data; boundary=" + formDataBoundary;

            byte[] formData = GetMultipartFormData(postParameters, formDataBoundary);

            return PostForm(postUrl, userAgent, contentType, formData);
        }

        /// <summary>
        /// Sends formData as the POST body and returns the response, which the caller must dispose.
        /// GetResponse throws a WebException rather than returning for HTTP error statuses.
        /// </summary>
        private static HttpWebResponse PostForm(string postUrl, string userAgent, string contentType, byte[] formData)
        {
            HttpWebRequest request = WebRequest.Create(postUrl) as HttpWebRequest;

            // Create gives a non-HTTP request for schemes such as file or ftp, which fails the
            // cast and ends up here.
            if (request == null)
            {
                throw new NullReferenceException("request is not a http request");
            }

            // Set up the request properties.
            request.Method = "POST";
            request.ContentType = contentType;
            request.UserAgent = userAgent;
            // A new container per call lets cookies set by this response be read from it, but none
            // carry over between uploads.
            request.CookieContainer = new CookieContainer();
            // Matches the body exactly, since the whole array is written below in one call.
            request.ContentLength = formData.Length;

            // Send the form data to the request.
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(formData, 0, formData.Length);
                requestStream.Close();
            }

            return request.GetResponse() as HttpWebResponse;
        }

        /// <summary>
        /// Writes parts in dictionary enumeration order. For { "a" = "1" } and boundary B the
        /// result is "--B\r\nContent-Disposition: form-data; name="a"\r\n\r\n1\r\n--B--\r\n"; an
        /// empty dictionary gives only the footer.
        /// </summary>
        private static byte[] GetMultipartFormData(Dictionary<string, Object> postParameters, string boundary)
        {
            Stream formDataStream = new System.IO.MemoryStream();
            bool needsCRLF = false;

            foreach (var param in postParameters)
            {
                // Separate parameters with a CRLF, skipping it before the first one.
                if (needsCRLF)
                    formDataStream.Write(encoding.GetBytes("\r\n"), 0, encoding.GetByteCount("\r\n"));

                needsCRLF = true;

                // A null value is not a FileParameter, so it takes the text branch, where
                // string.Format writes it as empty text.
                if (param.Value is FileParameter)
                {
                    // A null FileName falls back to the parameter key and a null ContentType to
                    // application/octet-stream in the header below.
                    FileParameter fileToUpload = (FileParameter)param.Value;

                    // Add just the first part of this param, since we will write the file data directly to the Stream
                    string header = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\";\r\nContent-Type: {3}\r\n\r\n",
                        boundary, param.Key, fileToUpload.FileName ?? param.Key, fileToUpload.ContentType ?? "application/octet-stream");
                    formDataStream.Write(encoding.GetBytes(header), 0, encoding.GetByteCount(header));

                    // Write the file data directly to the Stream, rather than serializing it to a string.
                    formDataStream.Write(fileToUpload.File, 0, fileToUpload.File.Length);
                }
                else
                {
                    string postData = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}",
                        boundary,
                        param.Key,
                        param.Value);
                    formDataStream.Write(encoding.GetBytes(postData), 0, encoding.GetByteCount(postData));
                }
            }

            // Add the end of the request.  Start with a newline
            string footer = "\r\n--" + boundary + "--\r\n";
            // The leading CRLF ends the last part's content, and the two trailing dashes after the
            // boundary mark the end of the multipart body.
            formDataStream.Write(encoding.GetBytes(footer), 0, encoding.GetByteCount(footer));

            // Dump the Stream into a byte[]
            formDataStream.Position = 0;
            // After rewinding to 0, one Read on a MemoryStream returns its whole content, so this
            // array is filled in one call.
            byte[] formData = new byte[formDataStream.Length];
            formDataStream.Read(formData, 0, formData.Length);
            formDataStream.Close();

            return formData;
        }

        /// <summary>
        /// Wraps a file's bytes with an optional file name and media type; the shorter constructors
        /// pass null for what they omit, which GetMultipartFormData replaces with defaults.
        /// </summary>
        public class FileParameter
        {
            public byte[] File { get; set; }
            public string FileName { get; set; }
            public string ContentType { get; set; }
            public FileParameter(byte[] file) : this(file, null) { }
            public FileParameter(byte[] file, string filename) : this(file, filename, null) { }
            public FileParameter(byte[] file, string filename, string contenttype)
            {
                File = file;
                FileName = filename;
                ContentType = contenttype;
            }
        }
    }
}
