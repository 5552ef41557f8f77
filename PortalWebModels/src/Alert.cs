/*
 * Serializable holder for a key, a style and a message, plus TempDataKey, one constant key string
 * shared by every use of the type.
 */
using System;

namespace PortalWeb.Models
{
    [Serializable]
    public class Alert
    {
        public const string TempDataKey = "TempDataAlerts";
        public string KeyName { get; set; }
        public string AlertStyle { get; set; }
        public string Message { get; set; }
    }
}
