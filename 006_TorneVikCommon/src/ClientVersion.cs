/*
 * Holds a three-part client version (major, minor, revision) that protobuf can serialize, that can
 * be parsed from and formatted as a dotted string, and that can be compared, ordered and hashed by
 * value. The string constructor and From both parse through the VersionString setter. The == and
 * != operators go through the static object.Equals into the typed Equals, while the ordering
 * operators call CompareTo directly.
 */
using System;
using ProtoBuf;

namespace TorneVik.Common
{
    [ProtoContract]
    public class ClientVersion : IComparable<ClientVersion>, IEquatable<ClientVersion>
    {
        /// <summary>
        /// Version 0.0.0, which sorts at or below any version whose parts are all non-negative.
        /// </summary>
        public static ClientVersion MinValue = new ClientVersion(0, 0, 0);
        /// <summary>
        /// Tags 1 to 3 identify the parts on the wire, so data already serialized depends on them
        /// staying the same.
        /// </summary>
        [ProtoMember(1)]
        public int MajorVersion { get; set; }
        [ProtoMember(2)]
        public int MinorVersion { get; set; }
        [ProtoMember(3)]
        public int Revision { get; set; }

        public int VersionNumber
        {
            // Scales minor by ten and ignores revision, so 2.3.7 yields 23.
            get { return MajorVersion*10 + MinorVersion; }
        }

        public string VersionString
        {
            get { return string.Format("{0}.{1}.{2}", MajorVersion, MinorVersion, Revision); }
            set { SetVersionString(value); }
        }

        public ClientVersion()
        {
            
        }
        public ClientVersion(string versionString)
        {
            VersionString = versionString;
        }
        public ClientVersion(int majorVersion, int minorVersion)
            : this(majorVersion,minorVersion,0)
        {
        }
        public ClientVersion(int majorVersion, int minorVersion, int revision)
        {
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            Revision = revision;
        }

        void SetVersionString(string versionString)
        {
            // A null or empty string leaves every part at its current value, which is zero for a
            // new instance.
            if (!string.IsNullOrEmpty(versionString))
            {
                var versionValues = versionString.Split('.');
                var assignValues = new[] {new Action<int>(i => MajorVersion = i), new Action<int>(i => MinorVersion = i), new Action<int>(i => Revision = i)};
                // Only the first three dot-separated pieces are used, in the order major, minor,
                // revision. Extra pieces are ignored and missing ones keep their value, so "4.1"
                // gives 4.1.0. A non-numeric piece such as "1.x" makes Convert.ToInt32 throw, with
                // the earlier parts already assigned.
                for (int i = 0; i < Math.Min(versionValues.Length, 3); i++)
                {
                    assignValues[i](Convert.ToInt32(versionValues[i]));
                }
            }
        }

        public int CompareTo(ClientVersion other)
        {
            // The first part that differs decides the order, so 1.9.9 sorts before 2.0.0. A null
            // other throws here.
            var result = MajorVersion.CompareTo(other.MajorVersion);
            if (result != 0)
                return result;
            result = MinorVersion.CompareTo(other.MinorVersion);
            if (result != 0)
                return result;
            result = Revision.CompareTo(other.Revision);
            if (result != 0)
                return result;
            return 0;
        }

        public override string ToString()
        {
            return VersionString;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ClientVersion);
        }

        public bool Equals(ClientVersion other)
        {
            // The cast to object avoids the overloaded ==, which would call back into Equals.
            if ((object)other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            return other.MajorVersion == MajorVersion && other.MinorVersion == MinorVersion && other.Revision == Revision;
        }

        public override int GetHashCode()
        {
            // Lets the multiplications wrap instead of throwing in a checked context. The hash
            // mixes the same three parts that Equals compares.
            unchecked
            {
                var result = MajorVersion;
                result = (result*397) ^ MinorVersion;
                result = (result*397) ^ Revision;
                return result;
            }
        }

        public static bool operator ==(ClientVersion left, ClientVersion right)
        {
            // The static object.Equals returns true when both sides are null and false when only
            // one is.
            return Equals(left, right);
        }

        public static bool operator !=(ClientVersion left, ClientVersion right)
        {
            return !Equals(left, right);
        }

        public static bool operator >(ClientVersion l, ClientVersion r)
        {
            // CompareTo is called on l, so a null left operand throws.
            return l.CompareTo(r) > 0;
        }

        public static bool operator <(ClientVersion l, ClientVersion r)
        {
            return l.CompareTo(r) < 0;
        }

        public static bool operator >=(ClientVersion l, ClientVersion r)
        {
            return l.CompareTo(r) >= 0;
        }

        public static bool operator <=(ClientVersion l, ClientVersion r)
        {
            return l.CompareTo(r) <= 0;
        }

        public static ClientVersion From(string versionString)
        {
            return new ClientVersion(versionString);
        }
    }
}
