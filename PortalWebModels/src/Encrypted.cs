using System;
namespace PortalWeb.Models
{
    /// <summary>
    /// Marker attribute for properties only; it carries no data and is applied at most once per
    /// property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class Encrypted : Attribute
    {

    }
}
