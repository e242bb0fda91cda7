/*
 * Downloads a URL's bytes on a thread-pool thread and reports the outcome through an XTPLCallBack,
 * and separately wraps a Unity coroutine to capture a yielded value of type T. Downloader resets
 * the callback's isDone, builds a wrapper holding that callback, keeps it in the static
 * coroutineObject and calls StartDownLoad. That queues Download, which fetches with WebClient and
 * then calls OnSucess, or calls OnException and re-queues while retries remain. Callbacks
 * therefore run on a pool thread, not Unity's main thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Threading;
using System.Net;
using System.Diagnostics;

namespace UnityEngine
{
    public static class MonoBehaviorExt
    {
        /// <summary>
        /// Holds the wrapper from the latest Downloader call; each call replaces it.
        /// </summary>
        public static Coroutine_torberen<WWW> coroutineObject;
        public static volatile string _url;
        /// <summary>
        /// Runs the wrapper's InternalRoutine under obj, so Unity drives the steps; read Value only
        /// after the coroutine ends.
        /// </summary>
        public static Coroutine_torberen<T> StartCoro<T>(this MonoBehaviour obj, IEnumerator coroutine)
        {
            var wrappedRoutine = new Coroutine_torberen<T>();
            wrappedRoutine.coroutine = obj.StartCoroutine(wrappedRoutine.InternalRoutine(coroutine));
            return wrappedRoutine;
        }

        public static void Downloader(this MonoBehaviour obj, string url, XTPLCallBack newxtplcallback)
        {
            // The most recent URL requested; a retry fetches its own call's URL.
            _url = url;
            try {
                // Cleared first so a caller polling isDone waits for this download; it turns true
                // only on success.
                newxtplcallback.isDone = false; //check if download is finished
                object threadLock = new object();
                lock (threadLock) { //check to create new coroutine
                    // Each download gets its own wrapper, so a later call cannot take over its callback.
                    lock (threadLock) {
                        coroutineObject = new Coroutine_torberen<WWW>(newxtplcallback);
                    }
                    if (coroutineObject != null) {
                        coroutineObject.SetNewCallBack(newxtplcallback);
                        coroutineObject.StartDownLoad(url);
                    }
                }
            } catch (Exception e) {
                Debug.Log("err" + e);
            }
        }
    }

    public class Coroutine_torberen<T>
    {
        private T returnVal;
        private Exception e;
        public Coroutine coroutine;
        private float _progressBar;
        /// <summary>
        /// The callback of this wrapper's download alone.
        /// </summary>
        private volatile XTPLCallBack xtplCallBack;
        private int retries = 3;
        private delegate void down(string url);
        private static IAsyncResult asyncResult;
        private down downloader;

        public Coroutine_torberen() { }
        public Coroutine_torberen(XTPLCallBack newxtplCallBack)
        {
            xtplCallBack = newxtplCallBack;
        }
        /// <summary>
        /// Rethrows an exception caught while stepping the inner routine; otherwise returns
        /// default(T) until a T has been yielded.
        /// </summary>
        public T Value {
            get {
                if (e != null)
                    throw e;
                return returnVal;
            }
        }
        public float progressBar {
            get {
                return _progressBar;
            }
        }

        public static string downloadProgress { get; set; }
        public void SetNewCallBack(XTPLCallBack newxtplCallBack)
        {
            xtplCallBack = newxtplCallBack;
        }
        /// <summary>
        /// Steps the inner enumerator by hand so its exceptions can be stored for Value instead of
        /// escaping into Unity. It ends at the first yielded object whose exact runtime type is T;
        /// subclasses do not match.
        /// </summary>
        public IEnumerator InternalRoutine(IEnumerator coroutine)
        {
            while (true) {
                try {
                    if (!coroutine.MoveNext())
                        break;
                } catch (Exception e) {
                    this.e = e;
                    break;
                }
                var yielded = coroutine.Current;
                if (yielded != null && yielded.GetType() == typeof(T)) {
                    if (yielded.GetType() == typeof(WWW)) {
                        // A yielded WWW is re-yielded until its request completes, so the stored
                        // value holds finished data.
                        while (!(yielded as WWW).isDone) {
                            yield return coroutine.Current;
                        }
                    }
                        returnVal = (T)yielded;
                        yield break;
                } else {
                    // Other yields pass through, so Unity still waits on them.
                    yield return coroutine.Current;
                }
            }
        }
        public void StartDownLoad(string url)
        {
            downloader = Download;
            // Queuing keeps the blocking DownloadData off the calling thread.
            ThreadPool.QueueUserWorkItem(state => { Download(url); });
        }
        public void Download(string url)
        {
            Uri siteUri;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                siteUri = new Uri(url);
            else
                siteUri = new Uri("http://" + url);
            using (WebClient client = new WebClient()) {
                try {
                    byte[] downloaded = client.DownloadData(siteUri);

                    if (xtplCallBack != null) {
                        // Set before OnSucess, so the callback already sees the download as
                        // finished.
                        xtplCallBack.isDone = true; //successful 
                        xtplCallBack.OnSucess(downloaded);
                    }
                } catch (Exception e) {
                        Debug.Log("error in downloading" + e);
                    if (xtplCallBack != null)
                        xtplCallBack.OnException(e);
                    if (client != null)
                        client.Dispose();
                    // After an error, the same URL is fetched again, at most three more times.
                    if (retries-- > 0) {
                        StartDownLoad(url);
                    }
                } finally {
                    if (client != null)
                        client.Dispose();
                }
            }
        }
    }
        
    /// <summary>
    /// With three retries, one URL can trigger OnException up to four times: once for the first
    /// attempt and once for each retry.
    /// </summary>
    public interface XTPLCallBack
    {
        bool isDone { get; set; }
        void OnSucess(byte[] result);
        void OnException(Exception e);
    }
}
