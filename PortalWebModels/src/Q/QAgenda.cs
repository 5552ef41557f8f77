namespace PortalWeb.Models.Q
{
    /// <summary>
    /// The agenda of one event edition, in one culture.
    /// </summary>
    public class QAgenda
    {
        public int IdEdicionEvento { get; set; }
        public string Cultura { get; set; }
    }
}
