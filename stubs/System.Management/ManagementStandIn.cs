// Stand-in for System.Management (WMI) under Mono on Linux, where Mono's own System.Management
// throws NotImplementedException. It is NOT WMI: it has only the types and members that
// src/AppManager/BrightnessController.cs calls, and stands in for one monitor's brightness
// (root\wmi WmiMonitorBrightness.CurrentBrightness and WmiMonitorBrightnessMethods.WmiSetBrightness):
// the level WmiSetBrightness sets is the level CurrentBrightness reads back, starting at 100,
// kept in the process. Any other class has no instances.
// AppManager.csproj copies it beside AppManager.exe only off Windows; .NET on Windows never sees it.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return _values[propertyName]; }
            set { _values[propertyName] = value; }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        // The one monitor's brightness level (0..100)
        private static int _level = 100;

        internal string ClassName;

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            if (ClassName == "WmiMonitorBrightnessMethods" && methodName == "WmiSetBrightness")
                _level = Convert.ToInt32(inParameters["Brightness"]);
            return null;
        }

        internal static ManagementObject CurrentBrightness()
        {
            var mo = new ManagementObject { ClassName = "WmiMonitorBrightness" };
            mo["CurrentBrightness"] = (byte)_level;
            return mo;
        }
    }

    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string scope, string path, ObjectGetOptions options)
        {
            ClassName = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            var list = new List<ManagementObject>();
            if (ClassName == "WmiMonitorBrightness")
                list.Add(CurrentBrightness());
            else if (ClassName == "WmiMonitorBrightnessMethods")
                list.Add(new ManagementObject { ClassName = ClassName });
            return new ManagementObjectCollection(list);
        }
    }

    public class ManagementObjectCollection
    {
        private readonly List<ManagementObject> _items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            _items = items;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(_items);
        }

        public class ManagementObjectEnumerator : IDisposable
        {
            private readonly List<ManagementObject> _items;
            private int _index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> items)
            {
                _items = items;
            }

            public ManagementBaseObject Current { get { return _items[_index]; } }

            public bool MoveNext()
            {
                return ++_index < _items.Count;
            }

            public void Dispose()
            {
            }
        }
    }

    public class ObjectGetOptions
    {
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementException : SystemException
    {
    }
}
