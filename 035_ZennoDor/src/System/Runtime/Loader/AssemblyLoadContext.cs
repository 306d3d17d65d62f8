// The code keeps the expression assemblies it compiles in an AssemblyLoadContext, which .NET
// Framework 4.8 lacks: on net48 they load into the current application domain and Unload only lets
// the context go (an application domain does not unload single assemblies).
using System.IO;
using System.Reflection;

namespace System.Runtime.Loader
{
    public class AssemblyLoadContext
    {
        public AssemblyLoadContext(string name, bool isCollectible = false)
        {
            Name = name;
            IsCollectible = isCollectible;
        }

        public string Name { get; }

        public bool IsCollectible { get; }

        public Assembly LoadFromStream(Stream assembly)
        {
            using (var memory = new MemoryStream())
            {
                assembly.CopyTo(memory);
                return Assembly.Load(memory.ToArray());
            }
        }

        public void Unload()
        {
        }
    }
}
