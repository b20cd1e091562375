// Stand-in for the mod loader's API (MelonLoader): the base class of a mod and the attribute it is found by.
using System;

namespace MelonLoader
{
    public abstract class MelonMod
    {
        public virtual void OnApplicationStart()
        {
        }

        public virtual void OnUpdate()
        {
        }
    }

    public class MelonInfoAttribute : Attribute
    {
        public Type SystemType;
        public string Name;
        public string Version;
        public string Author;

        public MelonInfoAttribute(Type type, string name, string version, string author, string downloadLink)
        {
            this.SystemType = type;
            this.Name = name;
            this.Version = version;
            this.Author = author;
        }
    }
}
