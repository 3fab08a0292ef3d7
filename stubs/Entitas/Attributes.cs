// Stand-in for the Entitas code generator's attributes: ContextAttribute (the base of the generated context
// attributes such as GameAttribute) and UniqueAttribute.
using System;

namespace Entitas.CodeGeneration.Attributes
{
    public class ContextAttribute : Attribute
    {
        public readonly string contextName;

        public ContextAttribute(string contextName)
        {
            this.contextName = contextName;
        }
    }

    public class UniqueAttribute : Attribute
    {
    }
}
