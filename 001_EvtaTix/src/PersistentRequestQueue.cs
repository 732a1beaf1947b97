/*
 * Keeps an in-memory list of PendingRequest objects. Those marked PersistUntilSuccessful are
 * mirrored into PlayerKeyValue: each request's data as JSON under its Guid, and the queue's order
 * as a comma-separated ID list under a key built from the prefix. Load replaces the in-memory list
 * with what storage holds, so requests added before it are dropped. Non-persistent requests live
 * only in memory.
 */
using System;
using System.Collections.Generic;
using EvtaTix.LocalDataCache;
using EvtaTix.TransactionServer;
using EvtaTix.Utilities;
using Newtonsoft.Json;

public class PersistentRequestQueue
{
  private List<PendingRequest> _list;
  /// <summary>
  /// Appended to the PersistentRequests key so each queue keeps its own ID list.
  /// </summary>
  private string _keyPrefix;


  /// <param name="keyPrefix">Prefix is needed to distinguish between multiple persistent queues.</param>
  public PersistentRequestQueue(string keyPrefix)
  {
    _keyPrefix = keyPrefix;
    _list = new List<PendingRequest>();
  }

  /// <summary>
  /// Loads all persisted requests 
  /// </summary>
  public void Load()
  {
    LoadPersistedList();
  }
  
  /// <summary>
  /// Null is ignored. A persistent request's data is stored before the ID list is rewritten to
  /// include it.
  /// </summary>
  public void Add(PendingRequest val)
  {
    if (val == null)
    {
      return;
    }
    
    _list.Add(val);
    
    // if the request is persistent, store the request data
    if (val.PersistUntilSuccessful)
    {
      PersistRequest(val);
      PersistList();
    }
  }
  
  public void Clear()
  {
    foreach (PendingRequest request in _list)
    {
      DeleteFromPersistedData(request);
    }

    _list.Clear();
    PersistList();
  }

  public int Count
  {
    get { return _list.Count; }
  }

  /// <summary>
  /// An index at or past Count returns null, while a negative index makes the list indexer throw.
  /// </summary>
  public PendingRequest ElementAt(int index)
  {
    if (_list.Count > index)
      return _list[index];
    return null;
  }


  /// <summary>
  /// The ID list is rewritten before the request's data is deleted.
  /// </summary>
  public void Remove(PendingRequest val)
  {
    _list.Remove(val);
    if (val.PersistUntilSuccessful)
    {
      PersistList();
      // if the request is persistent, remove the stored request data
      DeleteFromPersistedData(val);
    }
  }
  

  void DeleteFromPersistedData(PendingRequest request)
  {
    if (!request.PersistUntilSuccessful)
      return;
    PlayerKeyValue.DeleteValue(request.Id.ToString());
  }


  /// <summary>
  /// Throws when the queue is empty.
  /// </summary>
  public PendingRequest FirstElement
  {
    get { return _list[0]; }
  }


  public bool Contains(PendingRequest val)
  {
    return _list.Contains(val);
  }
  
  
  /// <summary>
  /// Two persistent requests give "idA,idB," with a trailing comma, and LoadPersistedList skips the
  /// empty piece this leaves.
  /// </summary>
  private void PersistList()
  {
    string content = string.Empty;
    foreach (PendingRequest request in _list)
    {
      if (!request.PersistUntilSuccessful)
        continue;
      content += request.Id.ToString() + ",";
    }
    PlayerKeyValue.SetStringValue(PersistentQueueKey, content);
  }
  
  
  private string PersistentQueueKey
  {
    get { return PlayerKeyValue.Key.PersistentRequests + _keyPrefix; }
  }


  private void LoadPersistedList()
  {
    _list.Clear();
    
    var content = PlayerKeyValue.GetStringValue(PersistentQueueKey);
    var idStrings = content.Split(',');
    var idStringsLength = idStrings.Length;
    for (int i = 0; i < idStringsLength; ++i)
    {
      var idString = idStrings[i];
      if (string.IsNullOrEmpty(idString))
        continue;
      // A malformed ID string makes the Guid constructor throw FormatException.
      PendingRequest newRequest = LoadPersistedRequest(new Guid(idString));
      if (newRequest == null)
      {
        DebugLog.LogWarning("Found persistent request id but no data: " + idString);
        continue;
      }
      _list.Add(newRequest);
    }
  }


  private void PersistRequest(PendingRequest request)
  {
    if (!request.PersistUntilSuccessful)
      return;

    PersistedRequestJsonSchema jsonSchema = new PersistedRequestJsonSchema();
    jsonSchema.url = request.Url;
    // The HTTP method is stored as its byte value in an int field and cast back when loading.
    jsonSchema.method = (byte) request.Method;
    jsonSchema.postData = request.PostData;
    jsonSchema.extraHeaderParams = request.ExtraHeaderParams;

    var jsonStr = JsonConvert.SerializeObject(jsonSchema);
    PlayerKeyValue.SetStringValue(request.Id.ToString(), jsonStr);
  }
  
  private PendingRequest LoadPersistedRequest(Guid id)
  {
    var jsonStr = PlayerKeyValue.GetStringValue(id.ToString());
    if (string.IsNullOrEmpty(jsonStr))
      return null;

    var jsonSchema = JsonConvert.DeserializeObject<PersistedRequestJsonSchema>(jsonStr);

    string url = jsonSchema.url;
    var method = jsonSchema.method;
    string postData = jsonSchema.postData;
    Dictionary<string, string> extraHeaderParams = jsonSchema.extraHeaderParams;

    return new PendingRequest(id, (BestHTTP.HTTPMethods)(byte)method, url, extraHeaderParams, postData, null, true);
  }


  private class PersistedRequestJsonSchema
  {
    public string url;
    public int method;
    public string postData;
    public Dictionary<string, string> extraHeaderParams;
  }
}
