/*
 * HTTP channel built around one HttpClient, with its own handler and cookie container, created by
 * HService.ConnectChannel. The constructor copies any given headers into the client's default
 * headers. It also attaches the cookie container to the handler, so cookies from responses are
 * kept and GetCookie can read them. The GET helpers return the response body as a string, bytes or
 * a stream. The POST helpers send form-encoded data, either from a dictionary or as a ready-made
 * string.
 */
using System;
using System.IO;
using System.Net.Http;
using UnityEngine;
using UnityEngine.Networking;
using System.Threading.Tasks;
using System.Collections.Generic;

using Object = System.Object;

using System.Net;
using System.Net.Http.Headers;
using System.Linq;

public class HChannel : AChannel
	{
		private readonly HttpClient httpClient;

		// cookie使用HttpClient，需要cookieContainer.GetCookies赋值过来
		private CookieContainer cookieContainer;

		private HttpClientHandler handler;

		private Dictionary<string, string> headers;

		public static string version = Application.unityVersion;

		public HChannel(HttpClient httpClient, HService service, CookieContainer cookieContainer, HttpClientHandler handler, Dictionary<string, string> headers) : base(service, ChannelType.Accept)
		{
			this.httpClient = httpClient;
			this.cookieContainer = cookieContainer;
			this.handler = handler;
			if(headers != null)
			{
				foreach (var item in headers)
				{
					httpClient.DefaultRequestHeaders.Add(item.Key, item.Value);
				}
			}
			// This must happen before any request is sent, since HttpClientHandler rejects
			// property changes after the first request.
			handler.CookieContainer = cookieContainer;
		}

		public void SetTimeOut(int seconds)
        {
			// HttpClient only accepts a Timeout change before its first request, and a value of
			// zero or less seconds throws.
			this.httpClient.Timeout = new TimeSpan(0,0, seconds);

			Debug.Log(string.Format("===HChannel==Timeout:{0}=", this.httpClient.Timeout.TotalSeconds));
        }

		public override string Stream
		{
			get
			{
				// HTTP has no stream, so this always returns null.
				return null;
			}
		}
		private HService GetService()
		{
			return (HService)this.Service;
		}

		public string GetCookie(string cookieName,string url)
        {
			// Returns the value of the first cookie with that name stored for the URL, or null. An
			// invalid URL throws from the Uri constructor.
			foreach (var item in cookieContainer.GetCookies(new Uri(url)).Cast<Cookie>().ToList())
			{
				if(cookieName == item.Name)
                {
					return item.Value;
                }
			}
			return null;
		}

		public async Task<string> GetContentAsync(string url)
		{
			// The status code is not checked, so error responses return their body like successful
			// ones.
			var result = await httpClient.GetAsync(url);
			return await result.Content.ReadAsStringAsync();
		}

		public async Task<byte[]> GetByteArrayAsync(string url)
		{
			var result = await httpClient.GetAsync(url);
			return await result.Content.ReadAsByteArrayAsync();
		}

		public async Task<Stream> GetStreamAsync(string url)
		{
			var result = await httpClient.GetAsync(url);
			return await result.Content.ReadAsStreamAsync();
		}

		public async Task<HttpResponseMessage> PostAsync(string url, Dictionary<string, string> paramList)
		{
			return await httpClient.PostAsync(new Uri(url), new FormUrlEncodedContent(paramList));
		}
		public async Task<HttpResponseMessage> PostStringAsync(string url, string paramList)
		{
			var content = new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(paramList));
			// The string is sent unchanged with a form content type, so the caller must supply it
			// already URL-encoded.
			content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/x-www-form-urlencoded");		
			return await httpClient.PostAsync(new Uri(url), content);
		}

		public async Task<string> PostContent(string url, Dictionary<string, string> paramList)
		{
			var result= await PostAsync(url, paramList);
			return await result.Content.ReadAsStringAsync();
		}
		public async Task<string> PostStringContent(string url, string paramList)
		{
			var result = await PostStringAsync(url, paramList);
			return await result.Content.ReadAsStringAsync();
		}
	}
