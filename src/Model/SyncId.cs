/*
 * A string id compared by ordinal value; a null value is read as empty, so default(SyncId), new
 * SyncId(null) and None are all equal.
 */
using System;

namespace Unity.Reflect.Model
{
    /// <summary>
    /// Identifies a model within its source. Ids compare by value; None is the empty id.
    /// </summary>
    [Serializable]
    public struct SyncId : IEquatable<SyncId>
    {
        public static readonly SyncId None = new SyncId(string.Empty);

        /// <summary>
        /// This is null in default(SyncId); every read goes through Value, which maps null to "".
        /// </summary>
        readonly string m_Value;

        public string Value => m_Value ?? string.Empty;

        public SyncId(string value)
        {
            m_Value = value;
        }

        internal static SyncId FromData(IdData data)
        {
            // A missing id message becomes None.
            return data == null ? None : new SyncId(data.Value);
        }

        internal IdData ToData()
        {
            return new IdData { Value = Value };
        }

        public static explicit operator SyncId(string value) => new SyncId(value);

        public static bool operator ==(SyncId a, SyncId b) => a.Equals(b);

        public static bool operator !=(SyncId a, SyncId b) => !a.Equals(b);

        /// <summary>
        /// Ordinal and case-sensitive: "Tile" and "tile" are different ids.
        /// </summary>
        public bool Equals(SyncId other) => string.Equals(Value, other.Value, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is SyncId other && Equals(other);

        /// <summary>
        /// The hash uses the same normalized Value as Equals, so ids that compare equal also hash
        /// equally.
        /// </summary>
        public override int GetHashCode() => Value.GetHashCode();

        public override string ToString() => Value;
    }
}
