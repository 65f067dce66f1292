/*
 * A managed wrapper around a native mailbox for one actor. On first use, constructing one
 * registers the three static callbacks with native code. Each construction then creates the native
 * mailbox and files the instance in a static map under the actor's proxy handle. Sync moves the
 * state to synchronizing and asks native code to sync. The fetched, sent and error callbacks find
 * the mailbox by that handle, update its state, and raise MailFetched, MailSent or Error.
 * StateChanged fires only when the state value actually changes.
 */
using System;
using System.Runtime.InteropServices;
using BaseUtils;

using Pathfinding.Serialization.JsonFx;

public class SkynestActorMailbox
{
    public enum CachingPolicy { PersistentCachePolicy, EphemeralPolicy };
    public enum MailboxError { NoError, MalformedContentError, NotPermittedError };
    public enum MailboxState { OutOfSyncState, SynchronizingState, SynchronizedState };
    public enum SynchPolicy { AutomaticSynchPolicy, OnDemandSynchPolicy };

    /// <summary>
    /// Sequential layout keeps the three pointers in declared order, so the struct can be passed to
    /// unmanaged code in that layout.
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct MailboxDescriptor
    {
        public IntPtr SkynestActorProxyHandle;
        public IntPtr UnmanagedMailboxHandle;
        public IntPtr SkynestActorMailboxHandle;
    }

    /// <summary>
    /// Native code passes the proxy handle as an int, which is why the map is keyed by the handle's
    /// ToInt32.
    /// </summary>
    private delegate void UnmanagedMailFetchedHandler(int skynestActorProxyHandle);
    private delegate void UnmanagedMailSentHandler(int skynestActorProxyHandle, long transactionId);
    private delegate void UnmanagedMailboxErrorHandler(int skynestActorProxyHandle, long transactionId, int theError);

    public delegate void MailFetchedHandler(SkynestActorMailbox sender);
    public delegate void MailSentHandler(SkynestActorMailbox sender, long transactionId);
    public delegate void ErrorHandler(SkynestActorMailbox sender, long transactionId, MailboxError theError);
    public delegate void StateChangedHandler(SkynestActorMailbox sender, MailboxState newState);

    public event StateChangedHandler StateChanged;
    public event MailFetchedHandler MailFetched;
    public event MailSentHandler MailSent;
    public event ErrorHandler Error;

    #region Mailbox -> Native Api Communication

