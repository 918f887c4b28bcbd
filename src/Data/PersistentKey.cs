using System;
using System.Reflection;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;

namespace Unity.Reflect.Data
{
    /// <summary>
    /// Identifies a stored model by its simple type name and model name. Two types that share a
    /// Name but not a namespace produce equal keys.
    /// </summary>
    [Serializable]
    public struct PersistentKey : IEquatable<PersistentKey>
    {
        /// <summary>
        /// Fails IsValid because its type name is empty and its name is null.
        /// </summary>
        internal static PersistentKey Invalid = new PersistentKey(string.Empty, null);

        internal readonly string typeName;
        internal readonly string name;

        /// <summary>
        /// Looked up from the descriptor attribute on every access, not cached.
        /// </summary>
        public bool IsRootAsset => SyncModelDescriptorAttribute.FromPersistentKey(this).IsRootAsset;

        /// <summary>
        /// Both parts must be non-empty, so Invalid and default(PersistentKey) both fail.
        /// </summary>
        internal bool IsValid() => !string.IsNullOrEmpty(typeName) && !string.IsNullOrEmpty(name);

        /// <summary>
        /// Every public GetKey goes through here. GetKey(ISyncModel) passes the runtime type, so a
        /// derived model never matches a key built for its base type.
        /// </summary>
        public PersistentKey(MemberInfo type, string name)
        {
            typeName = GetTypeName(type);
            this.name = name;
        }

        /// <summary>
        /// Type.Name only, so a generic type keeps its arity suffix, e.g. "List`1", and loses its
        /// type arguments.
        /// </summary>
        internal static string GetTypeName(MemberInfo type) => type.Name;

        internal PersistentKey(string typeName, string name)
        {
            this.typeName = typeName;
            this.name = name;
        }

        /// <summary>
        /// Builds a PersistentKey for a specific ISyncModel.
        /// </summary>
        /// <param name="model">The SyncModel.</param>
        public static PersistentKey GetKey(ISyncModel model) => new PersistentKey(model.GetType(), model.Id.Value);

        /// <summary>
        /// Builds a PersistentKey for a specific ISyncModel using its type and name.
        /// </summary>
        /// <typeparam name="T">The SyncModel type.</typeparam>
        /// <param name="name">The actual model name.</param>
        public static PersistentKey GetKey<T>(string name) where T : ISyncModel => new PersistentKey(typeof(T), name);

        /// <summary>
        /// Builds a PersistentKey for a specific ISyncModel using its type and name.
        /// </summary>
        /// <typeparam name="T">The SyncModel type.</typeparam>
        /// <param name="id">The actual model SyncId.</param>
        public static PersistentKey GetKey<T>(SyncId id) where T : ISyncModel => new PersistentKey(typeof(T), id.Value);

        /// <summary>
        /// Checks if the key refers to the specified type.
        /// </summary>
        /// <typeparam name="T">The SyncModel type.</typeparam>
        /// <returns>True if the key is for the specified type, otherwise False.</returns>
        public bool IsKeyFor<T>() where T : ISyncModel => typeof(T).Name == typeName;

        /// <summary>
        /// The name of the Model for which the key is assigned.
        /// </summary>
        public string Name => name;

        /// <summary>
        /// The type of the Model for which the key is assigned.
        /// </summary>
        public string TypeName => typeName;

        /// <summary>
        /// Returns True if the key represents a model of the specified type.
        /// </summary>
        /// <typeparam name="T">The SyncModel type.</typeparam>
        /// <param name="key">The key.</param>
        public static bool IsKeyFor<T>(PersistentKey key) where T : ISyncModel => key.IsKeyFor<T>();

        /// <summary>
        /// Checks if the key is the equal to another one.
        /// </summary>
        /// <param name="other">The other key to check equality for.</param>
        public bool Equals(PersistentKey other) => string.Equals(typeName, other.typeName, StringComparison.Ordinal) && string.Equals(name, other.name, StringComparison.Ordinal);

        /// <summary>
        /// Checks if the key is the equal to another one.
        /// </summary>
        /// <param name="obj">The other key to check equality for.</param>
        public override bool Equals(object obj)
        {
            // Only a boxed PersistentKey can be equal; null and other types return false.
            if (obj == null)
            {
                return false;
            }

            if (obj is PersistentKey)
            {
                var k = (PersistentKey)obj;
                return Equals(k);
            }

            return false;
        }

        /// <summary>
        /// Compares two keys to check whether they're equal or not.
        /// </summary>
        /// <param name="k1">The first key.</param>
        /// <param name="k2">The second key.</param>
        public static bool operator ==(PersistentKey k1, PersistentKey k2) => k1.Equals(k2);

        /// <summary>
        /// Compares two keys to check whether they're not equal or not.
        /// </summary>
        /// <param name="k1">The first key.</param>
        /// <param name="k2">The second key.</param>
        public static bool operator !=(PersistentKey k1, PersistentKey k2) => !(k1 == k2);

        public override int GetHashCode()
        {
            unchecked
            {
                return ((typeName != null ? typeName.GetHashCode() : 0) * 397) ^ (name != null ? name.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Creates a string representation of the key.
        /// </summary>
        public override string ToString() => $"<[{typeName}][{name}]>";

        /// <summary>
        /// A key with type "Foo" and name "bar" encodes as "Foo;bar"; Decode splits on ';' to read
        /// it back.
        /// </summary>
        internal static string Encode(PersistentKey key) => $"{key.typeName};{key.name}";

        internal static PersistentKey Decode(string str)
        {
            // A string with no ';' throws IndexOutOfRangeException.
            var parts = str.Split(';');
            return new PersistentKey(parts[0], parts[1]);
        }
    }
}
