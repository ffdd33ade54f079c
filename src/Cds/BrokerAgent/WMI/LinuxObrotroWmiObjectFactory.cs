namespace Obrotro.Cds.BrokerAgent.WMI
{
    public class LinuxObrotroWmiObjectFactory : IObrotroWmiObjectFactory
    {
        /// <summary>
        /// Creates a ObrotroVdaParameters WMI class.
        /// </summary>
        public IObrotroVdaParameters CreateObrotroVdaParameters()
        {
            return new LinuxObrotroVdaParameters();
        }


        /// <summary>
        /// Creates a ObrotroPreviousVdaParameters WMI class.
        /// </summary>
        public IObrotroPreviousVdaParameters CreateObrotroPreviousVdaParameters()
        {
            return new LinuxObrotroPreviousVdaParameters();
        }


        /// <summary>
        /// Creates a ObrotroVersionInformation WMI class.
        /// </summary>
        public IObrotroVersionInformation CreateObrotroVersionInformation()
        {
            return new LinuxObrotroVersionInformation();
        }


        /// <summary>
        /// Creates a "vda registration event" event class.
        /// </summary>
        public IObrotroVdaRegistrationEvent CreateObrotroVdaRegistrationEvent(VdaRegistrationType type)
        {
            return new LinuxObrotroVdaRegistrationEvent(type);
        }
    }
}
