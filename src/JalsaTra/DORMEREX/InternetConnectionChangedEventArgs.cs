/*
 * Carries one connected-or-not flag, fixed at construction and read-only afterwards, as event data
 * for connection changes.
 */
using System;

namespace JalsaTra.DORMEREX
{
    public class InternetConnectionChangedEventArgs : EventArgs
    {
        private readonly bool _isConnected;
        public InternetConnectionChangedEventArgs(bool isConnected) { this._isConnected = isConnected; }
        public bool IsConnected { get { return _isConnected; } }
    }
}