    /// <summary>
    /// An __Internal import binds to native functions linked into the app itself.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _skynest_messaging_set_mailbox_callbacks(
                                        UnmanagedMailFetchedHandler mailFetchedCallback,
                                        UnmanagedMailSentHandler mailSentCallback,
                                        UnmanagedMailboxErrorHandler errorCallback);

    [DllImport("__Internal")]
    private static extern IntPtr _skynest_messaging_create_mailbox(IntPtr skynestActorProxyHandle, SynchPolicy synchPolicy, CachingPolicy cachingPolicy);

    [DllImport("__Internal")]
    private static extern long _skynest_messaging_mailbox_send(IntPtr skynestActorProxyHandle, string content);

    [DllImport("__Internal")]
    private static extern void _skynest_messaging_mailbox_sync(IntPtr skynestActorProxyHandle);

    [DllImport("__Internal")]
    private static extern void _skynest_messaging_mailbox_startMonitoring(IntPtr skynestActorProxyHandle);

    [DllImport("__Internal")]
    private static extern void _skynest_messaging_mailbox_stopMonitoring(IntPtr skynestActorProxyHandle);
    #endregion

    private MailboxState m_state;
    private MailboxDescriptor m_descriptor;
    private SynchPolicy m_syncPolicy;

    private static bool s_hasInitializedCallbacks = false;

    /// <summary>
    /// Native callbacks name only the actor's proxy handle, so each mailbox is found again through it.
    /// </summary>
    private static System.Collections.Generic.Dictionary<int, SkynestActorMailbox> s_mailboxes = new System.Collections.Generic.Dictionary<int, SkynestActorMailbox>();

    #region Constructors

    // Make sure they don't try to construct us
    private SkynestActorMailbox()
    {
    }

    /// <summary>
    /// Defaults to automatic sync with a persistent cache.
    /// </summary>
    public SkynestActorMailbox(SkynestActorProxy actor)
    {
        CreateMailbox(actor, SynchPolicy.AutomaticSynchPolicy, CachingPolicy.PersistentCachePolicy);
    }

    public SkynestActorMailbox(SkynestActorProxy actor, SynchPolicy syncPolicy, CachingPolicy cachingPolicy)
    {
        CreateMailbox(actor, syncPolicy, cachingPolicy);
    }

    private void CreateMailbox(SkynestActorProxy actor, SynchPolicy syncPolicy, CachingPolicy cachingPolicy)
    {
        if (!s_hasInitializedCallbacks)
        {
            // Static methods are passed, so the callbacks hold no single mailbox, and routing goes
            // through s_mailboxes.
            _skynest_messaging_set_mailbox_callbacks(OnMailFetched, OnMailSent, OnError);
            s_hasInitializedCallbacks = true;
        }

        // A new mailbox starts out of sync, set on the field directly so no StateChanged is
        // raised.
        m_state = MailboxState.OutOfSyncState;
        m_syncPolicy = syncPolicy;
        m_descriptor.SkynestActorProxyHandle = actor.NativeHandle;
        // A normal GCHandle keeps this object alive while its pointer is held in the descriptor.
        m_descriptor.SkynestActorMailboxHandle = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        m_descriptor.UnmanagedMailboxHandle = _skynest_messaging_create_mailbox(actor.NativeHandle, syncPolicy, cachingPolicy);
        // A second mailbox for the same actor replaces the first in the map, so only the newest
        // one receives callbacks.
        s_mailboxes[actor.NativeHandle.ToInt32()] = this;
    }

    #endregion

	#region Public Properties
    
    /// <summary>
    /// The property is write-only, and setting the same state again does nothing and raises
    /// nothing.
    /// </summary>
    public MailboxState State {
        set {
            if (m_state == value)
            {
                return;
            }
            m_state = value;
            if (StateChanged != null)
            {
                StateChanged(this, m_state);
            }
        }
    }
    
    /// <summary>
    /// Automatic starts native monitoring and on-demand stops it. Native code is called even when
    /// the policy is unchanged.
    /// </summary>
    public SynchPolicy SynchronizationPolicy {
        set {
            m_syncPolicy = value;
            if (m_syncPolicy == SynchPolicy.AutomaticSynchPolicy)
            {
                _skynest_messaging_mailbox_startMonitoring(m_descriptor.SkynestActorProxyHandle);
            }
            else
            {
                _skynest_messaging_mailbox_stopMonitoring(m_descriptor.SkynestActorProxyHandle);
            }
        }
    }
	
	#endregion
	
    #region Public Methods

    /// <summary>
    /// The state changes before the native call so listeners see synchronizing before any fetched
    /// or error callback.
    /// </summary>
    public void Sync()
    {
        State = MailboxState.SynchronizingState;
        _skynest_messaging_mailbox_sync(m_descriptor.SkynestActorProxyHandle);
    }
	#endregion
	
    #region Native -> Mailbox Callbacks

    [MonoPInvokeCallback (typeof(UnmanagedMailFetchedHandler))]
    public static void OnMailFetched(int skynestActorProxyHandle)
    {
        SkynestActorMailbox mailbox;
        // Callbacks for a handle with no registered mailbox are dropped.
        if (s_mailboxes.TryGetValue(skynestActorProxyHandle, out mailbox))
        {
            // The state is set before MailFetched, so handlers already see the synchronized state.
            mailbox.State = MailboxState.SynchronizedState;
            if (mailbox.MailFetched != null)
            {
                mailbox.MailFetched(mailbox);
            }
        }
    }

    [MonoPInvokeCallback (typeof(UnmanagedMailSentHandler))]
    public static void OnMailSent(int skynestActorProxyHandle, long transactionId)
    {
        SkynestActorMailbox mailbox;
        // A sent callback leaves the state unchanged.
        if (s_mailboxes.TryGetValue(skynestActorProxyHandle, out mailbox) && mailbox.MailSent != null)
        {
            mailbox.MailSent(mailbox, transactionId);
        }
    }

    [MonoPInvokeCallback (typeof(UnmanagedMailboxErrorHandler))]
    public static void OnError(int skynestActorProxyHandle, long transactionId, int theError)
    {
        SkynestActorMailbox mailbox;
        if (s_mailboxes.TryGetValue(skynestActorProxyHandle, out mailbox))
        {
            // Any error returns the mailbox to out of sync. The int code is cast to MailboxError,
            // so 1 means malformed content and 2 not permitted.
            mailbox.State = MailboxState.OutOfSyncState;
            if (mailbox.Error != null)
            {
                mailbox.Error(mailbox, transactionId, (MailboxError)theError);
            }
        }
    }

    #endregion
}
