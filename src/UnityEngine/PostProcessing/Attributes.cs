/*
 * Attribute types that attach data to serialized fields for inspector drawing: a property name
 * with a dirty flag, a minimum value, a method name, and a group marker carrying no data.
 */
namespace UnityEngine.PostProcessing
{
    public sealed class GetSetAttribute : PropertyAttribute
    {
        public readonly string name;
        /// <summary>
        /// Public and writable, unlike name, so it can be changed after the attribute is built.
        /// </summary>
        public bool dirty = false;

        public GetSetAttribute(string name)
        {
            this.name = name;
        }
    }

    public sealed class MinAttribute : PropertyAttribute
    {
        public readonly float min;

        public MinAttribute(float min)
        {
            this.min = min;
        }
    }

    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// Stored only as a name; nothing here checks that such a method exists.
        /// </summary>
        public readonly string method;

        public TrackballAttribute(string method)
        {
            this.method = method;
        }
    }

    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        public TrackballGroupAttribute()
        {
        }
    }
}
