/*
 * Runs two coroutine-based HTTP jobs through ContextEntranceUtils. One compresses the local logs
 * and uploads the most recent archives as form posts. The other downloads a text resource and
 * passes its body to a callback.
 */
using System.Collections;
using System.Collections.Generic;
using DataPacker;
using Wintellect.PowerCollections;
using UnityEngine;
using System.Security.Cryptography;
using System;
using System.IO;

namespace com.bribevex.Common
{
    public class HttpManager
    {
        /// <summary>
        /// The upload loop sends at most this many archives per call.
        /// </summary>
        private const int UploadLogMaxNum = 5;
        public void UploadLogFiles()
        {
            ContextEntranceUtils.StaticStartCoroutine(WWWUpload());
        }

        private IEnumerator WWWUpload()
        {
            // Compression must finish before the archive list is read; otherwise new archives
            // would be missing.
            yield return Singleton<LogManager>.Instance.CompressAllLogFiles();
            var zipFiles = Singleton<LogManager>.Instance.GetLogZipFiles();
            if (zipFiles == null)
            {
                LogManager.LogError("UploadLogFiles is null");
                yield break;
            }
            var httpUrl = PathUtils.LogUploadUrl;
            // Walks from the end of the array and stops after five entries. With 8 archives it
            // uploads indexes 7 through 3, and with 3 archives it uploads all of them.
            for (int zipFileIndex = zipFiles.Length - 1; zipFileIndex >= 0 && zipFileIndex >= zipFiles.Length - UploadLogMaxNum; --zipFileIndex)
            {
                var fileName = zipFiles[zipFileIndex];
                if (fileName == null)
                {
                    LogManager.LogError("UploadLogFiles is null");
                    continue;
                }
                LogManager.Log("Start to UploadLogFiles " + fileName + ", size:" + fileName.Length);
                if (!File.Exists(fileName))
                {
                    LogManager.LogError("Failed to CompressAllLogFiles " + fileName);
                    continue;
                }
                var bytes = FileUtils.ReadAllBytes(fileName);
                LogManager.Log(fileName + ", size is :" + bytes.Length);
                var wwwForm = new WWWForm();
                wwwForm.AddField("platform", UnitySingletonPersistent<SDK.PlatformDevice>.Instance.Platform);
                wwwForm.AddField("version", Version.GetAndroidAppVersion());
                wwwForm.AddField("udid", UnitySingletonPersistent<SDK.PlatformDevice>.Instance.Udid);
                wwwForm.AddField("user", ManagerMediator.GameRecord.System.LastAccount);
                // Besides the file, the form carries device platform, app version, device id and
                // the last account name.
                wwwForm.AddBinaryData("file", bytes, Path.GetFileName(fileName), "lzma");

                var www = new WWW(httpUrl, wwwForm);
                // Polls once per frame until the request completes.
                while (!www.isDone)
                {
                    yield return null;
                }
                if (www.error != null)
                {
                    LogManager.LogError("Failed to upload file[" + fileName + "] from [" + httpUrl + " because " + www.error);
                }
                else
                {
                    // An archive is deleted only after a successful upload, so failed ones stay on
                    // disk for a later call.
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                }
                www.Dispose();
            }
        }

        public void DownloadFile(string remoteConfigUrl, Action<string> action)
        {
            ContextEntranceUtils.StaticStartCoroutine(WWWDownload(remoteConfigUrl, action));
        }

        private IEnumerator WWWDownload(string remoteConfigUrl, Action<string> action)
        {
            // Declared with using, so the request is disposed when the coroutine ends, on either
            // exit path.
            using var www = new WWW(remoteConfigUrl);
            yield return www;
            // The callback never runs on an error or on an empty body, so callers get no failure
            // notification.
            if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text))
            {
                LogManager.LogError(www.error);
                yield break;
            }
            try
            {
                // Exceptions thrown by the callback are logged and go no further.
                action?.Invoke(www.text);
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }
    }
}
