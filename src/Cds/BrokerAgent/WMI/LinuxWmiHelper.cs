/*
 * Satisfies the WMI helper interface with methods that accept events and objects and do nothing.
 */
namespace Obrotro.Cds.BrokerAgent.WMI
{
    public class LinuxWmiHelper : IWmiHelper
    {
        public void Fire(IObrotroVdaRegistrationEvent evt)
        {
        }

        public void Publish(IObrotroWmiObject obj)
        {
        }

        public void Revoke(IObrotroWmiObject obj)
        {
        }
    }
}
