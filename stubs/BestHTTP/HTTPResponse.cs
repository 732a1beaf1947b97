// Stand-in for BestHTTP's HTTPResponse (BestHTTP): status, headers (names in lower case) and the body, whole
// or, for a streaming request, as the fragments received since the last callback.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using UnityEngine;

namespace BestHTTP
{
    public sealed class HTTPResponse
    {
        private readonly List<byte[]> _fragments = new List<byte[]>();

        internal HTTPResponse(HttpResponseMessage reply)
        {
            StatusCode = (int)reply.StatusCode;
            Message = reply.ReasonPhrase;
            Headers = new Dictionary<string, List<string>>();
            foreach (var header in reply.Headers.Concat(reply.Content.Headers))
            {
                string name = header.Key.ToLowerInvariant();
                List<string> values;
                if (!Headers.TryGetValue(name, out values))
                {
                    Headers[name] = values = new List<string>();
                }
                values.AddRange(header.Value);
            }
        }

        public int StatusCode { get; private set; }
        public string Message { get; private set; }
        public Dictionary<string, List<string>> Headers { get; private set; }
        public bool IsStreamingFinished { get; internal set; }

        public bool IsSuccess
        {
            get { return (StatusCode >= 200 && StatusCode < 300) || StatusCode == 304; }
        }

        public byte[] Data { get; internal set; }

        public string DataAsText
        {
            get { return Data == null ? null : Encoding.UTF8.GetString(Data); }
        }

        public Texture2D DataAsTexture2D
        {
            get
            {
                if (Data == null)
                {
                    return null;
                }
                var texture = new Texture2D(0, 0);
                texture.LoadImage(Data);
                return texture;
            }
        }

        public string GetFirstHeaderValue(string name)
        {
            List<string> values;
            return Headers.TryGetValue(name.ToLowerInvariant(), out values) && values.Count > 0 ? values[0] : null;
        }

        /// <summary>The fragments received since the last call.</summary>
        public List<byte[]> GetStreamedFragments()
        {
            lock (_fragments)
            {
                var fragments = new List<byte[]>(_fragments);
                _fragments.Clear();
                return fragments;
            }
        }

        internal bool HasNewFragments
        {
            get
            {
                lock (_fragments)
                {
                    return _fragments.Count > 0;
                }
            }
        }

        internal void AddFragment(byte[] fragment)
        {
            lock (_fragments)
            {
                _fragments.Add(fragment);
            }
        }
    }
}
