/*
 * Defines the exception types used when a module fails to load, and a process-wide stack of
 * cleanup handlers that runs when the domain unloads or the process exits.
 * ModuleLoadExceptionHandlerException holds two exceptions: the primary one as InnerException and
 * a later one as NestedException. It writes both into ToString and carries NestedException through
 * serialization. ModuleUninitializer has a single instance, created by its static constructor, and
 * that instance subscribes to the unload events. AddHandler pushes handlers and
 * SingletonDomainUnload runs them, both while holding the same static lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
    /// <summary>
    /// An exception type with only the standard constructors; the protected one lets serialization
    /// rebuild it.
    /// </summary>
    [Serializable]
    internal class Exception : System.Exception
    {
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public Exception(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    [Serializable]
    internal class ModuleLoadException : System.Exception
    {
        /// <summary>
        /// Public constant holding the message text for a failure that happened after the primary
        /// load failure.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ModuleLoadException(string message, global::System.Exception innerException) : base(message, innerException)
        {
        }

        public ModuleLoadException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// InnerException holds the primary failure and NestedException holds the later one, so neither
    /// is lost.
    /// </summary>
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the value under the same "NestedException" key that GetObjectData writes; if
            // the two keys differ, GetValue throws when the object is deserialized.
            this.NestedException = (global::System.Exception)info.GetValue("NestedException", typeof(global::System.Exception));
            // Keeps this object reachable until the assignment above has finished.
            GC.KeepAlive(this);
        }

        public ModuleLoadExceptionHandlerException(string message, global::System.Exception innerException, global::System.Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public global::System.Exception NestedException
        {
            get
            {
                return this.nestedException;
            }
            set
            {
                this.nestedException = value;
            }
        }

        /// <summary>
        /// Builds the text from type, message, primary and nested exception; for example, with no
        /// nested exception, the line between the nested start and end markers is empty.
        /// </summary>
        public override string ToString()
        {
            // A null InnerException becomes an empty string, so ToString never throws on a missing
            // cause.
            string arg = (base.InnerException != null) ? base.InnerException.ToString() : string.Empty;
            string arg2 = (this.NestedException != null) ? this.NestedException.ToString() : string.Empty;
            string result = string.Format("\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n", new object[]
            {
                base.GetType(),
                (base.Message != null) ? base.Message : string.Empty,
                arg,
                arg2
            });
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Calls the base class first so its standard fields are written, then adds the nested
        /// exception under the key the deserializing constructor reads.
        /// </summary>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(global::System.Exception));
            GC.KeepAlive(this);
        }

        private global::System.Exception nestedException;

        /// <summary>
        /// Holds the same template as the literal in ToString: {0} type, {1} message, {2} primary,
        /// {3} nested.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
    }

    /// <summary>
    /// Derives from Stack, so enumeration returns the most recently added handler first and cleanup
    /// runs in reverse order of registration.
    /// </summary>
    internal class ModuleUninitializer : Stack
    {
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // Monitor.Enter sets flag only once the lock is taken, so the finally block calls Exit
            // only on a lock that is actually held.
            bool flag = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.SyncLock, ref flag);
                // Prepares the handler ahead of time so it can run at unload without being
                // prepared then.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(ModuleUninitializer.SyncLock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // Creating the instance here is what hooks the unload events, because the private
            // constructor does the subscribing.
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // The same delegate is attached to both DomainUnload and ProcessExit, so either event
            // runs the whole stack.
            EventHandler value = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += value;
            AppDomain.CurrentDomain.ProcessExit += value;
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool flag = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.SyncLock, ref flag);
                // Runs handlers while holding SyncLock, so no AddHandler on another thread can
                // change the stack during enumeration. Handlers are not popped. If one throws, the
                // rest are skipped and the exception leaves once the lock is released.
                IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current)(source, arguments);
                    }
                }
                finally
                {
                    // Disposes the enumerator only if it implements IDisposable.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(ModuleUninitializer.SyncLock);
                }
            }
        }

        /// <summary>
        /// A single static lock shared by AddHandler and SingletonDomainUnload.
        /// </summary>
        private static object SyncLock = new object();

        internal static ModuleUninitializer _ModuleUninitializer;
    }

    /// <summary>
    /// An exception with a parameterless constructor and a serialization constructor; it carries no
    /// extra data.
    /// </summary>
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException()
        {
        }
    }
}
