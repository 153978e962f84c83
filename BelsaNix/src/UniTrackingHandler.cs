using System;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

namespace BelsaNix {
    /// <summary>
    /// Tracking handler class, translates the IP addresses from local to globally accessible ones.
    /// </summary>
    public class UniTrackingHandler : ITrackingHandler {
        /// <summary>
        /// Defines behavior when an unmarshalled object is received.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="or">Object reference.</param>
        public void UnmarshaledObject(Object obj, ObjRef or) { }

        /// <summary>
        /// Defines behavior when a disconnected object is accessed.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void DisconnectedObject(Object obj) { }

        /// <summary>
        /// Defines behavior when a marshalled object is accessed.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="or">Object reference.</param>
        public void MarshaledObject(Object obj, ObjRef or) {
            // get the remote host address from LogicalCallContext
            Object odata = CallContext.GetData("RequestIP");

            // Without a "RequestIP" entry in the call context, the reference is handed out
            // unchanged.
            if (odata == null) {
                return;
            }

            if (or.ChannelInfo == null) {
                // the channel data hasn't been set yet by the channel
                return;
            }
            string uri;
            Int32 x;
            String nuri;
            String[] n_u;
            ChannelDataStore n_data;
            // The call context entry must be a string, or this cast throws.
            string remoteHostAddress = (String)odata;
            // loop through every channel
            for (int i = or.ChannelInfo.ChannelData.GetLowerBound(0); i <= or.ChannelInfo.ChannelData.GetUpperBound(0); i++) {
                // Channel data of other types is left untouched.
                if (or.ChannelInfo.ChannelData[i] is ChannelDataStore) {
                    foreach (String channelUri in ((ChannelDataStore)or.ChannelInfo.ChannelData[i]).ChannelUris) {
                        // nahrad prvni slozku IP addressou z odata
                        x = channelUri.IndexOf("//") + 2;
                        uri = channelUri.Substring(0, x);
                        uri += remoteHostAddress;
                        // Port and path are copied from the first ":" after the host onward.
                        x = channelUri.IndexOf(":", x);
                        uri += channelUri.Substring(x, channelUri.Length - x);

                        
                        nuri = uri;
                        n_u = new string[1];
                        n_u[0] = nuri;
                        // The new store holds only the rewritten URI.
                        n_data = new ChannelDataStore((String[])n_u);
                        // pushni do hlavnimu objectu
                        or.ChannelInfo.ChannelData[i] = n_data;
                    }
                }
            }
        }
    }
}
