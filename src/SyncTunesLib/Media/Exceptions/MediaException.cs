/*
 * An exception family for device communication errors. Every type passes its message and inner
 * exception to the base unchanged, so a catch of MediaException, as ConnectionForm uses, also
 * receives each of the four subclasses.
 */
using System;

namespace SyncTunesLib.Media.Exceptions
{
    /// <summary>
    /// A failure talking to the device; SyncManager maps each exact subclass to a failure cause.
    /// </summary>
    public class MediaException : Exception
    {
        public MediaException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// The subclasses add no members; only the type tells these failures apart.
    /// </summary>
    public class MediaCommunicationExcep : MediaException
    {
        public MediaCommunicationExcep(string message, Exception inner) : base(message, inner) { }
    }

    public class MediaConnectExcep : MediaException
    {
        public MediaConnectExcep(string message, Exception inner) : base(message, inner) { }
    }

    public class MediaDisconnectExcep : MediaException
    {
        public MediaDisconnectExcep(string message, Exception inner) : base(message, inner) { }
    }

    public class MediaRefusedExcep : MediaException
    {
        public MediaRefusedExcep(string message, Exception inner) : base(message, inner) { }
    }
}
