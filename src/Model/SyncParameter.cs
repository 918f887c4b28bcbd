/*
 * Holds one metadata parameter as a value string, a group string and a visibility flag, and
 * converts it to and from ParameterData. The constructor and ToData pass both strings through
 * NotNullString, while Unnullify replaces nulls in place and returns the same instance for
 * SyncMetadata to store.
 */
using Unity.Reflect.Internal;

namespace Unity.Reflect.Model
{
    /// Represents a Parameter in the Sync hierarchy
    public class SyncParameter
    {
        public string Value { get; set; }
        public string ParameterGroup { get; set; }
        public bool Visible { get; set; }

        internal static SyncParameter FromData(ParameterData data)
        {
            if (data == null)
                return null;

            return new SyncParameter(data.Value, data.ParameterGroup, data.Visible);
        }

        public SyncParameter(string value, string parameterGroup, bool visible)
        {
            Value = value.NotNullString();
            ParameterGroup = parameterGroup.NotNullString();
            Visible = visible;
        }

        internal ParameterData ToData()
        {
            return new ParameterData
            {
                Value = Value.NotNullString(),
                ParameterGroup = ParameterGroup.NotNullString(),
                Visible = Visible,
            };
        }

        internal SyncParameter Unnullify()
        {
            // The properties can be set to null after construction; this pass puts empty strings
            // back in that case.
            Value = Value ?? string.Empty;
            ParameterGroup = ParameterGroup ?? string.Empty;
            return this;
        }
    }
}
