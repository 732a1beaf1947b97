/*
 * Serializable data for one inbox row. The request type field holds a RequestType enum name that
 * is compared as a string, Payload holds optional reward amounts, and SocialSenders holds the
 * sender pictures for the social mail type.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InboxItemDescription
{
	[SerializeField]
	public List<string> MessageIds;

	[SerializeField]
	public string MessageType;

	[SerializeField]
	public string FacebookRequestType;

	[SerializeField]
	public string SocialType;
	
	[SerializeField]
	public Sprite Icon;

	[SerializeField]
	public string Sender;

	[SerializeField]
	public string Message;

	[SerializeField]
	public BundleData Payload;

	[SerializeField]
	public List<Sprite> SocialSenders;
}
