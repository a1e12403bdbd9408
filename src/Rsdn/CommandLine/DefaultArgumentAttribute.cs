using System;

namespace Rsdn.CommandLine
{
    /// <summary>
    /// Marks the field that receives the unnamed argument (an argument not starting with '/').
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DefaultArgumentAttribute : Attribute
    {
        public DefaultArgumentAttribute(ArgumentType type)
        {
        }
    }
}
