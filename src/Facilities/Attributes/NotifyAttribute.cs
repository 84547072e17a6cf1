using System;

namespace Facilities.Attributes
{
    /// <summary>
    /// Names the property whose change the marked member tells the bindings of.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotifyAttribute : Attribute
    {
        public NotifyAttribute(string propriedade) => Propriedade = propriedade;

        public string Propriedade { get; }
    }
}
