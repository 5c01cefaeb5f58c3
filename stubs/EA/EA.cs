// Stands in for EA's interop (Interop.EA.dll), which ships with an Enterprise Architect install:
// only the members the add-in calls, plus the settable state a host needs to fill a repository
// and choose the tree selection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EA
{
    public enum ObjectType
    {
        otNone,
        otElement,
        otPackage,
    }

    public class Repository
    {
        private Collection models;

        // Null until a project is open; reading it then throws, as EA does.
        public Collection Models
        {
            get => models ?? throw new InvalidOperationException("No project is open");
            set => models = value;
        }

        public Collection PropertyTypes { get; } = new();

        public object TreeSelectedItem { get; set; }

        public ObjectType GetTreeSelectedItem(out object item)
        {
            item = TreeSelectedItem;
            return item is Element ? ObjectType.otElement : item is Package ? ObjectType.otPackage : ObjectType.otNone;
        }
    }

    public class Collection : List<object>
    {
        // The items live in memory, so there is nothing to reload.
        public void Refresh()
        {
        }

        public object GetByName(string name)
        {
            return this.OfType<TaggedValue>().FirstOrDefault(t => t.Name == name);
        }
    }

    public class Element
    {
        public Collection TaggedValues { get; } = new();
    }

    public class Package
    {
        public Element Element { get; set; }
    }

    public class PropertyType
    {
        public string Tag { get; set; }
        public string Detail { get; set; }
    }

    public class TaggedValue
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
