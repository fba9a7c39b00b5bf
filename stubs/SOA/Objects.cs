// Stand-in for the SOA framework: the object container that creates configured objects by id.
using System;
using System.ComponentModel;
using System.Configuration;
using SOA.Config;

namespace SOA.Objects
{
    /// <summary>Creates the objects of the "soa" section by id, a new instance on each call.</summary>
    public class ObjectContainer
    {
        private static ConfigHandler config;

        public ObjectContainer(ConfigHandler config)
        {
            ObjectContainer.config = config;
        }

        private static ConfigHandler Config
        {
            get { return config ?? (config = (ConfigHandler)ConfigurationManager.GetSection("soa")); }
        }

        public static T GetObject<T>(string name)
        {
            return (T)GetObject(name);
        }

        public static object GetObject(string name)
        {
            ObjectElement element = Config?.Objects.Get(name);
            if (element == null)
            {
                throw new ConfigurationErrorsException("No object '" + name + "' in the soa section");
            }
            Type type = Type.GetType(element.Type, true);
            object obj = Activator.CreateInstance(type);
            foreach (PropertyElement setting in element.Properties)
            {
                var property = type.GetProperty(setting.Id);
                property.SetValue(obj, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(setting.Value));
            }
            return obj;
        }
    }
}
