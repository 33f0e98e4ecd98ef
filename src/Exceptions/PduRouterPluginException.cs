/*
 * Exception the PduR plugin throws when an IPdu routing path uses a source or destination module
 * that has no PduR layer type.
 */
using System;
using System.Runtime.Serialization;
using torneTec.SystemDesk.Core.Exceptions;

namespace torneTec.SystemDesk.Plugins.BasicSw.PduRouterPlugin.Exceptions
{
    [Serializable]
    public class PduRouterPluginException : BaseException
    {
        public PduRouterPluginException( String message )
            : base( message )
        {
        }

        protected PduRouterPluginException( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
        }
    }

}
