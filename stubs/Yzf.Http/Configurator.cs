// Stand-in for Yzf.Http.Configurator, which no registry serves: it keeps the configuration that it
// is given, and sends nothing.
using System.Xml;

namespace Yzf.Http
{
    public class Configurator
    {
        private static XmlDocument _configurations;

        public static void Config(XmlDocument configurations)
        {
            _configurations = configurations;
        }
    }
}
