/*
 * Declares two void operations, SendMail and SendMailAlways, each taking a QEmail.
 */
using PortalWeb.Models;

namespace PortalWeb
{
    public interface ITools
    {
        void SendMail(QEmail q);
        void SendMailAlways(QEmail q);
    }
}
