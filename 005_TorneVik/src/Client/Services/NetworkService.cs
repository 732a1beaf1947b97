using System;
using UnityEngine;
using TorneVik.Common;
using UnityEngine.Networking;
using Object = System.Object;

namespace TorneVik.Client.Services
{
	/// <summary>
	/// Alone discards every queued request, so use it only when the pending calls no longer matter.
	/// </summary>
	public enum NetworkRequestPriority
	{
		Low, // Inserted at back
		High, // Inserted at front
		Alone // Removes all pending requests - cancels queue and replaces with this item.
	}

	public enum SerializationMethod
	{
		Protobuf,
		Json
	}

	public delegate void NetworkRequestFinishedHandler(NetworkRequestFinishedEventArgs networkRequestFinished);
	public delegate void NetworkRequestStartedHandler(NetworkRequestStartedEventArgs networkRequestStarted);
}
