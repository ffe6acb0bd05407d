/*
 * Start launches two independent downloads: one puts a web image on this object's renderer, and
 * the other fetches text to use as a link. Clicking the object opens that text only after it has
 * arrived and parses as an absolute http or https address.
 */
#define MODE_DEBUG

using UnityEngine;
using System;
using System.Collections;

namespace Library
{
	public class WebImageLoader : MonoBehaviour
	{
	
		//--------------------------------
		// menber
	
		/// <summary>
		/// LoadURL
		/// </summary>
		public string imageUrl;
		/// <summary>
		/// LoadURL
		/// </summary>
		public string linkTextUrl;
	
		/// <summary>
		/// OpenLink URL
		/// </summary>
		private string _openUrl = string.Empty;
	
	
		//---------------------------------
		// method
		public IEnumerator LoadTexture()
		{
			WWW www = new WWW(imageUrl);
			yield return www;

			if(!string.IsNullOrEmpty(www.error)) {
				D.Log("load-error:" + www.error, true);
				yield break;
			}
		
			// Without a renderer, the downloaded texture is dropped.
			if(renderer != null) {
				renderer.material.mainTexture = www.texture;
			}
		}
	
	
		public IEnumerator LoadUrlText()
		{
			WWW www = new WWW(linkTextUrl);
			yield return www;
		
			if(!string.IsNullOrEmpty(www.error)) {
				D.Log("load-error:" + www.error, true);
				yield break;
			}
		
			// Stays empty on failure, so clicks do nothing.
			_openUrl = www.text;
		}
	
		private void Start()
		{
			StartCoroutine(LoadTexture());
			StartCoroutine(LoadUrlText());
		}
	
		private void OnMouseDown()
		{
			D.Log("oepn:" + _openUrl, false);
		
			if(string.IsNullOrEmpty(_openUrl))
			{
				return;
			}
		
			Uri uri;
			// Surrounding whitespace is trimmed, and relative addresses and non-web schemes are
			// refused.
			if(!Uri.TryCreate(_openUrl.Trim(), UriKind.Absolute, out uri)
				|| (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
			{
				D.Log("invalid-url:" + _openUrl, true);
				return;
			}
		
			// URLで開く
			Application.OpenURL(uri.AbsoluteUri);
		}
	}
}
