/*
 * Holds only an object identifier in a backing field and adds no other behaviour.
 */
namespace Obrotro.Cds.BrokerAgent.WMI
{
    public class LinuxObrotroWmiObject : IObrotroWmiObject
    {
        private string id;

        public string ObjectId
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }
    }
}
