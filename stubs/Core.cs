// Stand-in for the host tool's API: the dialog format of messages, the message window that takes
// submitted messages, and the base of the host's exceptions.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using torneTec.SystemDesk.Core.Messages;
using torneTec.SystemDesk.Entities.EntityFoundation;

namespace torneTec.SystemDesk.Core
{
    /// <summary>
    /// Whether a message opens a dialog or only goes to the log.
    /// </summary>
    public enum DialogFormat
    {
        Dialog,
        Log,
    }

    /// <summary>
    /// The host tool's message window: keeps every submitted message and writes one line for each.
    /// </summary>
    public static class MessageForwarder
    {
        /// <summary>
        /// Every message submitted so far, oldest first. A caller may clear it.
        /// </summary>
        public static List<Message> SubmittedMessages { get; } = new List<Message>();

        /// <summary>
        /// Gives the link of a message parameter to an entity: the kind, a colon and the entity's
        /// qualified name.
        /// </summary>
        public static String EncodeParameterLinkInfo(String kind, Entity entity)
        {
            return kind + ":" + entity.QualifiedName;
        }

        internal static void Forward(Message message)
        {
            SubmittedMessages.Add(message);
            Console.WriteLine(message);
        }
    }
}

namespace torneTec.SystemDesk.Core.Exceptions
{
    /// <summary>
    /// Base of the exceptions that the host tool and its plug-ins throw.
    /// </summary>
    [Serializable]
    public class BaseException : Exception
    {
        public BaseException(String message)
            : base(message)
        {
        }

        protected BaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
