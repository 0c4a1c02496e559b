/*
 * Wraps an HTTP channel obtained from a service and carries requests made from Lua, returning the
 * results to Lua by callback name. The GET and POST methods await the channel and treat an empty
 * body, or one containing both "html" and "500", as a server error. On such an error they log it
 * through GrowingManager.NetworkError and call the Lua error callback with the URL prefixed to the
 * body; other bodies go to the message callback. The CSharp variants report less.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LitJson;
using UnityEngine.SceneManagement;
using UnityEngine;

public class PostData
{
    public string data;
}

public class ImmdiatePostData
{
    public string sign;
    public string body;
    public long tp;
}

public class HttpClents : IDisposable
{
    HChannel channel;
    AService Service;
    Dictionary<string, string> paramList;

    public HttpClents(AService service, Dictionary<string, string> headers = null)
    {
        Service = service;
        channel = service.ConnectChannel(headers) as HChannel;
        if (paramList == null)
        {
            paramList = new Dictionary<string, string>();
        }
        else
        {
            paramList.Clear();
        }
    }

    public void SetHttpTimeOut(int timeOut)
    {
        channel.SetTimeOut(timeOut);
    }

    public string GetCookie(string cookieName, string url)
    {
        return channel.GetCookie(cookieName, url);
    }

    /// <summary>
    /// This is async void, so the caller gets no task: results arrive only through the Lua
    /// callbacks, and the try block keeps exceptions from escaping.
    /// </summary>
    public async void GetContentAsync(string url)
    {
        try
        {
            string response = await channel.GetContentAsync(url);
            // && binds tighter than ||, so an empty body fails and so does an HTML page mentioning
            // 500. A JSON body that contains "500" but not "html" passes.
            if (response.Contains("html") && response.Contains("500") || string.IsNullOrEmpty(response)) 
            {
	            APP.GrowingManager.NetworkError(SceneManager.GetActiveScene().name,response); 
	            // Lua receives the URL and the body joined with no separator between them.
	            APP.EventManager.CallLuaFunc("callback_http_network_error_response", url + response);
                return;
            }
            APP.EventManager.CallLuaFunc("callback_http_network_message_response", response);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            APP.GrowingManager.NetworkError(SceneManager.GetActiveScene().name, e.ToString());
            APP.EventManager.CallLuaFunc("callback_http_network_error_response", url + e.ToString());
        }
    }

    public async void GetCSharpContentAsync(string url)
    {
        // Awaits the request and discards the response, so nothing reaches Lua or GrowingManager.
        await channel.GetContentAsync(url);
    }

    //服务器地址信息
    public async Task<string> GetServerInfoAsync(string url)
    {
        try
        {
            // On failure this returns the exception text instead of throwing, so callers must tell
            // an error string from server data themselves.
            return await channel.GetContentAsync(url);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            APP.GrowingManager.NetworkError(SceneManager.GetActiveScene().name, e.ToString());
	        return e.ToString();
        }
    }

    //请求http PostContent
    public async void PostContent(string url, string paramListJson)
    {
        try
        {
            paramList.Clear();
            // Only the data field of the JSON is forwarded: {"data":"x"} becomes the single
            // parameter entry data = x.
            var postData = JsonHelper.FromJson<PostData>(paramListJson);
            paramList.Add("data", postData.data);
            string response = await channel.PostContent(url, paramList);
            if (response.Contains("html") && response.Contains("500") || string.IsNullOrEmpty(response)) 
            {
	            APP.GrowingManager.NetworkError(SceneManager.GetActiveScene().name,response);
                APP.EventManager.CallLuaFunc("callback_http_network_error_response", url + response);
                return;
            }
            APP.EventManager.CallLuaFunc("callback_http_network_message_response", response);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            APP.GrowingManager.NetworkError(SceneManager.GetActiveScene().name, e.ToString());
            APP.EventManager.CallLuaFunc("callback_http_network_error_response", url + e.ToString());
        }
    }

    public async void PostImmediateContent(string url, string paramListJson)
    {
        try
        {
            // Sends the JSON string unchanged as the body, without the data unwrapping that
            // PostContent does.
            string response = await channel.PostStringContent(url, paramListJson);
            if (response.Contains("html") && response.Contains("500") || string.IsNullOrEmpty(response)) 
            {
	            APP.GrowingManager.NetworkError(SceneManager.GetActiveScene().name,response);
                APP.EventManager.CallLuaFunc("callback_http_network_error_response", url + response);
                return;
            }
            APP.EventManager.CallLuaFunc("callback_http_network_message_response", response);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            APP.GrowingManager.NetworkError(SceneManager.GetActiveScene().name, e.ToString());
            APP.EventManager.CallLuaFunc("callback_http_network_error_response", url + e.ToString());
        }
    }
    
    public async void PostCSharpContentAsync(string url, string paramListJson)
    {
        try
        {
            paramList.Clear();
            var postData = JsonHelper.FromJson<PostData>(paramListJson);
            paramList.Add("data", postData.data);
            var response = await channel.PostContent(url, paramList);
            // Reports only to the Lua error callback, not to GrowingManager, and ignores
            // successful responses. Exceptions are only logged.
            if (response.Contains("html") && response.Contains("500") || string.IsNullOrEmpty(response)) 
            {
                APP.EventManager.CallLuaFunc("callback_http_network_error_response", url + response);
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }

    public void Dispose()
    {
    }

}
