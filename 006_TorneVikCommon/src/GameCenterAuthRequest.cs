/*
 * Carries the fields a client forwards for Game Center identity verification: public key URL,
 * player id, bundle id, signature, salt, timestamp and player name. The parameterless constructor
 * is marked for serializer use, and code builds instances through the full constructor. IsValid
 * checks that the five verification strings are non-empty and the timestamp is positive;
 * PlayerName is not checked. GameCenterEmail derives a per-player identifier string from the
 * player id.
 */
using System;
using ProtoBuf;
using TorneVik.Common;

namespace TorneVik.Common
{
    [ProtoContract]
    public class GameCenterAuthRequest
    {
        [ProtoMember(1)]
    	public String PublicKeyUrl { get; set; }
        [ProtoMember(2)]
        public String PlayerId { get; set; }
        [ProtoMember(3)]
        public String BundleIdentifier { get; set; }
        [ProtoMember(4)]
        public String Signature { get; set; }
        [ProtoMember(5)]
        public String Salt { get; set; }
        [ProtoMember(6)]
        public Int64 Timestamp { get; set; }
        [ProtoMember(7)]
        public String PlayerName { get; set; }

        /// <summary>
        /// For serializer use only
        /// </summary>
        [Obsolete("For serializer use only", false)]
        public GameCenterAuthRequest()
        {

        }

        public GameCenterAuthRequest(string publicKeyUrl, string playerId, string playerName, string bundleIdentifier, string signature, string salt, long timestamp)
        {
            this.PublicKeyUrl = publicKeyUrl;
            this.PlayerId = playerId;
    	    PlayerName = playerName;
            this.BundleIdentifier = bundleIdentifier;
            this.Signature = signature;
            this.Salt = salt;
            this.Timestamp = timestamp;
        }

        /// <summary>
        /// Example: a Timestamp of 0, or any one empty verification string, gives false. A null
        /// PlayerName still passes.
        /// </summary>
        public bool IsValid()
        {
    		return !string.IsNullOrEmpty(PublicKeyUrl) && !string.IsNullOrEmpty(PlayerId) &&
                   !string.IsNullOrEmpty(BundleIdentifier) && !string.IsNullOrEmpty(Signature) &&
    			   !string.IsNullOrEmpty(Salt) && Timestamp > 0;
        }

        /// <summary>
        /// Generates a unique email address from the Game Center player id
        /// </summary>
        public string GameCenterEmail()
        {
            // The result depends only on PlayerId, passed through the Sha1 extension with a fixed
            // suffix appended. Calling IsValid first ensures PlayerId is non-empty.
            return this.PlayerId.Sha1() + "@gc.com";
        }

        public override string ToString()
        {
            return string.Format("pluginKeyUrl: {0}\nplayerId: {1}\nbundleIdentifier: {2}\nsignature: {3}\nsalt: {4}\ntimestamp: {5}",
                this.PublicKeyUrl, this.PlayerId, this.BundleIdentifier, this.Signature, this.Salt, this.Timestamp);
        }
    }
}
