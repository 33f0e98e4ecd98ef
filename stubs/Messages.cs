// Stand-in for the host tool's API: the messages that a plug-in submits to the message window.
using System;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.SystemDesk.Core.Messages
{
    /// <summary>
    /// One message: who reports it, its numbers, how it is shown and its parameters.
    /// </summary>
    public abstract class Message
    {
        #region Member
        private readonly String kind;

        #endregion

        protected Message(String kind)
        {
            this.kind = kind;
        }

        #region Properties

        public String ModuleName { get; set; }

        public Int32 MainModuleNumber { get; set; }

        public Int32 SubModuleNumber { get; set; }

        public Int32 MessageCode { get; set; }

        public DialogFormat DialogFormat { get; set; }

        /// <summary>
        /// The parameters' texts, each with its link info (null for a plain text).
        /// </summary>
        public List<KeyValuePair<String, String>> Parameters { get; } = new List<KeyValuePair<String, String>>();

        #endregion

        #region Methods

        public void AddParameter(String text)
        {
            this.AddParameter(text, null);
        }

        public void AddParameter(String text, String linkInfo)
        {
            this.Parameters.Add(new KeyValuePair<String, String>(text, linkInfo));
        }

        /// <summary>
        /// Hands the message to the host tool's message window.
        /// </summary>
        public void Submit()
        {
            MessageForwarder.Forward(this);
        }

        public override String ToString()
        {
            IEnumerable<String> texts = this.Parameters.Select(p => p.Value == null ? p.Key : p.Key + " <" + p.Value + ">");
            return String.Format("[{0}] {1} {2} {3}.{4}.{5}: {6}", this.DialogFormat, this.kind, this.ModuleName,
                                 this.MainModuleNumber, this.SubModuleNumber, this.MessageCode, String.Join(", ", texts));
        }

        #endregion
    }

    public class ErrorMessage : Message
    {
        public ErrorMessage()
            : base("Error")
        {
        }
    }

    public class WarningMessage : Message
    {
        public WarningMessage()
            : base("Warning")
        {
        }
    }

    public class InfoMessage : Message
    {
        public InfoMessage()
            : base("Info")
        {
        }
    }
}
