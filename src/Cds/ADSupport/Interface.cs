/*
 * Defines the error codes used by the AD support code and the exception that carries one of them.
 * The exception can also hold the distinguished name of the object involved and an underlying
 * exception. It builds its own Message from those parts instead of taking message text. When the
 * inner exception is a COMException, the Message also includes that exception's error code in
 * hexadecimal.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;


namespace Obrotro.Cds.ADSupport
{

    /// <summary>
    /// Enumeration of errors used within ADSupport component
    /// </summary>
    public enum ADSupportError
    {
        /// <summary>
        /// Unknown is the first member, so it is the value of a default-initialized ADSupportError.
        /// </summary>
        Unknown,

        /// <summary>
        /// More than one instance of the ObrotroDesktopServices object was found under the base OU.
        /// </summary>
        InvalidBaseOU,

        /// <summary>
        /// A timeout was hit while querying AD.
        /// </summary>
        ADTimeout,

        /// <summary>
        /// Trying to operate on an object that was disabled before the operation was started.
        /// </summary>
        InvalidOperation,

        /// <summary>
        /// One of the base OUs had an invalid object type of child object
        /// </summary>
        InvalidBaseOUStructure,

        /// <summary>
        /// SCP could not be published.
        /// </summary>
        FailedToPublishScp,

        /// <summary>
        /// SCP could not be removed.
        /// </summary>
        FailedToRemoveScp,

        /// <summary>
        /// Failed to update existing SCP objects.
        /// </summary>
        FailedToUpdateScp,

        /// <summary>
        /// Failed to get the attributes of an object by querying AD.
        /// </summary>
        FailedToGetAttributes,

        /// <summary>
        /// Failed to add the controller to the "Servers" group in AD.
        /// </summary>
        FailedToAddControllerToServersGroup,

        /// <summary>
        /// Failed to find the GUID of the specified object.
        /// </summary>
        FailedToFindObjectGuid,

        /// <summary>
        /// Failed to find the SID for the specified object.
        /// </summary>
        FailedToFindObjectSid,

        /// <summary>
        /// Failed to find the distinguished name for the specified object.
        /// </summary>
        FailedToFindObjectDN
    };

    /// <summary>
    /// Exception to return in case of error.
    /// ErrorCode is an ADSupportError type value.
    /// If an underlying error occurred (e.g. COMException) within the AD provider,
    /// the InnerException will be set and will be carried through unhandled.
    /// </summary>
    public class ADSupportException : Exception
    {
        private readonly ADSupportError m_Error;
        /// <summary>
        /// Holds an empty string when no object is named, and Message then reports an unknown
        /// object.
        /// </summary>
        private readonly string m_ObjectDn;

        public ADSupportException(ADSupportError error)
            : this(error, String.Empty, null)
        {
        }

        public ADSupportException(ADSupportError error, Exception innerException)
            : this(error, String.Empty, innerException)
        {
        }
        /// <summary>
        /// A null message is passed to the base class because Message is overridden and built from
        /// the error code and the object DN.
        /// </summary>
        public ADSupportException(ADSupportError error, string objectDn, Exception innerException)
            : base(null, innerException)
        {
            this.m_Error = error;
            this.m_ObjectDn = objectDn;
        }

        public int? ComErrorCode
        {
            get
            {
                // Only a COMException that is the direct inner exception is found; one wrapped
                // deeper in the chain gives null.
                if (InnerException != null)
                {
                    var exception = InnerException as COMException;
                    if (exception != null)
                    {
                        return exception.ErrorCode;
                    }
                }
                return null;
            }
        }

        public ADSupportError Error
        {
            get { return m_Error; }
        }

        public override string Message
        {
            get
            {
                // The X format prints the code in hexadecimal, so an ErrorCode of 255 shows as FF;
                // when there is no COM code the suffix is null and adds nothing to the text.
                var errorCodeText = ComErrorCode.HasValue ? String.Format(CultureInfo.InvariantCulture, "\nCOM Error Code : {0:X}", ComErrorCode) : null;
                if (!String.IsNullOrEmpty(m_ObjectDn))
                {
                    return String.Format(CultureInfo.InvariantCulture, "Error: {0} on {1}{2}", m_Error, m_ObjectDn, errorCodeText);
                }
                // Example: ADTimeout with no COM code and an empty DN gives "Error: ADTimeout on
                // unknown object".
                return String.Format(CultureInfo.InvariantCulture, "Error: {0} on unknown object{1}", m_Error, errorCodeText);
            }
        }
    }

}
