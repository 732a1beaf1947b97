// Stand-in for Amazon Cognito's Unity-style credentials provider (Amazon.CognitoIdentity), a sign-in service
// that is not rebuilt. It answers as Cognito does for a device without a linked login: an unauthenticated
// (guest) identity, kept in PlayerPrefs like the SDK's identity cache, and session credentials made on this
// device. Logins added are held; no provider checks them, so the identity stays the guest one.
using System;
using System.Collections.Generic;
using Amazon.Runtime;
using UnityEngine;

namespace Amazon.CognitoIdentity
{
    public delegate void AmazonCognitoIdentityCallback<T>(AmazonCognitoIdentityResult<T> result);

    public class AmazonCognitoIdentityResult<T>
    {
        internal AmazonCognitoIdentityResult(T response, Exception exception)
        {
            Response = response;
            Exception = exception;
        }

        public T Response { get; private set; }
        public Exception Exception { get; private set; }
    }

    public class CognitoAWSCredentials
    {
        public class IdentityChangedArgs : EventArgs
        {
            internal IdentityChangedArgs(string oldIdentityId, string newIdentityId)
            {
                OldIdentityId = oldIdentityId;
                NewIdentityId = newIdentityId;
            }

            public string OldIdentityId { get; private set; }
            public string NewIdentityId { get; private set; }
        }

        private readonly string _cacheKey;
        private readonly RegionEndpoint _region;
        private readonly Dictionary<string, string> _logins = new Dictionary<string, string>();
        private ImmutableCredentials _credentials;

        public CognitoAWSCredentials(string identityPoolId, RegionEndpoint region)
        {
            _cacheKey = "CognitoIdentity:" + identityPoolId;
            _region = region;
        }

        public event EventHandler<IdentityChangedArgs> IdentityChangedEvent;

        public void AddLogin(string providerName, string token)
        {
            _logins[providerName] = token;
        }

        /// <summary>Forgets the logins and the session credentials.</summary>
        public void Clear()
        {
            _logins.Clear();
            ClearCredentials();
        }

        public void ClearCredentials()
        {
            _credentials = null;
        }

        public void ClearIdentityCache()
        {
            PlayerPrefs.DeleteKey(_cacheKey);
        }

        public void GetIdentityIdAsync(AmazonCognitoIdentityCallback<string> callback, object options = null)
        {
            string identityId = PlayerPrefs.GetString(_cacheKey, null);
            if (string.IsNullOrEmpty(identityId))
            {
                identityId = _region.SystemName + ":" + Guid.NewGuid();
                PlayerPrefs.SetString(_cacheKey, identityId);
                if (IdentityChangedEvent != null)
                {
                    IdentityChangedEvent(this, new IdentityChangedArgs(null, identityId));
                }
            }
            callback(new AmazonCognitoIdentityResult<string>(identityId, null));
        }

        public void GetCredentialsAsync(AmazonCognitoIdentityCallback<ImmutableCredentials> callback, object options)
        {
            if (_credentials == null)
            {
                _credentials = new ImmutableCredentials(NewKey(), NewKey(), NewKey());
            }
            callback(new AmazonCognitoIdentityResult<ImmutableCredentials>(_credentials, null));
        }

        private static string NewKey()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }
    }
}
