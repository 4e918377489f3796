// Stand-in for the WiX toolset's DTF (Microsoft.Deployment.WindowsInstaller): the served wix 3.14.1 package's DTF assembly builds, but every Session call goes to msi.dll and throws DllNotFoundException here.
using System;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult
    {
        Success
    }

    public sealed class CustomActionAttribute : Attribute
    {
    }

    public class Session
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        // As in Windows Installer, a property never set reads as "".
        public string this[string property]
        {
            get
            {
                string value;
                return properties.TryGetValue(property, out value) ? value : "";
            }
            set
            {
                properties[property] = value;
            }
        }

        public void Log(string msg)
        {
            Console.WriteLine(msg);
        }
    }
}
