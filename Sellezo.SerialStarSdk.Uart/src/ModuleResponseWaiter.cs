/*
 * Pairs one request with its reply across threads. One side calls Reset(request) and blocks in
 * WaitOne, while another calls Set with the reply, which signals the ManualResetEvent. Cancel also
 * signals the event, so after WaitOne returns the caller tells a cancel from a reply with
 * IsCancellationRequested and NotSignalled. LinkToken swaps in new token sources so that
 * cancellation can come from either the waiter or an outside token. The class constraint lets null
 * stand for "no reply yet".
 */
using System;


namespace Sellezo.SerialStarSdk.Uart
{
    internal class ModuleResponseWaiter<T> : IDisposable
        where T:class
    {
        private System.Threading.ManualResetEvent _manualResetEvent;
        private T _request;
        private T _response;
        private T _localAcknowledge;
        private bool _isDisposed;
        private System.Threading.CancellationTokenSource _cts;
        private System.Threading.CancellationTokenSource _linkedCts;
        private System.Threading.CancellationToken _token;

        public ModuleResponseWaiter()
        {
            _manualResetEvent = new System.Threading.ManualResetEvent(false);
            _cts = new System.Threading.CancellationTokenSource();
            _token = _cts.Token;
        }

        public bool IsCancellationRequested => _token.IsCancellationRequested;

        /// <summary>
        /// Stays true after a Set(null) that was accepted through LocalAcknowledge, even though the
        /// event is then signalled.
        /// </summary>
        public bool NotSignalled => _response == null;

        public T Request => _request;

        public T Response => _response;

        public T LocalAcknowledge
        {
            get => _localAcknowledge;
            set => _localAcknowledge = value;
        }


        /// <summary>
        /// Wakes any thread in WaitOne without storing a reply; cancelling the inner source also
        /// cancels the linked token.
        /// </summary>
        public void Cancel()
        {
            _cts?.Cancel();
            _manualResetEvent.Set();
        }


        /// <summary>
        /// The sources are replaced rather than reused, so an earlier Cancel does not carry over;
        /// the old sources are disposed first.
        /// </summary>
        public void LinkToken(System.Threading.CancellationToken token)
        {
            _cts.Dispose();
            _linkedCts?.Dispose();
            _cts = new System.Threading.CancellationTokenSource();
            _linkedCts = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(_cts.Token, token);
            _token = _linkedCts.Token;
        }


        public void Empty()
        {
            _request = null;
            _response = null;
            _localAcknowledge = null;
        }


        public void Reset()
        {
            Reset(null);
        }


        /// <summary>
        /// Clears the previous reply and acknowledge and unsignals the event, so the next WaitOne
        /// blocks until a new Set or Cancel.
        /// </summary>
        public void Reset(T request)
        {
            _request = request;
            _response = null;
            _localAcknowledge = null;
            _manualResetEvent.Reset();
        }


        /// <summary>
        /// A null value is accepted only when LocalAcknowledge was set first. After Dispose the
        /// call does nothing, so a late reply cannot touch the disposed event.
        /// </summary>
        public void Set(T value)
        {
            if (!_isDisposed)
            {
                if (value == null)
                {
                    if (LocalAcknowledge == null)
                    {
                        throw new ArgumentNullException(nameof(value)
                            , "Response and LocalAcknowledge property cannot be null at the same time.");
                    }
                }
                _response = value;
                _manualResetEvent.Set();
            }
        }


        /// <summary>
        /// Returns false on timeout and true once Set or Cancel has signalled the event.
        /// </summary>
        public bool WaitOne(int millisecondsTimeout)
        {
            return _manualResetEvent.WaitOne(millisecondsTimeout);
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Only the managed path does any work; the flag stops a second dispose, and errors thrown
        /// while disposing are swallowed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            if(_isDisposed)
            {
                return;
            }
            _isDisposed = true;

            try
            {
                _cts?.Dispose();
                _linkedCts?.Dispose();
                _manualResetEvent?.Dispose();
            }
            catch (Exception) 
            {
            }
        }
    }
}
