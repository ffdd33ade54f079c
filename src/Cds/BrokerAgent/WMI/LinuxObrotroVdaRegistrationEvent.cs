/*
 * Holds one event type as an int. The constructor ignores its VdaRegistrationType argument, so
 * EventType reads 0 until the setter is called.
 */
namespace Obrotro.Cds.BrokerAgent.WMI
{
    public class LinuxObrotroVdaRegistrationEvent :
        IObrotroVdaRegistrationEvent
    {
        private int eventType;

        public LinuxObrotroVdaRegistrationEvent(VdaRegistrationType type)
        {
        }

        public int EventType
        {
            get
            {
                return eventType;
            }
            set
            {
                eventType = value;
            }
        }
    }
}
