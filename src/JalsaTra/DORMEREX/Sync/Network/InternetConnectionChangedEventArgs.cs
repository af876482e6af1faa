/*
 * Event data for a change in internet connection, carrying one flag that is set at construction
 * and only readable afterwards through IsConnected.
 */
using System;

namespace JalsaTra.DORMEREX.Sync.Network
{
    public class InternetConnectionChangedEventArgs : EventArgs
    {
        private readonly bool _isConnected;
        public InternetConnectionChangedEventArgs(bool isConnected)
        {
            _isConnected = isConnected;
        }

        public bool IsConnected
        {
            get { return _isConnected; }
        }
    }
}
