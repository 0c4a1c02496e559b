using System;
using System.Threading.Tasks;
using UnityEngine.Networking;

/// <summary>
/// Turns a UnityWebRequest download into a Task by polling it on each GameLoop update; the task's
/// result is the request's error, empty on success.
/// </summary>
public class UnityWebRequestAsync : IDisposable
{
    public UnityWebRequest Request;

    private TaskCompletionSource<string> tcs;

    public UnityWebRequestAsync()
    {
        GameLoop.onUpdate += Update;
    }

    public void Update()
    {
        if (this.Request == null || !this.Request.isDone)
        {
            return;
        }

        this.tcs.TrySetResult(this.Request.error);
    }

    public Task<string> DownloadAsync(string url)
    {
        this.tcs = new TaskCompletionSource<string>();
        this.Request = UnityWebRequest.Get(url);
        this.Request.certificateHandler = new AcceptAllCertificate();
        this.Request.SendWebRequest();
        return this.tcs.Task;
    }

    public void Dispose()
    {
        GameLoop.onUpdate -= Update;
        this.Request?.Dispose();
        this.Request = null;
        this.tcs = null;
    }
}
