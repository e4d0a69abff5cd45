// Stand-in server plumbing (not project code): reads one named file part of a multipart/form-data body
// (the log upload of HttpManager: WWWForm.AddBinaryData("file", bytes, fileName, "lzma")).
using System;
using System.Text;

namespace Server
{
    public static class Multipart
    {
        public static (string name, byte[] bytes) FilePart(string contentType, byte[] body, string field)
        {
            int at = contentType == null ? -1 : contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (at < 0) return (null, null);
            var boundary = Encoding.ASCII.GetBytes("--" + contentType.Substring(at + 9).Trim('"'));
            int start = IndexOf(body, boundary, 0);
            while (start >= 0)
            {
                int headerStart = start + boundary.Length + 2;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headerStart);
                int next = IndexOf(body, boundary, headerStart);
                if (headerEnd < 0 || next < 0) break;
                var headers = Encoding.UTF8.GetString(body, headerStart, headerEnd - headerStart);
                if (Value(headers, "name") == field)
                {
                    int dataStart = headerEnd + 4, dataEnd = next - 2;
                    var bytes = new byte[Math.Max(0, dataEnd - dataStart)];
                    Array.Copy(body, dataStart, bytes, 0, bytes.Length);
                    return (Value(headers, "filename"), bytes);
                }
                start = next;
            }
            return (null, null);
        }

        // name="x" or name=x in the Content-Disposition header
        static string Value(string headers, string key)
        {
            foreach (var piece in headers.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var part = piece.Trim();
                if (part.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase)) return part.Substring(key.Length + 1).Trim('"');
            }
            return null;
        }

        static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = Math.Max(0, from); i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
