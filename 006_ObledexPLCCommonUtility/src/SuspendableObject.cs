/*
 * Hands out one shared, reference-counted object: each request adds a holder, each Dispose removes
 * one, and at zero the object marks itself disposed so the next request builds a new one.
 */
using System;
using System.Threading;

namespace Obledex.PLC.Common.Utility
{
    public class SuspendableObject : IDisposable
    {
        private bool _disposedValue = false;
        /// <summary>
        /// Counts outstanding holders; the constructor starts it at one for the first caller.
        /// </summary>
        private int _interCount = 0;
        internal SuspendableObject()
        {
            Increase();
        }

        ~SuspendableObject()
        {
            Dispose(false);
        }

        public bool Disposed => this._disposedValue;

        public int Increase()
        {
            return Interlocked.Increment(ref this._interCount);
        }

        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Interlocked.Decrement(ref this._interCount);
            
            // CompareExchange with 0 and 0 only reads the count atomically; two holders disposing
            // take it 2, 1, 0, and only the second sets the flag.
            if (!this._disposedValue && Interlocked.CompareExchange(ref this._interCount, 0, 0) == 0)
            {
                this._disposedValue = true;
            }
        }
    }

    public class SuspendableObjectManager
    {
        private readonly object _objectLock = new object();

        private SuspendableObject _instance;
        public bool IsSuspended => this._instance != null && !this._instance.Disposed;

        public SuspendableObject GetSuspendableObject()
        {
            lock (this._objectLock)
            {
                // A disposed instance is replaced, never reused.
                if (this._instance == null || this._instance.Disposed)
                {
                    this._instance = new SuspendableObject();
                }
                else
                {
                    // Each further caller adds one holder, so every returned reference needs its
                    // own Dispose.
                    this._instance.Increase();
                }

                return this._instance;
            }
        }
    }
}
