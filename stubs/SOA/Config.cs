// Stand-in for the SOA framework: the "soa" section of App.config.
using System.Configuration;

namespace SOA.Config
{
    /// <summary>The "soa" configuration section: objects, protocols, app services and schedule.</summary>
    public class ConfigHandler : ConfigurationSection
    {
        [ConfigurationProperty("objects")]
        [ConfigurationCollection(typeof(ObjectElement), AddItemName = "object")]
        public NamedElementCollection<ObjectElement> Objects => (NamedElementCollection<ObjectElement>)base["objects"];

        [ConfigurationProperty("protocols")]
        [ConfigurationCollection(typeof(ProtocolElement), AddItemName = "protocol")]
        public NamedElementCollection<ProtocolElement> Protocols => (NamedElementCollection<ProtocolElement>)base["protocols"];

        [ConfigurationProperty("appServices")]
        [ConfigurationCollection(typeof(AppServiceConfigElement), AddItemName = "appService")]
        public NamedElementCollection<AppServiceConfigElement> AppServiceConfigCollection => (NamedElementCollection<AppServiceConfigElement>)base["appServices"];

        [ConfigurationProperty("schedule")]
        public ScheduleElement Schedule => (ScheduleElement)base["schedule"];
    }

    /// <summary>An element with an id, kept in a collection by that id.</summary>
    public abstract class NamedElement : ConfigurationElement
    {
        [ConfigurationProperty("id", IsRequired = true, IsKey = true)]
        public string Id => (string)base["id"];
    }

    public class NamedElementCollection<T> : ConfigurationElementCollection where T : NamedElement, new()
    {
        protected override ConfigurationElement CreateNewElement() => new T();
        protected override object GetElementKey(ConfigurationElement element) => ((T)element).Id;
        public T Get(string id) => (T)BaseGet(id);
    }

    /// <summary>An object the container creates by id: its type and the settings given to its properties.</summary>
    public class ObjectElement : NamedElement
    {
        [ConfigurationProperty("type", IsRequired = true)]
        public string Type => (string)base["type"];

        [ConfigurationProperty("", IsDefaultCollection = true)]
        [ConfigurationCollection(typeof(PropertyElement), AddItemName = "property")]
        public new NamedElementCollection<PropertyElement> Properties => (NamedElementCollection<PropertyElement>)base[""];
    }

    public class PropertyElement : NamedElement
    {
        [ConfigurationProperty("value", IsRequired = true)]
        public string Value => (string)base["value"];
    }

    /// <summary>A protocol through which clients reach the configured objects.</summary>
    public class ProtocolElement : NamedElement
    {
        [ConfigurationProperty("address", IsRequired = true)]
        public string Address => (string)base["address"];
    }

    public class AppServiceConfigElement : NamedElement
    {
        [ConfigurationProperty("objectReference", IsRequired = true)]
        public string ObjectReference => (string)base["objectReference"];
    }

    public class ScheduleElement : ConfigurationElement
    {
    }
}
