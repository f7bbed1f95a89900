/*
 * Wraps a native serial port handle and forwards close and open-state queries to Module1. The
 * current line settings are decoded from the block returned by LIB_SerialPort__getDcb every time a
 * property is read. Capability lists, the maximum baud rate and the provider type are kept in
 * read-only managed fields. Static helpers turn native bit masks into StopBits and Parity lists
 * and an exact code into a ProviderType. A cdecl callback receives native input notifications and
 * raises the managed InputReceived event. Both Dispose and Release end in DisposeCore.
 */
using Obledex.Communication.Lib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Obledex.Communication
{
    public partial class SerialPort : IDisposable
    {
        private unsafe Lib.SerialPort* ptr_;

        private SerialTimeout timeout_;
        private SerialQueue queue_;

        #region read only fileds

        private string name_;
        private ReadOnlyCollection<int> supportedBaudrate_;
        private ReadOnlyCollection<int> supportedDataBits_;
        private ReadOnlyCollection<StopBits> supportedStopBits_;
        private ReadOnlyCollection<Parity> supportedParity_;
        private int? maxBaudrate_;
        private ProviderType providerType_;

        #endregion

        private Delegate delegate_;

        private void Release()
        {
            DisposeCore();
        }
        /// <summary>
        /// Any exception thrown by Open is caught and reported only as false, so the caller loses
        /// the failure's details.
        /// </summary>
        public bool TryOpen()
        {
            try
            {
                Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public unsafe void Close() => Module1.LIB_SerialPort__Close(ptr_);

        public unsafe bool IsOpened => Module1.LIB_SerialPort__IsOpened(ptr_);

        #region properties

        public unsafe string Name
        {
            get
            {
                // The name is read from native memory only on the first call and then cached.
                // Later changes on the native side are not seen.
                if (this.name_ == null)
                {
                    this.name_ = new string(Module1.LIB_SerialPort__getName(ptr_));
                }
                return this.name_;
            }
        }

        public SerialQueue Queue => queue_;
        public ProviderType ProviderType => providerType_;

        public IReadOnlyList<int> SupportedBaudrate => supportedBaudrate_;
        /// <summary>
        /// Reads a 4-byte int at byte offset 4 of the block returned by getDcb. The block is
        /// fetched again on each access, so the value reflects native state at call time.
        /// </summary>
        public unsafe int Baudrate => *(int*)((byte*)Module1.LIB_SerialPort__getDcb(ptr_) + 4);

        public int? MaxBaudrate => maxBaudrate_;

        public IReadOnlyList<int> SupportedDataBits => supportedDataBits_;
        /// <summary>
        /// Reads the single byte at offset 18 and widens it to int.
        /// </summary>
        public unsafe int DataBits => *((byte*)Module1.LIB_SerialPort__getDcb(ptr_) + 18);
        public IReadOnlyList<StopBits> SupportedStopBits => supportedStopBits_;
        public unsafe StopBits StopBits {
            get
            {
                // Reads the byte at offset 20. For example, 1 maps to OnePointFive, and any value
                // above 2 throws.
                int stopBits = *((byte*)Module1.LIB_SerialPort__getDcb(ptr_) + 20);
                switch (stopBits)
                {
                    case 0: return StopBits.One;
                    case 1: return StopBits.OnePointFive;
                    case 2: return StopBits.Two;
                    default: throw new InvalidOperationException("cannot get StopBits value");
                }
            }
        }
        public IReadOnlyList<Parity> SupportedParity => supportedParity_;
        public unsafe Parity Parity
        {
            get
            {
                // Reads the byte at offset 19. Values 0 through 4 map in order to None, Odd, Even,
                // Mark and Space, and anything else throws.
                int parity = *((byte*)Module1.LIB_SerialPort__getDcb(ptr_) + 19);
                switch (parity)
                {
                    case 0: return Parity.None;
                    case 1: return Parity.Odd;
                    case 2: return Parity.Even;
                    case 3: return Parity.Mark;
                    case 4: return Parity.Space;
                    default: throw new InvalidOperationException("cannot get Parity value");
                }
            }
        }

        public SerialTimeout Timeout => timeout_;

        #endregion

        #region events

        private EventHandler<InputReceivedArgs> InputReceivedEvent;

        public event EventHandler<InputReceivedArgs> InputReceived
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // do not lose each other's Combine or Remove result.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.InputReceivedEvent = (EventHandler<InputReceivedArgs>)Delegate.Combine(this.InputReceivedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.InputReceivedEvent = (EventHandler<InputReceivedArgs>)Delegate.Remove(this.InputReceivedEvent, value);
            }
        }

        protected void raise_InputReceived(object value0, InputReceivedArgs value1)
        {
            // Copies the delegate to a local first, so a concurrent remove that sets the field to
            // null cannot take effect between the null check and the call.
            EventHandler<InputReceivedArgs> inputReceivedEvent = this.InputReceivedEvent;
            if (inputReceivedEvent != null)
            {
                inputReceivedEvent(value0, value1);
            }
        }

        #endregion

        /// <summary>
        /// Tests each flag independently and appends matches in table order. For example, mask 0x05
        /// gives [One, Two], and mask 0 gives an empty list.
        /// </summary>
        private static List<StopBits> StopBitsMaskToList(int mask)
        {
            var list = new List<StopBits>();
            var patterns = new[]
            {
                new KeyValuePair<int, StopBits>(0x01, StopBits.One),
                new KeyValuePair<int, StopBits>(0x02, StopBits.OnePointFive),
                new KeyValuePair<int, StopBits>(0x04, StopBits.Two),
            };

            for (int i = 0; i < patterns.Length; i++)
            {
                if ((patterns[i].Key & mask) != 0)
                {
                    list.Add(patterns[i].Value);
                }
            }
            return list;
        }

        /// <summary>
        /// Bits below 0x100 are ignored. For example, mask 0x500 gives [None, Even], and mask
        /// 0x1800 gives [Mark, Space].
        /// </summary>
        private static List<Parity> ParityMaskToList(int mask)
        {
            var list = new List<Parity>();
            var patterns = new[]
            {
                new KeyValuePair<int, Parity>(0x100, Parity.None),
                new KeyValuePair<int, Parity>(0x200, Parity.Odd),
                new KeyValuePair<int, Parity>(0x400, Parity.Even),
                new KeyValuePair<int, Parity>(0x800, Parity.Mark),
                new KeyValuePair<int, Parity>(0x1000, Parity.Space),
            };
            for (int i = 0; i < patterns.Length; i++)
            {
                if ((patterns[i].Key & mask) != 0)
                {
                    list.Add(patterns[i].Value);
                }
            }
            return list;
        }

        /// <summary>
        /// Matches by exact equality, not by bit test. So 0x101 yields Lat even though it shares
        /// bits with 0x100 (NetworkBridge) and 1 (Rs232). Any value not in the table throws
        /// ArgumentException.
        /// </summary>
        private static ProviderType GetProviderType(int val)
        {
            var patterns = new[]
            {
                new KeyValuePair<int, ProviderType>(0x21, ProviderType.Fax),
                new KeyValuePair<int, ProviderType>(0x101, ProviderType.Lat),
                new KeyValuePair<int, ProviderType>(0x6, ProviderType.Modem),
                new KeyValuePair<int, ProviderType>(0x100, ProviderType.NetworkBridge),
                new KeyValuePair<int, ProviderType>(0x2, ProviderType.ParallelPort),

                new KeyValuePair<int, ProviderType>(1, ProviderType.Rs232),
                new KeyValuePair<int, ProviderType>(3, ProviderType.Rs422),
                new KeyValuePair<int, ProviderType>(4, ProviderType.Rs423),
                new KeyValuePair<int, ProviderType>(5, ProviderType.Rs449),
                new KeyValuePair<int, ProviderType>(0x22, ProviderType.Scanner),
                new KeyValuePair<int, ProviderType>(0x102, ProviderType.TcpipTelnet),
                new KeyValuePair<int, ProviderType>(0, ProviderType.Unspecified),
                new KeyValuePair<int, ProviderType>(0x103, ProviderType.X25),
            };

            for (int i = 0; i < patterns.Length; i++)
            {
                if (val == patterns[i].Key)
                {
                    return patterns[i].Value;
                }
            }
            throw new ArgumentException("Invalid input");
        }

        #region callback

        /// <summary>
        /// Cdecl signature for the native input callback. The delegate must stay referenced for as
        /// long as native code may call it, or the garbage collector can reclaim it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private unsafe delegate void InputReceivedDelegate(Lib.SerialPort* sender, Lib.InputReceivedArgs* e);

        /// <summary>
        /// Builds the managed InputReceivedArgs before the subscriber check, so it is created even
        /// when nobody is listening. Handlers receive this managed instance as the sender, not the
        /// native sender pointer.
        /// </summary>
        private unsafe void RaiseInputReceived(Lib.SerialPort* sender, Lib.InputReceivedArgs* e)
        {
            var ev = new InputReceivedArgs(e);
            var handler = InputReceivedEvent;
            if (handler != null)
            {
                handler(this, ev);
            }
        }

        #endregion

        /// <summary>
        /// The attribute lets corrupted-state exceptions raised during native cleanup be handled in
        /// this method. The disposing flag is not consulted: cleanup is the same on both paths.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            DisposeCore();
        }

        /// <summary>
        /// Runs cleanup through Dispose(true), then calls SuppressFinalize so that finalization
        /// does not repeat it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
