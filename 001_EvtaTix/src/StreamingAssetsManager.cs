using System;
using System.Collections;
using System.IO;
using EvtaTix.Utilities;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads shipped StreamingAssets content through coroutines, so it needs a live scene object to run
/// them.
/// </summary>
public class StreamingAssetsManager : SingletonGameObject<StreamingAssetsManager>
{
	/// <summary>
	/// Synchronous loading of text streaming assets is not supported; this logs an error and returns null.
	/// Use the async version instead.
	/// </summary>
	/// <param name="streamingAssetPath">Relative path to asset in StreamingAssets folder.</param>
	/// <returns></returns>
	public string LoadTextStreamingAsset(string streamingAssetPath)
	{
		// Always fails by design; on Android StreamingAssets sit inside the package and cannot be
		// read as plain files.
		DebugLog.LogError("Loading from streaming assets synchronously is not supported on Android - use async version");
		return null;
	}

	/// <summary>
	/// Recommended way to load file from streaming assets.
	/// </summary>
	/// <param name="streamingAssetPath">Relative path to asset in StreamingAssets folder.</param>
	/// <param name="callback">Will be called when file is loaded. Passed string will be text of loaded file or null if err'd.</param>
	public void LoadTextStreamingAssetAsync(string streamingAssetPath, Action<string> callback)
	{
		this.StartCoroutine(this.LoadTextStreamingAssetAsyncCoroutine(streamingAssetPath, callback));
	}

	/// <summary>
	/// The callback always runs once: with the file text on success, or with null after logging on
	/// failure. It is not null-checked.
	/// </summary>
	private IEnumerator LoadTextStreamingAssetAsyncCoroutine(string streamingAssetPath, Action<string> callback)
	{
		var combinedPath = Path.Combine(Application.streamingAssetsPath, streamingAssetPath);

		var www = new WWW(combinedPath);
		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{
			callback(www.text);
		}
		else
		{
			DebugLog.LogError("Error loading text streaming asset async: " + www.error + " " + combinedPath);
			callback(null);
		}
	}

	public void LoadStreamingAssetBundleAsync(string assetBundlePath, Action<AssetBundle> callback)
	{
		this.StartCoroutine(this.LoadStreamingAssetBundleAsyncCoroutine(assetBundlePath, callback));
	}

	private IEnumerator LoadStreamingAssetBundleAsyncCoroutine(string assetBundlePath, Action<AssetBundle> callback)
	{
		// Joined with "/" instead of Path.Combine so the result stays a URL-style path; a leading
		// slash in assetBundlePath would give a double slash.
		var combinedPath = string.Concat(Application.streamingAssetsPath, "/", assetBundlePath);

		var www = new WWW(combinedPath);
		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{
			callback(www.assetBundle);
		}
		else
		{
			DebugLog.LogError("Error loading asset bundle streaming async: " + www.error + " " + combinedPath);
			callback(null);
		}
	}
}
