/*
 * Queues a list of asset bundle URLs with the download manager, shows their average progress on a
 * fill bar each frame, and closes when the manager reports that all downloads are done or raises a
 * caching error. Init must be given the list before Update runs, since Update reads it. The
 * completion callback runs once and is then cleared, while cancel runs the cancel callback and
 * drops both. The listeners added in Init are removed on destroy.
 */
using System;
using System.Collections.Generic;
using EvtaTix.Store;
using UnityEngine;
using UnityEngine.UI;
using EvtaTix;
using EvtaTix.Utilities;


public class BundleDownloadPopupController : PopupController
{
	#region Editor Fields
	[SerializeField]
	private Text _mapNameText;
	[SerializeField]
	private Image _progressFillBar;
	#endregion

	#region Private Fields
	private List<string> _bundleUrlList;
	private Action _onDownloadComplete;			// called when all downloads complete successfully
	private Action _onDownloadCancel;			// called when downloads are canceled
	#endregion


	public void Init(List<string> bundleUrlList, string displayText, Action onCompleted, Action onCancel)
	{
		string log = "Download list: ";
		foreach (string bundleId in bundleUrlList)
		{
			log += bundleId + " | ";
		}
		
		_bundleUrlList = bundleUrlList;
		_progressFillBar.fillAmount = 0f;
		_mapNameText.text = displayText;
		_onDownloadComplete = onCompleted;
		_onDownloadCancel = onCancel;

		// Both listeners are attached before DownloadNextBundleInQueue starts the queue, so events
		// raised once downloading begins reach this popup.
		Events.Instance.AddListener<GameCachingErrorEvent>(OnGameCachingError);
		foreach (string url in _bundleUrlList)
		{
			SingletonGameObject<DownloadManager>.Instance.AddBundleToDownloadQueue(url);
		}
		Events.Instance.AddListener<DownloadsCompletedEvent>(HandleDownloadsCompleted);
		SingletonGameObject<DownloadManager>.Instance.DownloadNextBundleInQueue();
		Init();
	}

	private void HandleDownloadsCompleted(DownloadsCompletedEvent evt)
	{
		Events.Instance.RemoveListener<DownloadsCompletedEvent>(HandleDownloadsCompleted);
		// close popup and call _onDownloadComplete action
		if (_onDownloadComplete != null)
		{
			// An exception in the caller's callback is logged, not rethrown, so ClosePopup below
			// still runs.
			try
			{
				_onDownloadComplete();
			}
			catch (Exception e)
			{
				DebugLog.LogError("Exception when calling _onDownloadComplete " + e.Message);
			}
			// Cleared so the completion action can fire at most once.
			_onDownloadComplete = null;
		}
		ClosePopup();
	}

	public override void Update()
	{
		base.Update();
		float combinedDownloadProgress = 0;
		// Progress is averaged over every URL, and a URL the manager no longer knows adds 0, e.g.
		// bundles at 1.0, 0.5 and one missing give 1.5 / 3 = 0.5.
		foreach (string url in _bundleUrlList)
		{
			if (SingletonGameObject<DownloadManager>.Instance.GetBundle(url) == null)
			{
				DebugLog.LogError("PEnding update for non existent bundle: " + url);
				continue;
			}
			combinedDownloadProgress += SingletonGameObject<DownloadManager>.Instance.GetDownloadProgress(url);
		}
		if (_progressFillBar != null)
		{
			_progressFillBar.fillAmount = combinedDownloadProgress / _bundleUrlList.Count;
		}

	}

	/// <summary>
	/// The cancel action fires before base cancel handling, and both actions are nulled so a later
	/// completion event finds nothing to call.
	/// </summary>
	public override void OnCancel()
	{
		// call _onDownloadCancel action
		if (_onDownloadCancel != null)
		{
			_onDownloadCancel();
		}
		_onDownloadComplete = null;
		_onDownloadCancel = null;
		base.OnCancel();
	}

	/// <summary>
	/// During startup the error becomes a TransactionErrorEvent instead of an error popup; in both
	/// cases this popup then closes.
	/// </summary>
	private void OnGameCachingError(GameCachingErrorEvent ev)
	{
		// close the dialog and cancel 
		if (SingletonGameObject<GameSceneManager>.Instance.CurrentSceneType == GameSceneManager.SceneType.Startup)
		{
			// we're still loading, dont show a popup
			Events.Instance.Raise(new TransactionErrorEvent("GameCachingError"));
		}
		else
		{
			SingletonGameObject<UIManager>.Instance.OpenPopup<ErrorPopupController>().Init(I2.Loc.ScriptLocalization.Get("Generic_Network_Error"), I2.Loc.ScriptLocalization.Get("Okay"));
		}
		ClosePopup();
	}

	public override void OnDestroy()
	{
		// Both listeners are removed here, in case the popup closes before downloads complete.
		Events.Instance.RemoveListener<GameCachingErrorEvent>(OnGameCachingError);
		Events.Instance.RemoveListener<DownloadsCompletedEvent>(HandleDownloadsCompleted);
		base.OnDestroy();
	}
}
