/*
 * Carries an object id and VDA version information as two strings, with plain accessors and no
 * parsing.
 */
namespace Obrotro.Cds.BrokerAgent.WMI 
{
    public class LinuxObrotroVersionInformation :
        IObrotroVersionInformation
    {
        private string id;
        /// <summary>
        /// The XML is kept as raw text and is never parsed or validated here.
        /// </summary>
        private string vdaVersionInformationXml;

        public string ObjectId
        {
            get { return id; }
            set { id = value; }
        }


        public string VdaVersionInformationXml
        {
            get { return vdaVersionInformationXml; }
            set { vdaVersionInformationXml = value; }
        }
    }
}
