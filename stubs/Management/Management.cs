// Stand-in for WMI (System.Management) in the updater: Mono's System.Management throws
// NotImplementedException, and there is no WMI service here. It holds only the members the
// updater calls; every query finds no objects.
using System.Collections.Generic;

namespace System.Management
{
    internal class ManagementScope
    {
        public ManagementScope(string path) { }
    }

    internal class ObjectQuery
    {
        public ObjectQuery(string query) { }
    }

    internal class SelectQuery : ObjectQuery
    {
        public SelectQuery(string query) : base(query) { }
    }

    internal class RelatedObjectQuery : ObjectQuery
    {
        public RelatedObjectQuery(string query) : base(query) { }
    }

    internal class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string query) { }
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) { }

        /// <summary>Sin servicio WMI, la consulta no encuentra objetos.</summary>
        public ManagementObject[] Get()
        {
            return new ManagementObject[0];
        }
    }

    internal class ManagementObject
    {
        public List<PropertyData> Properties = new List<PropertyData>();

        public object this[string name]
        {
            get { return GetPropertyValue(name); }
        }

        public object GetPropertyValue(string name)
        {
            return Properties.Find(p => p.Name == name)?.Value;
        }
    }

    internal class PropertyData
    {
        public string Name;
        public object Value;
    }
}
